/*
 * Checks each player-facing job of the game from end to end through the GameTest helpers. A test
 * first seeds any PlayerPrefs keys or static state it needs, then calls Scene.Load. It drives the
 * scene with text commands such as click, touch, wait, drag and set. It then reads back which
 * objects are shown, the texts, which AudioSources play, the saved prefs and the captured console
 * output. Timed steps rely on a run scoring ten points for each waited second, so a wait of 2
 * expects a score of 20.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One short test for each job of the game.
public class Jobs : GameTest
{
    [Fact]
    public void MenuMusicAndIconFollowTheSavedSoundSetting()
    {
        // Fresh prefs have no sound key, so the menu music plays and the on icon shows; storing 1
        // under sound and reloading must flip both.
        Scene.Load();
        Assert.True(Playing("Menu"));
        Assert.True(Shown("IgOn"));
        Assert.False(Shown("IgOff"));
        PlayerPrefs.SetInt("sound", 1);
        Scene.Load();
        Assert.False(Playing("Menu"));
        Assert.False(Shown("IgOn"));
        Assert.True(Shown("IgOff"));
    }

    [Fact]
    public void PlayButtonStartsARunThatScoresTenASecond()
    {
        Scene.Load();
        Do("click Player ButtonPlayGame", "wait 1");
        Assert.True(Shown("PanelPlay"));
        Assert.True(Playing("GamePlay"));
        Assert.False(Playing("Menu"));
        Assert.Equal("10", Text("ScoreText"));
        // After one second the player is expected at x 5, and ChangePlayer swaps the visible
        // player object and plays the teleport sound.
        Assert.Equal(5f, Find("Player").transform.position.x, 2);
        Do("click Player ChangePlayer");
        Assert.False(Shown("NPlayer"));
        Assert.True(Shown("UPlayer"));
        Assert.True(Playing("Teleport"));
    }

    [Fact]
    public void PastOneHundredPointsTheBackgroundFadesIntoAnother()
    {
        Scene.Load();
        // At 10.2 seconds the score is 102, just past one hundred, so back1 is caught mid-fade
        // with its alpha between its two ends.
        Do("click Player ButtonPlayGame", "wait 10.2");
        Assert.InRange(Find("back1").GetComponent<SpriteRenderer>().color.a, 0.1f, 0.95f);
        Do("wait 1");
        Assert.False(Shown("back1"));
        // The next background is one of four; opening and closing how-to-play must show the box
        // with the same number, e.g. back3 gives Substring(4) "3" and so Box3.
        var current = Single("back2", "back3", "back4", "back5");
        Do("click ManagerIntro AnimationHowtoPlay", "click ManagerIntro WhenBackHTP");
        Assert.Equal("Box" + current.Substring(4), Single("Box1", "Box2", "Box3", "Box4", "Box5"));
    }

    [Fact]
    public void LoadPointsLayPiecesAheadHarderAsTheScoreGrows()
    {
        Scene.Load();
        // Pieces are laid 40.3 apart: LoadMap lays the first easy piece and its tower at 40.3, and
        // a score over 400 makes the easy piece's load point lay a medium piece at 80.6.
        Do("click Player ButtonPlayGame", "touch LoadMap");
        var easy = Single("G1", "G2");
        Assert.Equal(40.3f, Find(easy).transform.position.x, 2);
        Assert.Equal(40.3f, Find(Single("MTower1", "MTower2")).transform.position.x, 2);
        Do("set ManagerScore scorecount 401", "touch " + easy + "Load");
        var medium = Single("M1", "M2");
        Assert.Equal(80.6f, Find(medium).transform.position.x, 2);
        // Over 800 the medium piece's load point lays a hard piece, at 120.9.
        Do("set ManagerScore scorecount 801", "touch " + medium + "Load");
        var hard = Single("H1", "H2");
        // Two more easy pieces: the second finds the pool empty and takes back the one furthest behind.
        Do("set ManagerScore scorecount 0", "touch " + hard + "Load", "touch " + (easy == "G1" ? "G2" : "G1") + "Load");
        // Trace: the hard load at score 0 lays the other easy piece at 161.2, then the next load
        // moves the first easy piece and its tower to 201.5, five steps of 40.3.
        Assert.Equal(201.5f, Find(easy).transform.position.x, 2);
        Assert.Equal(201.5f, System.Math.Max(Find("MTower1").transform.position.x, Find("MTower2").transform.position.x), 2);
    }

    [Fact]
    public void ATouchedGemFliesOffAndCountsOneDiamond()
    {
        Scene.Load();
        Do("click Player ButtonPlayGame", "touch LoadMap");
        var gem = Single("G1Gem", "G2Gem");
        // The gem is still shown at 0.9 seconds and refuses a second touch, and the saved diamond
        // count changes only once the gem is gone, between 0.9 and 1.1 seconds.
        Do("touch " + gem, "wait 0.9");
        Assert.True(Shown(gem));
        Assert.Contains("cannot touch", Output(() => Do("touch " + gem)));
        Assert.Equal(0, PlayerPrefs.GetInt("dimond"));
        Do("wait 0.2");
        Assert.False(Shown(gem));
        // Read back what was saved.
        PlayerPrefs.path = PlayerPrefs.path;
        Assert.Equal(1, PlayerPrefs.GetInt("dimond"));
        Assert.True(Playing("Coin"));
    }

    [Fact]
    public void RunningIntoABlockEndsTheRunAndKeepsTheBest()
    {
        Scene.Load();
        // Two seconds score 20; the later one-second run scores 10, which must not replace the
        // saved best of 20.
        PlayAndDie("2");
        Do("wait 1");
        Assert.False(Shown("PanelPlay"));
        Assert.True(Shown("PanelGameOver"));
        Assert.Equal("20", Text("ScoreText"));
        Assert.Equal("20", Text("ScoreGOver"));
        Assert.Equal("20", Text("BestGOver"));
        Assert.True(CameraFllow.Instance.iscamera);
        PlayAndDie("1");
        Assert.Equal("10", Text("ScoreGOver"));
        Assert.Equal("20", Text("BestGOver"));
        Assert.Equal(20, PlayerPrefs.GetInt("best"));
    }

    [Fact]
    public void RetryRestartsAndPauseReturnsToTheMenu()
    {
        Scene.Load();
        PlayAndDie("1");
        // The retry must hide the piece laid during the dead run and leave two pieces in the easy
        // pool.
        var piece = Single("G1", "G2");
        Do("click ManagerMap ComtinueGamePlay");
        Assert.False(Shown(piece));
        Assert.Equal(2, ManagerMap.instance.Obstance.Count);
        Do("wait 1");
        Assert.Equal("10", Text("ScoreText"));
        Assert.Equal(5f, Find("Player").transform.position.x, 2);
        // Pausing stops the clock: a further second leaves the score at 10.
        Do("click UIManager ButtonPause", "wait 1");
        Assert.True(Shown("PanelPause"));
        Assert.Equal("10", Text("ScoreText"));
        // Continuing from pause returns to the start screen with normal time and the player back
        // at x 0.
        Do("click ManagerMap ComtinueGameWhenPause", "wait 1");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Shown("PanelPause"));
        Assert.False(Shown("PanelPlay"));
        Assert.True(Shown("GStart"));
        Assert.Equal(0f, Find("Player").transform.position.x);
        // Home after a death: the next run has the camera following again.
        PlayAndDie("1");
        Do("click ManagerMap ComtinueGameMenu", "click Player ButtonPlayGame", "wait 1");
        // One second into the new run, the rig is expected at x 8.
        Assert.Equal(8f, Find("CameraRig").transform.position.x, 2);
    }

    [Fact]
    public void HowToPlayOpensOnceFromTheButtonOrTheIntroTrigger()
    {
        Scene.Load();
        var anim = Find("ManagerIntro").GetComponent<Animator>();
        // A click 0.1 seconds in hides both screens; a second click after 0.22 seconds in all
        // opens the intro with the htp trigger.
        Do("click ManagerIntro AnimationHowtoPlay", "wait 0.1");
        Assert.False(Shown("GameStart"));
        Assert.False(Shown("GameIntro"));
        Do("wait 0.12", "click ManagerIntro AnimationHowtoPlay");
        Assert.True(Shown("GameIntro"));
        Assert.Equal("htp", anim.trigger);
        // Going back and clicking again fires fadeintro instead of htp.
        Do("click ManagerIntro WhenBackHTP", "click ManagerIntro AnimationHowtoPlay");
        Assert.Equal("fadeintro", anim.trigger);

        // isintro is now set: a new load starts the run at once.
        Scene.Load();
        Assert.True(Shown("PanelPlay"));

        ManagerIntro.isintro = false;
        Scene.Load();
        // The ground entering the intro trigger does not open the intro, even after 1.3 seconds; a
        // touch does, but only between 0.9 and 1.25 seconds after it.
        Find("Intro").SendMessage("OnTriggerEnter2D", Find("Ground").GetComponent<Collider2D>());
        Do("wait 1.3");
        Assert.False(Shown("GameIntro"));
        Do("touch Intro", "wait 0.9");
        Assert.False(Shown("GameIntro"));
        Do("wait 0.35");
        Assert.True(Shown("GameIntro"));
    }

    [Fact]
    public void DiamondsBuyACharacterThatCanThenBeChosen()
    {
        PlayerPrefs.SetInt("dimond", 2500);
        Scene.Load();
        PlayAndDie("1");
        // A short drag leaves the chosen character at 0.
        Do("drag Characters -10", "wait 0.1");
        Assert.Equal(0, PlayerPrefs.GetInt("typeplayer"));
        // 2000 of the 2500 diamonds buy character 2, leaving 500; it shows as opening for 0.6
        // seconds, then as owned and chosen as typeplayer 1.
        Do("click typePlayer2 BuytypePlayer 2000");
        Assert.Equal(500, PlayerPrefs.GetInt("dimond"));
        Assert.Equal(3, PlayerPrefs.GetInt("t2"));
        Assert.True(Shown("Opening2"));
        Assert.False(Shown("Locked2"));
        Do("wait 0.6");
        Assert.True(Shown("Owned2"));
        Assert.False(Shown("Opening2"));
        Assert.Equal(1, PlayerPrefs.GetInt("typeplayer"));
        // With 500 left, the same price is refused, so the count stays and nothing is owned.
        Do("click typePlayer3 BuytypePlayer 2000");
        Assert.Equal(500, PlayerPrefs.GetInt("dimond"));
        Assert.False(Shown("Owned3"));
        Do("click ManagerMap ComtinueGamePlay");
        // The retry then shows only N1 of the ten N objects.
        Assert.Equal("N1", Single(Enumerable.Range(0, 10).Select(i => "N" + i).ToArray()));
    }

    [Fact]
    public void OffSoundMutesEverythingAndASecondPressUndoesIt()
    {
        Scene.Load();
        // OffSound stores 1 under sound, swaps the icons and keeps every listed source silent,
        // even when a run and a teleport would start them.
        Do("click ManagerSound OffSound");
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        Assert.False(Shown("IgOn"));
        Assert.True(Shown("IgOff"));
        Do("click Player ButtonPlayGame", "wait 0.1", "click Player ChangePlayer");
        Assert.All(new[] { "Coin", "Menu", "Playerdie", "Button", "GamePlay", "Openbox", "Teleport" }, s => Assert.False(Playing(s)));
        // A second press stores 0 and starts the menu music again.
        Do("click ManagerSound OffSound");
        Assert.Equal(0, PlayerPrefs.GetInt("sound"));
        Assert.True(Shown("IgOn"));
        Assert.True(Playing("Menu"));
    }

    [Fact]
    public void RewardAddsFourHundredDiamondsOnce()
    {
        Scene.Load();
        // The button deactivates itself, checked with activeSelf, so it no longer offers the
        // reward.
        Do("click ManagerIntro Reward");
        Assert.Equal(400, PlayerPrefs.GetInt("dimond"));
        Assert.False(Find("ButtonReward").activeSelf);
    }

    [Fact]
    public void AdSettingsDecideWhenTheFullScreenAdAndRewardVideoCome()
    {
        // The settings give countdie 2 and scoredie 5, and each one-second run scores 10, above 5,
        // so the first two deaths show no full-screen ad and the third shows f-1.
        Scene.Load(Settings("v-1", 2, 5));
        Do("wait 0.1");
        Assert.Equal(2, ManagerScore.intance.countadmob);
        Assert.Equal(5, ManagerScore.intance.scoreadmob);
        Assert.Equal("b-1", AdmodADS.instance.Baner);
        Assert.DoesNotContain("interstitial", Output(() => { PlayAndDie("1"); PlayAndDie("1"); }));
        Assert.Contains("ad: interstitial f-1 shown", Output(() => PlayAndDie("1")));
        Assert.False(Shown("PlusDimond"));
        // The fourth death offers the v-1 reward video; showing it opens its panel and hides the
        // offer.
        PlayAndDie("1");
        Assert.True(Shown("PlusDimond"));
        Assert.Contains("ad: rewarded video v-1 shown", Output(() => Do("click AdmodADS ShowVideo")));
        Assert.True(Shown("PannelVideo"));
        Assert.False(Shown("PlusDimond"));
    }

    [Fact]
    public void TheBestScoreGoesToTheLeaderboard()
    {
        // Starting disconnected, loading the scene must connect, and both leaderboard buttons
        // submit the saved best of 42.
        GooglePlayConnection.State = GPConnectionState.STATE_DISCONNECTED;
        PlayerPrefs.SetInt("best", 42);
        Scene.Load();
        Assert.Equal(GPConnectionState.STATE_CONNECTED, GooglePlayConnection.State);
        Assert.Contains("score 42 submitted to leaderboard-best", Output(() => Do("click LeaderboardController ShowLeaderboar")));
        Assert.Contains("score 42 submitted to leaderboard-best", Output(() => Do("click LeaderboardAndroid Show_LeaderBoard_SignIn true")));
    }

    [Fact]
    public void SnapWritesAScreenshotEachSecond()
    {
        var folder = Directory.CreateTempSubdirectory().FullName;
        Scene.Load();
        // With snap on, 1.1 seconds must write exactly one file into the folder, named with four
        // digits and then shot.png.
        Do("set Cmh folder " + folder, "set Cmh snap true", "wait 1.1");
        var shot = Assert.Single(Directory.GetFiles(folder));
        Assert.Matches(@"^\d{4} shot\.png$", Path.GetFileName(shot));
        Assert.Equal(0x89, File.ReadAllBytes(shot)[0]);
    }

    [Fact]
    public void TheCameraShakesAroundTheRigAfterADeath()
    {
        Scene.Load();
        PlayAndDie("1");
        var camera = Find("MainCamera").transform;
        var rig = Find("CameraRig").transform;
        // 0.1 seconds after the death, the camera is offset from the rig by at most 1 on each
        // axis; by 0.4 seconds it is back on the rig.
        Do("wait 0.1");
        Assert.InRange(camera.position.x - rig.position.x, -1f, 1f);
        Assert.InRange(camera.position.y - rig.position.y, -1f, 1f);
        Do("wait 0.3");
        Assert.Equal(rig.position, camera.position);
    }
}
