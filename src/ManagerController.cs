/*
 * Drives the menus and level flow as a singleton reached through Ins. It switches between easy and
 * hard mode, unlocks level buttons from progress stored in PlayerPrefs, and loads a level by
 * clearing the pools and spawning the objects listed in a Resources file. Play starts in ChonMiss,
 * which calls LoadLevel, and LoadLevel clears the pools before spawning; restart and next-level
 * reuse the stored level. Pausing sets Time.timeScale to 0 and the pause flag to true, and the
 * resume, back, replay and restart handlers put both back. Progress is the highest unlocked level,
 * kept under "MaxlvEasy" or "Maxlv".
 */
using System;
using System.Collections.Generic;
using PathologicalGames;
using UnityEngine;
using UnityEngine.UI;

public class ManagerController : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake without a duplicate check, so the last instance to wake wins.
    /// </summary>
    public static ManagerController Ins;
    /// <summary>
    /// Prefab table read at fixed indexes 0–17 by LoadLevel and the spawn methods, so it needs at
    /// least 18 entries and reordering it changes what levels contain.
    /// </summary>
    public List<GameObject> Enemies;
	public List<GameObject> OldMans; 

    /// <summary>
    /// Contain is the parent of every object LoadLevel spawns. posGiu2 gives the x position used by
    /// SpawnMayBay and SpawnMayBay2.
    /// </summary>
    public Transform Contain, posGiu2;

    /// <summary>
    /// Cleared by both SpawnMayBay methods; nothing in this class sets it back to true.
    /// </summary>
    public bool CanMove = true;

    public GameObject PanelStart, PanelClose, PanelVictory, btnMap, PanelPause, btnSound,buttonPause,PanelDoKho;

    private GameObject thamchieu;

    /// <summary>
    /// Maplv holds one background per level at index level-1. btnMaplv holds the level-select
    /// buttons, where button i unlocks once stored progress reaches i+1.
    /// </summary>
    public List<GameObject> Maplv, btnMaplv;
    public List<Transform> Item;
    /// <summary>
    /// 1-based current level, set by ChonMiss and incremented by btnNextMiss. btnRestart and
    /// Victory read it.
    /// </summary>
    private int level;
	public Sprite[] imgSound,imgPause;

	/// <summary>
	/// Chooses the Resources file prefix in LoadLevel and the PlayerPrefs key used for progress.
	/// </summary>
	public bool easy;
    public GameObject Easy,Hard;
    private void Awake()
    {
		
        Ins = this;
		// A "sound" value of 0, which is also the default when unset, means on: it shows
		// imgSound[1] and starts the background music. Any other value means off.
		if (PlayerPrefs.GetInt ("sound", 0) == 0) {
			btnSound.GetComponent<Image> ().sprite = imgSound [1];
            SoundManagerController.Instance.PlayBackgoundSound();
		} else {
			btnSound.GetComponent<Image> ().sprite = imgSound [0];
            SoundManagerController.Instance.StopBackgoundSound();
        }

    }

	public bool pause;
    void Update()
    {
        // Escape, which is also the Android back key, returns to the start panel through btnBack
        // from any screen.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            btnBack();
        }
    }
    // Dua vao level de chon Bg, add down va movelimit
    public void LoadLevel(int level)
    {
        // The camera path is loaded with the same 1-based level number as the map.
        Camera.main.GetComponent<cameraMove>().LoadCameraPath(level);
        // Map
        foreach (GameObject item in Maplv)
        {
            item.SetActive(false);
        }
        // level must be between 1 and Maplv.Count; for example, level 3 shows Maplv[2].
        Maplv[level - 1].SetActive(true);
        // Xoa cu
        RemoveAll();
        // Tao moi
        string namefile;
        if (easy)
            namefile = "LevelEasy";
        else
            namefile = "Level";
            // The file name is the prefix plus the level number, so easy level 2 reads
            // "LevelEasy2". RemoveAll has already cleared the old layout, so restarting doesn't
            // stack two copies of it.
            List <SaveInfor> list = ReadWriteFile.ReadFromResources<List<SaveInfor>>(namefile + level);
        foreach (SaveInfor item in list)
            {
                // Ids 101–103 share Enemies[3] and its oldMan component. Id is set and Start is
                // called directly because Unity runs Start only once per object, and pooled
                // instances are reused. Saved state is restored after that.
                if (item.Id ==101)
                {
                    Transform spawned = PoolManager.Pools["enemy"].Spawn(Enemies[3].transform);
                    spawned.GetComponent<oldMan>().Id = item.Id;
                    spawned.GetComponent<oldMan>().Start();
                    spawned.transform.SetParent(Contain);
                    spawned.GetComponent<ItemBase>().SetInfor(item);
                }
                else
                if (item.Id == 102)
                {
                    Transform spawned = PoolManager.Pools["enemy"].Spawn(Enemies[3].transform);
                    spawned.GetComponent<oldMan>().Id = item.Id;
                    spawned.GetComponent<oldMan>().Start();
                    spawned.transform.SetParent(Contain);
                    spawned.GetComponent<ItemBase>().SetInfor(item);
                }
                else
                if (item.Id == 103)
                {
                    Transform spawned = PoolManager.Pools["enemy"].Spawn(Enemies[3].transform);
                    spawned.GetComponent<oldMan>().Id = item.Id;
                    spawned.GetComponent<oldMan>().Start();
                    spawned.transform.SetParent(Contain);
                    spawned.GetComponent<ItemBase>().SetInfor(item);
                }
                else
                if (item.Id == 100)
				{
					// The remaining ids each map to a fixed Enemies slot and only restore their
					// saved state. Ids 200–205 come from the "Dovat" pool; 206 and every other id
					// come from "enemy".
					Transform spawned = PoolManager.Pools["enemy"].Spawn(Enemies[2].transform);
					spawned.transform.SetParent(Contain);
					spawned.GetComponent<ItemBase>().SetInfor(item);
				}
				else
					if (item.Id == 104)
					{
						Transform spawned = PoolManager.Pools["enemy"].Spawn(Enemies[7].transform);
						spawned.transform.SetParent(Contain);
						spawned.GetComponent<ItemBase>().SetInfor(item);
					}
				else
					if (item.Id == 105)
					{
						Transform spawned = PoolManager.Pools["enemy"].Spawn(Enemies[9].transform);
						spawned.transform.SetParent(Contain);
						spawned.GetComponent<ItemBase>().SetInfor(item);
					}
				else
					if (item.Id == 106)
					{
						Transform spawned = PoolManager.Pools["enemy"].Spawn(Enemies[10].transform);
						spawned.transform.SetParent(Contain);
						spawned.GetComponent<ItemBase>().SetInfor(item);	
					}
				else
					if (item.Id == 107)
					{
						Transform spawned = PoolManager.Pools["enemy"].Spawn(Enemies[11].transform);
						spawned.transform.SetParent(Contain);
						spawned.GetComponent<ItemBase>().SetInfor(item);	
					}
					
				else
					if (item.Id == 108)
					{
						// Ids 108 and 109 use the same prefab, Enemies[13]. SetInfor still gives
						// each spawn its own saved Id.
						Transform spawned = PoolManager.Pools["enemy"].Spawn(Enemies[13].transform);
						spawned.transform.SetParent(Contain);
						spawned.GetComponent<ItemBase>().SetInfor(item);	
					}
					else
						if (item.Id == 109)
						{
							Transform spawned = PoolManager.Pools["enemy"].Spawn(Enemies[13].transform);
							spawned.transform.SetParent(Contain);
							spawned.GetComponent<ItemBase>().SetInfor(item);	
						}
						else
							if (item.Id == 200)
							{
								Transform spawned = PoolManager.Pools["Dovat"].Spawn(Enemies[4].transform);
								spawned.transform.SetParent(Contain);
								spawned.GetComponent<ItemBase>().SetInfor(item);	
							}
							else
								if (item.Id == 201)
								{
									Transform spawned = PoolManager.Pools["Dovat"].Spawn(Enemies[6].transform);
									spawned.transform.SetParent(Contain);
									spawned.GetComponent<ItemBase>().SetInfor(item);	
								}
								else
									if (item.Id == 202)
									{
										Transform spawned = PoolManager.Pools["Dovat"].Spawn(Enemies[5].transform);
										spawned.transform.SetParent(Contain);
										spawned.GetComponent<ItemBase>().SetInfor( item);	
									}else
										if (item.Id == 203)
										{
											Transform spawned = PoolManager.Pools["Dovat"].Spawn(Enemies[8].transform);
											spawned.transform.SetParent(Contain);
											spawned.GetComponent<ItemBase>().SetInfor( item);	
										}
										else
										if (item.Id == 204)
										{
											Transform spawned = PoolManager.Pools["Dovat"].Spawn(Enemies[15].transform);
											spawned.transform.SetParent(Contain);
											spawned.GetComponent<ItemBase>().SetInfor( item);	
										}
										else
										if (item.Id == 205)
										{
											Transform spawned = PoolManager.Pools["Dovat"].Spawn(Enemies[16].transform);
											spawned.transform.SetParent(Contain);
											spawned.GetComponent<ItemBase>().SetInfor( item);	
										}
										else
										if (item.Id == 206)
										{
											Transform spawned = PoolManager.Pools["enemy"].Spawn(Enemies[17].transform);
											spawned.transform.SetParent(Contain);
											spawned.GetComponent<ItemBase>().SetInfor( item);	
										}
										
                else
                {
                        // Any id not matched above, including unknown ones, falls back to
                        // Enemies[0].
                        Transform spawned = PoolManager.Pools["enemy"].Spawn(Enemies[0].transform);
                    spawned.transform.SetParent(Contain);
                    spawned.GetComponent<ItemBase>().SetInfor( item);

                }
            }
        
    }
    public void RemoveAll()
    {
        // Despawns everything in the level pools at once. It runs before each load and whenever
        // play is left or replayed.
        PoolManager.Pools["enemy"].DespawnAll();
		PoolManager.Pools["Dovat"].DespawnAll();
		PoolManager.Pools["ItemV"].DespawnAll();
        PoolManager.Pools["danE"].DespawnAll();
        PoolManager.Pools["Dovat"].DespawnAll();
    }
    // Spawn may bay
    public void SpawnMayBay()
    {
        // The enemy appears at posGiu2's x, 1.4 units above the camera's y and at z -1. CanMove is
        // then cleared.
        PoolManager.Pools["enemy"].Spawn(Enemies[1], new Vector3(posGiu2.position.x, Camera.main.transform.position.y, -1f) + Vector3.up * 1.4f, Quaternion.identity);
        CanMove = false;
    }
    public void SpawnMayBay2()
    {
        PoolManager.Pools["enemy"].Spawn(Enemies[12], new Vector3(posGiu2.position.x, Camera.main.transform.position.y, -1f) + Vector3.up * 1.4f, Quaternion.identity);
        CanMove = false;
    }
    // Spawn vatpham
    public void SpawnVatPham()
    {
        // The x offset uses the float overload of Random.Range, because 4f is a float, so it can
        // be any value from -4 to 4 around the camera. The item appears 2 units above the camera's
        // y.
        PoolManager.Pools["ItemV"].Spawn(Enemies[14], new Vector3(Camera.main.transform.position.x + UnityEngine.Random.Range(-4, 4f), Camera.main.transform.position.y, -1f) + Vector3.up * 2f, Quaternion.identity);
    }
    /// <summary>
    /// Full return to the start panel: hides every game panel, unpauses, clears the lose flag and
    /// empties the pools.
    /// </summary>
    public void btnBack()
    {
        SoundManagerController.Instance.PlaySound(SoundTypes.anItemDan);
        
        PlayerControl.Instance.isLose = false;
        PanelStart.SetActive(true);
        btnMap.SetActive(false);
        PanelVictory.SetActive(false);
        PanelClose.SetActive(false);
        PanelPause.SetActive(false);
        buttonPause.GetComponent<Image>().sprite = imgPause[0];
        pause = false;
        RemoveAll();
        Time.timeScale = 1;
    }
    // Choise map
    public void btnChoiluon()
    {
        SoundManagerController.Instance.PlaySound(SoundTypes.anItemDan);
        

        // Only opens the difficulty panel; btnEasy or btnHard takes over from there.
        PanelDoKho.SetActive(true);
    }
    public void btnEasy()
    {
        SoundManagerController.Instance.PlaySound(SoundTypes.anItemDan);
        Easy.transform.localScale = Vector3.one;
        easy = true;
        PanelDoKho.SetActive(false);
        for (int i = 0; i < btnMaplv.Count; i++)
        {
            // Stored progress defaults to 1, and button i is enabled when i <= stored - 1. For
            // example, a MaxlvEasy of 3 enables buttons 0–2.
            if (i <= PlayerPrefs.GetInt("MaxlvEasy", 1) - 1)
                btnMaplv[i].GetComponent<Button>().interactable = true;
            else
                btnMaplv[i].GetComponent<Button>().interactable = false;
        }
        btnMap.SetActive(true);
        PanelStart.SetActive(false);
        PanelVictory.SetActive(false);
        PanelClose.SetActive(false);

    }
    public void btnHard()
    {
        SoundManagerController.Instance.PlaySound(SoundTypes.anItemDan);
        Hard.transform.localScale = Vector3.one;
        easy = false;
        PanelDoKho.SetActive(false);
        for (int i = 0; i < btnMaplv.Count; i++)
        {
            // Same unlock rule as btnEasy, but read from the hard-mode key.
            if (i <= PlayerPrefs.GetInt("Maxlv", 1) - 1)
                btnMaplv[i].GetComponent<Button>().interactable = true;
            else
                btnMaplv[i].GetComponent<Button>().interactable = false;
        }
        btnMap.SetActive(true);
        PanelStart.SetActive(false);
        PanelVictory.SetActive(false);
        PanelClose.SetActive(false);
    }
    /// <summary>
    /// Returns to the level map from a finished or paused game. It clears objects and unpauses but
    /// leaves the start panel hidden.
    /// </summary>
    public void btnChoilai()
    {
        SoundManagerController.Instance.PlaySound(SoundTypes.anItemDan);
        RemoveAll();
        PlayerControl.Instance.isLose = false;
        btnMap.SetActive(true);
        PanelClose.SetActive(false);
        PanelVictory.SetActive(false);
        PanelClose.SetActive(false);
        PanelPause.SetActive(false);
        buttonPause.GetComponent<Image>().sprite = imgPause[0];
        pause = false;
        Time.timeScale = 1;
    }
    // Play game
    public void ChonMiss(int lv)
    {
        SoundManagerController.Instance.PlaySound(SoundTypes.anItemDan);
        Debug.Log("ChonMiss(int lv),AdMobAndroid.hideBanner(true);");
        level = lv;
        // The camera's x is reset to 0, keeping its y and z, before the player is reset and the
        // level loads.
        Camera.main.transform.position = new Vector3(0f, Camera.main.transform.position.y, Camera.main.transform.position.z);
        PlayerControl.Instance.ResetPlayer();
        btnMap.SetActive(false);
        PanelStart.SetActive(false);
        PanelClose.SetActive(false);
        PanelVictory.SetActive(false);
        LoadLevel(lv);
    }
    public void btnRestart()
    {
        SoundManagerController.Instance.PlaySound(SoundTypes.anItemDan);
        Debug.Log("btnRestart(),AdMobAndroid.hideBanner(true);");
        Camera.main.transform.position = new Vector3(0f, Camera.main.transform.position.y, Camera.main.transform.position.z);
        PlayerControl.Instance.ResetPlayer();
        PlayerControl.Instance.isLose = false;
        // LoadLevel clears the pools itself, so restart needs no separate RemoveAll.
        LoadLevel(level);
        PanelVictory.SetActive(false);
        
        PanelClose.SetActive(false);
        PanelPause.SetActive(false);
		buttonPause.GetComponent<Image>().sprite = imgPause[0];
		pause = false;
        Time.timeScale = 1;

    }
    public void btnNextMiss()
    {
        SoundManagerController.Instance.PlaySound(SoundTypes.anItemDan);
        Camera.main.transform.position = new Vector3(0f, Camera.main.transform.position.y, Camera.main.transform.position.z);
		Debug.Log("btnNextMiss(),AdMobAndroid.hideBanner(true);");
        PlayerControl.Instance.ResetNextMiss();
        // After level 6 the player goes back to the start panel instead of loading a seventh
        // level.
        level += 1;
        if (level > 6){
            btnBack();

        }
        else
        {
            LoadLevel(level);
        }
        PanelVictory.SetActive(false);
    }
    public void btnReSum()
    {
        SoundManagerController.Instance.PlaySound(SoundTypes.anItemDan);
        Debug.Log("btnReSum(),AdMobAndroid.hideBanner(true);");
        PanelPause.SetActive(false);
        buttonPause.GetComponent<Image>().sprite = imgPause[0];
        Time.timeScale = 1;
        pause = false;
    }
    public void Victory()
    {
        Debug.Log("Victory(),AdMobAndroid.hideBanner(false);ManagerAds.ShowAdmobFull();");
        // Progress only ever rises. Winning level 2 with Maxlv already 5 leaves it at 5, while
        // winning level 5 with Maxlv 5 raises it to 6.
        int nextLevel = level + 1;
        if (easy)
        {
            if (nextLevel > PlayerPrefs.GetInt("MaxlvEasy"))
            {
                PlayerPrefs.SetInt("MaxlvEasy", nextLevel);
            }
        }
        else
        {
            if (nextLevel > PlayerPrefs.GetInt("Maxlv"))
            {
                PlayerPrefs.SetInt("Maxlv", nextLevel);
            }
        }
        PanelVictory.SetActive(true);
    }
    public void btnPause()
    {
        SoundManagerController.Instance.PlaySound(SoundTypes.anItemDan);
        // Pausing is ignored once the game is won or lost, although the click sound has already
        // played.
        if (PlayerControl.Instance.isWin || PlayerControl.Instance.isLose)
        {
            return;
        }
        Debug.Log("btnPause. AdMobAndroid.hideBanner(false)");
        Debug.Log("btnPause.ManagerAds.ShowAdmobFull();");
        pause = true;
        // Setting timeScale to 0 freezes time-based updates until one of the resume paths sets it
        // back to 1.
        Time.timeScale = 0;
        PanelPause.SetActive(true);
        buttonPause.GetComponent<Image>().sprite = imgPause[1];

    }
    // Om nut
    public void Sound()
    {
        // Flips the stored flag and keeps the sprite and background music in step with it, using
        // the same mapping Awake applies at start.
        if (PlayerPrefs.GetInt("sound", 0) == 0)
        {
            PlayerPrefs.SetInt("sound", 1);
            btnSound.GetComponent<Image>().sprite = imgSound[0];
            SoundManagerController.Instance.StopBackgoundSound();
        }
        else
        {
            PlayerPrefs.SetInt("sound", 0);
            btnSound.GetComponent<Image>().sprite = imgSound[1];
            SoundManagerController.Instance.PlayBackgoundSound();
        }
    }

    public void MoreGame()
    {
        SoundManagerController.Instance.PlaySound(SoundTypes.anItemDan);
    }
    public void Exit()
    {
        SoundManagerController.Instance.PlaySound(SoundTypes.anItemDan);
        Debug.Log("tuichu");
        // Calls a static method on an Android Java class through AndroidJavaObject, which works
        // only in an Android player.
        AndroidJavaObject javaObject = new AndroidJavaObject("com.cyvidex.hjqzlm.vivo.Gongju");
        javaObject.CallStatic("tuichu");
    }
    public void Shareface()
    {
        SoundManagerController.Instance.PlaySound(SoundTypes.anItemDan);
    }
   
}
