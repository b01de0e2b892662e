// Does Unity's part: builds the game's scene in code, wakes it, then turns typed lines into
// clicks, touches, key presses and waiting (see README).
using System;
using System.Collections.Generic;
using System.Globalization;
using PathologicalGames;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    static GameObject New(string name, Transform parent = null, bool active = true)
    {
        var g = new GameObject(name);
        g.SetActive(active);
        g.transform.SetParent(parent);
        return g;
    }

    static Sprite[] Sprites(string name)
    {
        return new[] { new Sprite { name = name + "0" }, new Sprite { name = name + "1" } };
    }

    public static void BuildScene()
    {
        Host.Reset();
        PoolManager.Pools.Clear();
        foreach (var pool in new[] { "enemy", "Dovat", "ItemV", "danE", "Explosion" })
            PoolManager.Pools[pool] = new SpawnPool();

        var cam = New("Main Camera");
        cam.AddComponent<Camera>();
        var paths = new Transform[6];
        for (int i = 0; i < 6; i++) paths[i] = New("Path" + (i + 1), cam.transform, false).transform;
        cam.AddComponent<cameraMove>().paths = paths;

        var sound = New("SoundManager");
        var sm = sound.AddComponent<SoundManagerController>();
        sm.effectSource = sound.AddComponent<AudioSource>();
        sm.backgroundSource = sound.AddComponent<AudioSource>();
        sm.clips = new[] { new AudioClip { name = "anItemDan" }, new AudioClip { name = "anItem" } };
        sm.backgroundSource.clip = new AudioClip { name = "background" };

        var player = New("Player");
        player.tag = "vachamp";
        player.AddComponent<Collider2D>();
        var pc = player.AddComponent<PlayerControl>();
        pc.Canvas = New("Canvas").transform;
        pc.txtShow = New("txtShow", null, false).transform;
        New("Text", pc.txtShow).AddComponent<Text>();

        var ga = New("GA");
        ga.AddComponent<GA>().Ga = New("GoogleAnalyticsV4", ga.transform).AddComponent<GoogleAnalyticsV4>();

        var manager = New("Manager", null, false);
        var mc = manager.AddComponent<ManagerController>();
        mc.PanelStart = New("PanelStart");
        mc.PanelClose = New("PanelClose", null, false);
        mc.PanelVictory = New("PanelVictory", null, false);
        mc.PanelPause = New("PanelPause", null, false);
        mc.PanelDoKho = New("PanelDoKho", null, false);
        mc.Easy = New("Easy", mc.PanelDoKho.transform);
        mc.Hard = New("Hard", mc.PanelDoKho.transform);
        mc.btnSound = New("btnSound");
        mc.btnSound.AddComponent<Image>();
        mc.imgSound = Sprites("imgSound");
        mc.imgPause = Sprites("imgPause");
        mc.buttonPause = New("buttonPause");
        mc.buttonPause.AddComponent<Image>().sprite = mc.imgPause[0];
        mc.Contain = New("Contain").transform;
        mc.posGiu2 = New("posGiu2").transform;
        mc.posGiu2.position = new Vector3(8, 0, 0);
        mc.btnMap = New("btnMap", null, false);
        mc.Maplv = new List<GameObject>();
        mc.btnMaplv = new List<GameObject>();
        for (int i = 1; i <= 6; i++)
        {
            mc.Maplv.Add(New("Maplv" + i, null, false));
            var b = New("btnMaplv" + i, mc.btnMap.transform);
            b.AddComponent<Button>();
            mc.btnMaplv.Add(b);
        }
        mc.Enemies = new List<GameObject>();
        for (int i = 0; i < 18; i++)
        {
            var e = New("Enemy" + i, null, false);
            if (i == 3) { e.AddComponent<oldMan>(); e.AddComponent<Animator>(); }
            else if (i == 13) { e.AddComponent<MasterControl>(); e.AddComponent<Animator>(); e.AddComponent<Rigidbody2D>(); }
            else if (i == 14) { e.AddComponent<ItemControll>().id = 0; e.AddComponent<Collider2D>(); }
            else e.AddComponent<ItemBase>();
            mc.Enemies.Add(e);
        }
        manager.SetActive(true);
    }

    static void Main()
    {
        BuildScene();
        Host.Frame();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            try
            {
                if (w.Length == 0) continue;
                if (w[0] == "key") Host.Press(Enum.Parse<KeyCode>(w[1]));
                else if (w[0] == "wait") Host.Run(float.Parse(w[1], CultureInfo.InvariantCulture));
                else if (w[0] == "show") Console.Write(Host.Show());
                else
                {
                    GameObject target = GameObject.Find(w[0]);
                    object arg = null;
                    if (w.Length > 2)
                        arg = int.TryParse(w[2], out int n) ? n : GameObject.Find(w[2]) != null ? GameObject.Find(w[2]).GetComponent<Collider2D>() : (object)w[2];
                    if (target == null) Console.WriteLine("No active GameObject " + w[0]);
                    else target.SendMessage(w[1], arg);
                }
                Host.Frame();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.GetType().Name + ": " + e.Message);
            }
        }
    }
}
