using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PathologicalGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// All in one class, so that xunit runs them one at a time on the engine's one scene.
public class GameTests
{
    ManagerController mc;
    PlayerControl pc { get { return PlayerControl.Instance; } }

    public GameTests()
    {
        PlayerPrefs.DeleteAll();
        Program.BuildScene();
        mc = ManagerController.Ins;
    }

    List<ItemBase> Loaded()
    {
        var list = new List<ItemBase>();
        for (int i = 0; i < mc.Contain.childCount; i++)
            if (mc.Contain.GetChild(i).gameObject.activeSelf) list.Add(mc.Contain.GetChild(i).GetComponent<ItemBase>());
        return list;
    }

    static string Sprite(GameObject g) { return g.GetComponent<Image>().sprite.name; }

    static string Output(Action action)
    {
        var o = new StringWriter();
        Console.SetOut(o);
        action();
        Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true });
        return o.ToString();
    }

    [Theory]
    [InlineData(0, "imgSound1", true)]
    [InlineData(1, "imgSound0", false)]
    public void WakingFollowsSoundSetting(int sound, string sprite, bool music)
    {
        PlayerPrefs.SetInt("sound", sound);
        Program.BuildScene();
        Assert.Equal(sprite, Sprite(ManagerController.Ins.btnSound));
        Assert.Equal(music, SoundManagerController.Instance.backgroundSource.isPlaying);
    }

    [Fact]
    public void SoundButtonToggles()
    {
        mc.Sound();
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        Assert.Equal("imgSound0", Sprite(mc.btnSound));
        Assert.False(SoundManagerController.Instance.backgroundSource.isPlaying);
        mc.Sound();
        Assert.Equal(0, PlayerPrefs.GetInt("sound"));
        Assert.True(SoundManagerController.Instance.backgroundSource.isPlaying);
    }

    [Theory]
    [InlineData(true, "MaxlvEasy")]
    [InlineData(false, "Maxlv")]
    public void DifficultyUnlocksLevelButtons(bool easy, string key)
    {
        mc.btnChoiluon();
        Assert.True(mc.PanelDoKho.activeSelf);
        PlayerPrefs.SetInt(key, 3);
        mc.gameObject.SendMessage(easy ? "btnEasy" : "btnHard");
        Assert.Equal(easy, mc.easy);
        Assert.False(mc.PanelDoKho.activeSelf || mc.PanelStart.activeSelf);
        Assert.True(mc.btnMap.activeSelf);
        Assert.Equal(new[] { true, true, true, false, false, false }, mc.btnMaplv.Select(b => b.GetComponent<Button>().interactable));
    }

    // Level file id -> index in Enemies, as LoadLevel maps it; any other id is Enemies[0].
    static Dictionary<int, int> prefab = new Dictionary<int, int> {
        { 101, 3 }, { 102, 3 }, { 103, 3 }, { 100, 2 }, { 104, 7 }, { 105, 9 }, { 106, 10 }, { 107, 11 }, { 108, 13 }, { 109, 13 },
        { 200, 4 }, { 201, 6 }, { 202, 5 }, { 203, 8 }, { 204, 15 }, { 205, 16 }, { 206, 17 } };

    [Fact]
    public void ChoosingALevelLoadsItsFile()
    {
        foreach (bool easy in new[] { true, false })
            for (int lv = 1; lv <= 6; lv++)
            {
                mc.easy = easy;
                mc.ChonMiss(lv);
                var file = ReadWriteFile.ReadFromResources<List<SaveInfor>>((easy ? "LevelEasy" : "Level") + lv);
                var got = Loaded();
                Assert.Equal(file.Select(s => s.Id), got.Select(i => i.Id));
                Assert.Equal(file.Select(s => s.ToDo.MyVector3()), got.Select(i => i.transform.position));
                Assert.Equal(file.Select(s => "Enemy" + (prefab.ContainsKey(s.Id) ? prefab[s.Id] : 0) + "(Clone)"), got.Select(i => i.gameObject.name));
                foreach (var o in got.OfType<oldMan>()) Assert.Equal("oldMan" + o.Id, o.GetComponent<Animator>().state);
                Assert.Equal(new[] { lv - 1 }, Enumerable.Range(0, 6).Where(i => mc.Maplv[i].activeSelf));
                Assert.Same(Camera.main.GetComponent<cameraMove>().paths[lv - 1], Camera.main.GetComponent<cameraMove>().path);
                PoolManager.Pools["Dovat"].DespawnAll();
                Assert.Equal(file.Select(s => s.Id).Where(id => id < 200 || id > 205), Loaded().Select(i => i.Id));
            }
    }

    [Fact]
    public void RestartReloadsTheLevelAfresh()
    {
        mc.ChonMiss(2);
        pc.anDiem(100);
        pc.isLose = true;
        mc.RemoveAll();
        mc.btnRestart();
        Assert.Equal(6, Loaded().Count);
        Assert.Equal(0, pc.diem);
        Assert.False(pc.isLose);
    }

    [Fact]
    public void PlayAgainGoesBackToTheMap()
    {
        mc.ChonMiss(1);
        pc.isLose = true;
        mc.PanelClose.SetActive(true);
        mc.btnChoilai();
        Assert.Empty(Loaded());
        Assert.True(mc.btnMap.activeSelf);
        Assert.False(mc.PanelClose.activeSelf || pc.isLose);
    }

    [Fact]
    public void NextLevelKeepsScoreAndEndsAtTheMenuAfterSix()
    {
        mc.ChonMiss(5);
        pc.anDiem(100);
        pc.isWin = true;
        mc.btnNextMiss();
        Assert.True(mc.Maplv[5].activeSelf);
        Assert.Equal(100, pc.diem);
        Assert.False(pc.isWin);
        mc.btnNextMiss();
        Assert.True(mc.PanelStart.activeSelf);
        Assert.Empty(Loaded());
    }

    [Theory]
    [InlineData("btnReSum")]
    [InlineData("btnRestart")]
    [InlineData("btnBack")]
    [InlineData("btnChoilai")]
    public void PauseStopsTimeAndEachWayOutStartsIt(string way)
    {
        mc.ChonMiss(1);
        mc.btnPause();
        Assert.True(mc.pause && mc.PanelPause.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("imgPause1", Sprite(mc.buttonPause));
        mc.gameObject.SendMessage(way);
        Assert.False(mc.pause || mc.PanelPause.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("imgPause0", Sprite(mc.buttonPause));
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void PauseIsRefusedOnceWonOrLost(bool won)
    {
        mc.ChonMiss(1);
        if (won) pc.isWin = true; else pc.isLose = true;
        mc.btnPause();
        Assert.False(mc.pause || mc.PanelPause.activeSelf);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void EscapeGoesBackToTheMenu()
    {
        mc.ChonMiss(1);
        Host.Press(KeyCode.Escape);
        Assert.True(mc.PanelStart.activeSelf);
        Assert.Empty(Loaded());
    }

    [Theory]
    [InlineData(true, "MaxlvEasy")]
    [InlineData(false, "Maxlv")]
    public void VictoryRaisesTheUnlockOnly(bool easy, string key)
    {
        mc.easy = easy;
        mc.ChonMiss(3);
        mc.Victory();
        Assert.True(mc.PanelVictory.activeSelf);
        Assert.Equal(4, PlayerPrefs.GetInt(key));
        mc.ChonMiss(1);
        mc.Victory();
        Assert.Equal(4, PlayerPrefs.GetInt(key));
    }

    [Fact]
    public void PlanesAndItemDropSpawnByTheCamera()
    {
        Camera.main.transform.position = new Vector3(3, 1, -10);
        mc.SpawnMayBay();
        Assert.Equal(new Vector3(8, 2.4f, -1), GameObject.Find("Enemy1(Clone)").transform.position);
        Assert.False(mc.CanMove);
        mc.SpawnMayBay2();
        Assert.Equal(new Vector3(8, 2.4f, -1), GameObject.Find("Enemy12(Clone)").transform.position);
        mc.SpawnVatPham();
        var p = GameObject.Find("Enemy14(Clone)").transform.position;
        Assert.InRange(p.x, -1, 7);
        Assert.Equal(3, p.y);
    }

    [Theory]
    [InlineData(0, 100, 0, 3)]
    [InlineData(2, 150, 0, 3)]
    [InlineData(3, 200, 0, 3)]
    [InlineData(4, 250, 0, 3)]
    [InlineData(5, 300, 0, 3)]
    [InlineData(6, 350, 0, 3)]
    [InlineData(7, 100, 0, 3)]
    [InlineData(8, 150, 0, 3)]
    [InlineData(9, 200, 0, 3)]
    [InlineData(10, 250, 0, 3)]
    [InlineData(11, 100, 0, 3)]
    [InlineData(1, 0, 1, 3)]
    [InlineData(1000, 0, 2, 3)]
    [InlineData(100, 0, 3, 3)]
    [InlineData(12, 0, 0, 4)]
    [InlineData(13, 0, 0, 3)]
    public void PickingUpAnItemGivesItsReward(int id, int diem, int dan, int bom)
    {
        mc.Enemies[14].GetComponent<ItemControll>().id = id;
        mc.SpawnVatPham();
        var item = GameObject.Find("Enemy14(Clone)");
        item.SendMessage("OnTriggerEnter2D", GameObject.Find("Player").GetComponent<Collider2D>());
        Assert.Equal(new[] { diem, dan, bom }, new[] { pc.diem, pc.dan, pc.bom });
        Assert.Equal(diem > 0 ? diem.ToString() : null, pc.Canvas.childCount > 0 ? pc.Canvas.GetChild(0).GetChild(0).GetComponent<Text>().text : null);
        Host.Run(0.2f);
        Assert.False(item.activeSelf);
    }

    [Fact]
    public void ItemIgnoresAColliderNotTaggedVachamp()
    {
        mc.SpawnVatPham();
        var item = GameObject.Find("Enemy14(Clone)");
        item.SendMessage("OnTriggerEnter2D", item.GetComponent<Collider2D>());
        Host.Run(0.2f);
        Assert.Equal(0, pc.diem);
        Assert.True(item.activeSelf);
    }

    [Fact]
    public void BossFleesAfterItsHitsAndComesBackWhole()
    {
        mc.ChonMiss(1);
        Host.Frame();
        var boss = Loaded().OfType<MasterControl>().Single();
        for (int i = 0; i < 15; i++) boss.MasterDie();
        Assert.Equal("Master", boss.GetComponent<Animator>().state);
        boss.MasterDie();
        Assert.Equal("MasterSory", boss.GetComponent<Animator>().state);
        Host.Run(2.1f);
        Assert.Equal("MasterThua", boss.GetComponent<Animator>().state);
        Assert.Equal(4, boss.GetComponent<Rigidbody2D>().velocity.x);
        Host.Run(2);
        Assert.False(boss.gameObject.activeSelf);
        mc.ChonMiss(1);
        Assert.Same(boss, Loaded().OfType<MasterControl>().Single());
        Assert.Equal(15, boss.healthy);
    }

    [Fact]
    public void GetInforAndSetInforRoundTrip()
    {
        mc.SpawnMayBay();
        var plane = GameObject.Find("Enemy1(Clone)").GetComponent<ItemBase>();
        plane.transform.position = new Vector3(1.1f, -2.37f, 0.3f);
        plane.speedrun = 2.5f;
        SaveInfor info = plane.GetInfor();
        plane.transform.position = Vector3.zero;
        plane.speedrun = 0;
        plane.SetInfor(info);
        Assert.Equal(new Vector3(1.1f, -2.37f, 0.3f), plane.transform.position);
        Assert.Equal(2.5f, plane.speedrun);
    }

    [Fact]
    public void GALogsTheScreen()
    {
        Assert.Contains("LogScreen Menu", Output(() => GA.Ins.LogScreen("Menu")));
    }

    [Fact]
    public void ExitCallsThePhone()
    {
        Assert.Contains("com.cyvidex.hjqzlm.vivo.Gongju.tuichu()", Output(mc.Exit));
    }
}
