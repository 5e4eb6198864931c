// The game's scene, built in code as Unity would load it from the editor: objects with their tags,
// scripts and the public fields set in the Inspector. Each object's name is unique.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scene
{
    // Clears the stand-in's scene, builds the game's objects and wakes them (Awake, OnEnable, Start).
    public static void Load(string linkId = "")
    {
        // Clearing also sets the engine loading, so SetActive below only stores flags and no
        // script wakes until the Run(0) at the end; every field is thus filled before any Awake or
        // Start reads it.
        Engine.Clear();

        // The player: NPlayer on top of the ground, UPlayer upside down under it, ten characters each.
        var player = Make("Player", tag: "player");
        player.AddComponent<BoxCollider2D>();
        var runner = player.AddComponent<Player>();
        runner.speed = 5;
        runner.NPlayer = Make("NPlayer", player);
        // At y -1 it sits under Ground at -0.5, with NPlayer at 0 on top.
        runner.UPlayer = Make("UPlayer", player, y: -1, active: false);
        // Child i of each group is character i, matched by Player.Run against the saved typeplayer
        // number; Run indexes UPlayer by NPlayer's child count, so both groups need ten.
        for (int i = 0; i < 10; i++)
        {
            Make("N" + i, runner.NPlayer);
            Make("U" + i, runner.UPlayer);
        }
        runner.Explosion = Make("Explosion", active: false);
        var ex = runner.Explosion.AddComponent<Ex>();
        for (int i = 1; i <= 10; i++)
        {
            var debris = Make("Debris" + i, runner.Explosion);
            debris.AddComponent<Rigidbody2D>();
            ex.BoxEX.Add(debris);
            // Fields e1..e10 are filled by reflection with x = i - 5.5, from (-4.5, 4) for e1 to
            // (4.5, 4) for e10.
            typeof(Ex).GetField("e" + i).SetValue(ex, new Vector2(i - 5.5f, 4));
        }

        var rig = Make("CameraRig", x: 3, z: -10);
        var follow = rig.AddComponent<CameraFllow>();
        follow.Player = player;
        follow.distance = 3;
        // The MainCamera tag is what Camera.main looks for.
        follow.mainCamera = Make("MainCamera", rig, "MainCamera").AddComponent<Camera>();
        var ground = Make("Ground", y: -0.5f);
        ground.AddComponent<EdgeCollider2D>();
        ground.AddComponent<Ground>().player = player;
        Make("Bong", y: -1).AddComponent<Bong>().UPlayer = runner.UPlayer;

        // Backgrounds: back1 is the current one, the others wait in Backs.
        var backs = Make("ManagerBack").AddComponent<ManagerBack>();
        for (int i = 1; i <= 5; i++)
        {
            // Tags back1..back5 go with the names; each background is in SumBacks as well as in
            // one of the two lists.
            var back = Make("back" + i, tag: "back" + i, active: i == 1);
            back.AddComponent<SpriteRenderer>().sortingOrder = 1;
            backs.SumBacks.Add(back);
            (i == 1 ? backs.ChangerBack : backs.Backs).Add(back);
        }

        // The menu group, with the current background's box and the sound icons.
        var menu = Make("GameStart");
        // The menu takes index 1; Panel gives the play, pause and game over panels 2, 4 and 3.
        menu.AddComponent<MusicPopup>().index = 1;
        var box = Make("Box", menu);
        box.AddComponent<BoxChangerSpirte>();
        for (int i = 1; i <= 5; i++)
        {
            Make("Box" + i, box);
        }
        var sound = Make("ManagerSound").AddComponent<ManagerSound>();
        foreach (var source in new[] { "Coin", "Menu", "Playerdie", "Button", "GamePlay", "Openbox", "Teleport" })
        {
            // Each source object is named after the ManagerSound field it fills by reflection, so
            // the names must match those public fields exactly.
            typeof(ManagerSound).GetField(source).SetValue(sound, Make(source, sound.gameObject).AddComponent<AudioSource>());
        }
        sound.IgOn = Make("IgOn", menu);
        sound.IgOff = Make("IgOff", menu);

        var intro = Make("ManagerIntro").AddComponent<ManagerIntro>();
        intro.anim = intro.gameObject.AddComponent<Animator>();
        intro.GameStart = menu;
        intro.GameIntro = Make("GameIntro", active: false);
        intro.GameIntro.AddComponent<HTPEnable>().PanelQuit = Make("PanelQuit");
        intro.GStart = Make("GStart");
        intro.GIntro = Make("GIntro", active: false);
        intro.G = Make("G", active: false);
        intro.SkyObj = Make("SkyObj");
        intro.TowerMove1 = Make("TowerMove1");
        intro.TowerMove2 = Make("TowerMove2");
        var trigger = Make("Intro", x: 8);
        trigger.AddComponent<BoxCollider2D>();
        trigger.AddComponent<IntroGame>();

        var ui = Make("UIManager").AddComponent<UIManager>();
        ui.PanelPlay = Panel("PanelPlay", 2);
        ui.PanelPause = Panel("PanelPause", 4);
        ui.PanelGameOver = Panel("PanelGameOver", 3);

        var score = Make("ManagerScore").AddComponent<ManagerScore>();
        score.pointperSecond = 10;
        // The score and diamond texts of play are children of PanelPlay and hide with it; the rest
        // sit in PanelGameOver.
        score.scoreText = Make("ScoreText", ui.PanelPlay).AddComponent<Text>();
        score.dimondTextInGame = Make("DiamondsInGame", ui.PanelPlay).AddComponent<Text>();
        score.PanelGameOver = ui.PanelGameOver;
        score.ScoreGOver = Make("ScoreGOver", ui.PanelGameOver).AddComponent<Text>();
        score.BestGOver = Make("BestGOver", ui.PanelGameOver).AddComponent<Text>();
        score.dimondText = Make("Diamonds", ui.PanelGameOver).AddComponent<Text>();
        score.typechoose = Make("Price", ui.PanelGameOver).AddComponent<Text>();
        score.Dimondtext = Make("Dimondtext", ui.PanelGameOver);
        score.DimondInsidetext = Make("DimondInsidetext", ui.PanelGameOver);
        score.PlusDimond = Make("PlusDimond", ui.PanelGameOver, active: false);
        // A child of the camera rig, so it moves with the camera: with the rig at its start (3, 0,
        // -10) it sits at (-3, 4, -10), where MovePartical flies coins.
        score.pointSetCoin = Make("PointSetCoin", rig, x: -6, y: 4).transform;

        // The character pages, ten units apart; pages 1..9 sell characters 2..10.
        var scroller = Make("Characters", ui.PanelGameOver);
        var pages = Make("Pages", scroller);
        // GetNearestPage compares each page's x with the scroller's; "drag Characters -20" moves
        // Pages so that page 2, at local x 20, lines up with the scroller.
        scroller.AddComponent<ScrollSnapRect>().content = pages.transform;
        for (int i = 0; i < 10; i++)
        {
            var page = Make("Page" + i, pages, x: 10 * i);
            if (i > 0)
            {
                // Each such page gets a BuyPlayer whose Locked child starts shown and whose Owned
                // and Opening children start hidden; page 0 has no BuyPlayer.
                var buy = Make("typePlayer" + (i + 1), page);
                buy.AddComponent<BuyPlayer>();
                Make("Locked" + (i + 1), buy);
                Make("Owned" + (i + 1), buy, active: false);
                Make("Opening" + (i + 1), buy, active: false);
            }
        }

        // The track: obstacle pieces by pool (G easy, M medium, H hard) and towers by background
        // (M, H, B, F, N for back1..back5), all waiting hidden.
        var map = Make("ManagerMap").AddComponent<ManagerMap>();
        // One transform fills both spellings of each field, so ManagerMap sees the same object
        // through either.
        map.positionnext = map.positionNext = Make("PositionNext").transform;
        map.positionmap = map.positionMap = Make("PositionMap").transform;
        map.cameraPositionStart = Make("CameraStart", x: 3, z: -10).transform;
        map.playerPoCurrent = player.transform;
        map.cameraPoCurrent = rig.transform;
        // Tagged loadmap with a collider at x 20: touching it makes Player call RandomMap and
        // RandomBackTowe with this transform.
        map.positionLoadMap = Make("LoadMap", tag: "loadmap", x: 20).transform;
        map.positionLoadMap.gameObject.AddComponent<BoxCollider2D>();
        map.positionLoadMapBegine = Make("LoadMapBegin", x: 20).transform;
        map.Congtroi = Make("Congtroi");
        // Makes six pieces, G1, G2, M1, M2, H1 and H2, each in its pool list and in SumObstance.
        foreach (var pool in new[] { "G", "M", "H" })
        {
            for (int i = 1; i <= 2; i++)
            {
                var piece = Piece(pool + i);
                (pool == "G" ? map.Obstance : pool == "M" ? map.ObstanceM : map.ObstanceH).Add(piece);
                map.SumObstance.Add(piece);
            }
        }
        var towers = new[] { map.BackTower1, map.BackTower2, map.BackTower3, map.BackTower4, map.BackTower5 };
        for (int t = 0; t < 5; t++)
        {
            for (int i = 1; i <= 2; i++)
            {
                // The char and string join as text, so t = 0, i = 1 gives MTower1 and t = 4, i = 2
                // gives NTower2.
                var tower = Make("MHBFN"[t] + "Tower" + i, active: false);
                towers[t].Add(tower);
                map.SumBack.Add(tower);
            }
        }

        var ads = Make("AdmodADS").AddComponent<AdmodADS>();
        // Fixed unit ids as the Inspector would hold them; linkId below is the program's first
        // argument, empty when none was given.
        ads.Baner = "preset-banner";
        ads.fullBaner = "preset-fullbanner";
        ads.BanerVideo = "preset-video";
        ads.PannelVideo = Make("PannelVideo", active: false);
        ads.ButtonVideo = score.PlusDimond;
        intro.ButtonReward = Make("ButtonReward", ads.PannelVideo);
        var api = Make("LoadAPIID").AddComponent<LoadAPIID>();
        api.gameName = "game";
        api.linkId = linkId;
        var board = Make("LeaderboardController").AddComponent<LeaderboardController>();
        board.idLeaderboardADR = board.idLeaderboardIOS = "leaderboard-best";
        Make("LeaderboardAndroid").AddComponent<LeaderboardAndroid>().idLeaderboard = "leaderboard-best";
        Make("MovePartical").AddComponent<MovePartical>().coin = Make("FlyCoin", active: false);
        Make("Bird", x: -3, y: 3).AddComponent<FlyflowSin>().MoveSpeed = 1;
        var points = Make("ManagerStartPoint").AddComponent<ManagerStartPoint>();
        points.Box.Add(Make("StartBox", x: 2));
        points.PointMove.Add(Make("StartPoint"));
        Make("Cmh").AddComponent<Cmh>();

        // With loading set, Run(0) sends Awake and OnEnable to active objects in hierarchy order,
        // then Start to enabled scripts, and runs no frame.
        Engine.Run(0);
    }

    public static GameObject Find(string name)
    {
        // Searches in hierarchy order, inactive objects included, and gives null when no name
        // matches; destroyed objects are gone from the roots.
        return Engine.Objects().FirstOrDefault(go => go.name == name);
    }

    static GameObject Make(string name, GameObject parent = null, string tag = "Untagged", float x = 0, float y = 0, float z = 0, bool active = true)
    {
        var go = new GameObject(name);
        go.tag = tag;
        if (parent != null)
        {
            go.transform.SetParent(parent.transform);
        }
        // Set after parenting: SetParent keeps the world position and would shift a local position
        // set before it, so here x, y and z are always relative to the parent.
        go.transform.localPosition = new Vector3(x, y, z);
        go.SetActive(active);
        return go;
    }

    static GameObject Panel(string name, int music)
    {
        var panel = Make(name, active: false);
        panel.AddComponent<MusicPopup>().index = music;
        return panel;
    }

    // An obstacle piece: a block, the load point for the next piece, and a gem that returns to its
    // spot each time the piece is shown.
    static GameObject Piece(string name)
    {
        var piece = Make(name, active: false);
        // Through Player.OnTriggerEnter2D the block, tagged obstance, ends the run and the load
        // point, tagged loadmap, extends the track; they sit 10 and 20 units right of the piece.
        Make(name + "Block", piece, "obstance", x: 10).AddComponent<BoxCollider2D>();
        Make(name + "Load", piece, "loadmap", x: 20).AddComponent<BoxCollider2D>();
        var holder = Make(name + "Diamonds", piece);
        var dimond = Make(name + "Dimond", holder);
        holder.AddComponent<DimondSum>().Sum.Add(dimond);
        dimond.AddComponent<Dimond>();
        // Tagged dimond: the first touch turns off its collider and calls DimondFly.FlyCoin.
        var gem = Make(name + "Gem", dimond, "dimond");
        gem.AddComponent<BoxCollider2D>();
        gem.AddComponent<DimondFly>();
        Make(name + "GemSprite", gem).AddComponent<SpriteRenderer>().sortingLayerName = "dimond";
        Make(name + "Spot", dimond, x: 5, y: 1);
        return piece;
    }
}
