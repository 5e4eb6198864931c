/*
 * Checks the edge rules behind the jobs: ad limits, shop page bounds, ad settings loading, piece
 * pools, music popups and unknown backgrounds. Each test builds its case with the same load,
 * command and read helpers and asserts exact thresholds and counts.
 */
using UnityEngine;
using Xunit;

// The rules the jobs rest on.
public class Rules : GameTest
{
    [Fact]
    public void ShowScoreWaitsForTheScoreLimitAndResetsTheRewardCount()
    {
        // The settings give countdie 2 and scoredie 10 with an empty video id; BanerVideo is then
        // set to v-2 directly.
        Scene.Load(Settings("", 2, 10));
        Do("wait 0.1", "set AdmodADS BanerVideo v-2");
        // Four runs at the limit of 10 points: neither ad comes.
        Assert.DoesNotContain("interstitial", Output(() => { for (int i = 0; i < 4; i++) PlayAndDie("1"); }));
        Assert.False(Shown("PlusDimond"));
        // Above it: the full-screen ad shows; no video is loaded, so one is asked for and the count
        // starts again.
        Assert.Contains("interstitial", Output(() => PlayAndDie("2")));
        Assert.False(Shown("PlusDimond"));
        // A 1.5 second run scores 15 and shows no offer because the count was restarted; the best
        // stays at the 20 from the two-second run.
        PlayAndDie("1.5");
        Assert.False(Shown("PlusDimond"));
        Assert.Equal("15", Text("ScoreGOver"));
        Assert.Equal("20", Text("BestGOver"));
    }

    [Fact]
    public void SetSwipePricesPagesAndIgnoresPagesPastNine()
    {
        Scene.Load();
        PlayAndDie("1");
        // A drag of -60 lands on the page priced 2000, and a further -70 on the one priced 3000.
        Do("drag Characters -60", "wait 0.05");
        Assert.Equal("2000", Text("Price"));
        Do("drag Characters -70", "wait 0.05");
        Assert.Equal("3000", Text("Price"));
        // A tenth page is added at x 100; dragging toward it leaves the price at 3000, keeps the
        // diamond text shown and changes no chosen character.
        var extra = new GameObject("Page10");
        extra.transform.SetParent(Find("Pages").transform);
        extra.transform.localPosition = new Vector3(100, 0);
        Do("drag Characters -100", "wait 0.05");
        Assert.Equal("3000", Text("Price"));
        Assert.True(Shown("Dimondtext"));
        Assert.Equal(0, PlayerPrefs.GetInt("typeplayer"));
    }

    [Fact]
    public void AdSettingsStartTheAdsOnlyWhenWholeOrUnreachable()
    {
        // An id object with no keys, or text that is not JSON, must leave the reward video unset.
        foreach (var text in new[] { "{\"game\": {\"admod\": {\"id\": {}}}}", "not json" })
        {
            Scene.Load(Settings(text));
            Do("wait 0.1");
            Assert.Null(AdmodADS.instance.rewardBasedVideo);
        }
        // Nothing answers on port 1 of the loopback address, so the load fails and the ads start
        // with preset ids such as preset-fullbanner.
        Scene.Load("http://127.0.0.1:1/ads.json");
        Do("wait 0.1");
        Assert.Contains("ad: interstitial preset-fullbanner shown", Output(() => Do("click AdmodADS ShowFullBaner")));
    }

    [Fact]
    public void PiecesReturnToTheirPoolsAndTheGateMovesOnANewBackground()
    {
        Scene.Load();
        var gate = Find("Congtroi").transform;
        Do("click Player ButtonPlayGame", "touch LoadMap");
        // The gate starts at 0; over 400 the easy load point lays a medium piece at 80.6 and the
        // gate moves there, and a hard piece laid over 800 leaves it in place.
        Assert.Equal(0f, gate.position.x);
        Do("set ManagerScore scorecount 401", "wait 1.2", "touch " + Single("G1Load", "G2Load"));
        Assert.Equal(80.6f, gate.position.x, 2);
        Do("set ManagerScore scorecount 801", "touch " + Single("M1Load", "M2Load"));
        Assert.Equal(80.6f, gate.position.x, 2);
        // Going to the menu must return every piece to its own pool, matched by its first letter,
        // six in all across the three lists.
        Do("click ManagerMap ComtinueGameMenu");
        Assert.All(ManagerMap.instance.Obstance, p => Assert.StartsWith("G", p.name));
        Assert.All(ManagerMap.instance.ObstanceM, p => Assert.StartsWith("M", p.name));
        Assert.All(ManagerMap.instance.ObstanceH, p => Assert.StartsWith("H", p.name));
        Assert.Equal(6, ManagerMap.instance.Obstance.Count + ManagerMap.instance.ObstanceM.Count + ManagerMap.instance.ObstanceH.Count);
    }

    [Fact]
    public void MusicPopupSilencesOnPauseAndGameOverOnly()
    {
        Scene.Load();
        // Pause silences both the game and menu music; continuing and playing again restarts the
        // game music, and a death stops it.
        Do("click Player ButtonPlayGame", "wait 0.1", "click UIManager ButtonPause", "wait 0.1");
        Assert.False(Playing("GamePlay"));
        Assert.False(Playing("Menu"));
        Do("click ManagerMap ComtinueGameWhenPause", "click Player ButtonPlayGame", "wait 0.1");
        Assert.True(Playing("GamePlay"));
        PlayAndDie("1");
        Do("wait 0.1");
        Assert.False(Playing("GamePlay"));
        // Index 9 with CallSetMusic must leave the menu music off after a game over.
        Do("set GameStart index 9", "click GameStart CallSetMusic");
        Assert.False(Playing("Menu"));
    }

    [Fact]
    public void BoxStaysHiddenForAnUnknownBackground()
    {
        Scene.Load();
        // An unknown tag on back1 must leave all five boxes hidden.
        Find("back1").tag = "sky";
        Do("click ManagerIntro AnimationHowtoPlay", "click ManagerIntro WhenBackHTP");
        Assert.DoesNotContain(new[] { "Box1", "Box2", "Box3", "Box4", "Box5" }, Shown);
    }
}
