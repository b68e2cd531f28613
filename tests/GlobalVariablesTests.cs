/*
 * Tests what a GlobalVariables start does with PlayerPrefs and the Resources XML. A start is
 * Start() on prefs left empty by GameTest or set by the test, and a second start in one test
 * follows Engine.Reset, which keeps PlayerPrefs. Other tests play the Android activity: its stub
 * prints each request as currentActivity.Method(args), and the Set methods carry the answers back.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class GlobalVariablesTests : GameTest
{
    [Fact]
    public void AFirstStartReadsTheXmlAndWritesDefaults()
    {
        // PlayerPrefs are empty here, so every value comes from the XML or from defaults that the
        // start writes back, like the 200 coins.
        Start();

        Assert.Equal(750, GlobalVariables.starValuesLevel2[4]);
        Assert.Equal(new[] { 10, 20, 30, 40, 50 }, GlobalVariables.fillStarPrices);
        Assert.Equal(new[] { 6, 8, 10 }, GlobalVariables.hiddenObjectsByDifficulty);
        Assert.Equal(15f, GlobalVariables.hintCountDownTime);
        Assert.Equal("Anna", GlobalVariables.mainCharacterName);
        Assert.Equal(200, GlobalVariables.coins);
        Assert.Equal(200, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(new[] { 1, 2, 10 }, GlobalVariables.levelTypes[0]);
        Assert.Equal(new[] { 1, 2, 0 }, GlobalVariables.levelLocations[0]);
        Assert.Equal(new[] { 0, 1, 0 }, GlobalVariables.levelFlipes[0]);
        Assert.Equal(new[] { "", "", "scene_0010.xml" }, GlobalVariables.storyLevelXmls[0]);
        Assert.Equal(new[] { "3!1" }, GlobalVariables.possibleStoryLocationsFromXml);
        Assert.Equal(new[] { 0, -1, -1 }, GlobalVariables.levelStars[0]);
        Assert.Equal(new[] { -1, -1 }, GlobalVariables.levelStars[2]);
        // Each level is saved as points,stars joined by #: world 0's first level is open at 0, and
        // the rest stay at -1.
        Assert.Equal("0,0#0,-1#0,-1", PlayerPrefs.GetString("StarsPoints_World0"));
        Assert.Equal("0,-1#0,-1", PlayerPrefs.GetString("StarsPoints_World2"));
        Assert.Equal("0,0", PlayerPrefs.GetString("Difficulties_World2"));
        Assert.Equal(0, GlobalVariables.totalPlayerStars);
        Assert.True(GlobalVariables.notificationsOn);
        Assert.False(GlobalVariables.removeAdsBought);
    }

    /// <summary>
    /// World 0's third level is a story level (type 10), so its 2 stars are not counted. 3+2 = 5
    /// keeps world 1 shut, and 3+3 = 6 opens it, setting its first level to 0.
    /// </summary>
    [Theory]
    [InlineData("300,3#300,2#0,2", 5, false)]
    [InlineData("300,3#300,3#0,2", 6, true)]
    public void SavedStarsWithoutStoryLevelsUnlockTheNextWorldAtItsRequirement(string saved, int total, bool unlocked)
    {
        PlayerPrefs.SetString("StarsPoints_World0", saved);
        Start();

        Assert.Equal(total, GlobalVariables.totalPlayerStars);
        Assert.Equal(unlocked, GlobalVariables.playWorldUnlockedOnStart);
        Assert.Equal(unlocked ? "1_1#0_1" : "", GlobalVariables.worldLevelUnlock);
        Assert.Equal(unlocked ? 0 : -1, GlobalVariables.levelStars[1][0]);
        Assert.Equal(unlocked ? "0,0#0,-1#0,-1" : "0,-1#0,-1#0,-1", PlayerPrefs.GetString("StarsPoints_World1"));
    }

    [Fact]
    public void LevelsTheSaveLacksAreAppendedOpenOnlyAfterThreeStars()
    {
        // One level is saved with three stars, so the two missing levels come back as 0 then -1,
        // and the difficulty list is padded with zeros.
        PlayerPrefs.SetString("StarsPoints_World0", "300,3");
        PlayerPrefs.SetString("Difficulties_World0", "2");
        Start();

        Assert.Equal(new[] { 3, 0, -1 }, GlobalVariables.levelStars[0]);
        Assert.Equal("300,3#0,0#0,-1", PlayerPrefs.GetString("StarsPoints_World0"));
        Assert.Equal("2,0,0", PlayerPrefs.GetString("Difficulties_World0"));
    }

    [Fact]
    public void WhatIsSavedIsReadBackAtTheNextStart()
    {
        GlobalVariables global = Start();
        GlobalVariables.levelPoints[0][0] = 250;
        GlobalVariables.levelStars[0][0] = 2;
        global.SaveLevelPointsAndStarsToPrefs();
        GlobalVariables.storyLocations.AddRange(new[] { "3!1", "9!2" });
        GlobalVariables.choiceXmlNames.AddRange(new[] { "scene_0010.xml", "scene_0070b.xml" });
        global.SaveStoryLocationsAndXmls();
        // Its Awake makes it StoryManager.Instance, since GameTest nulled that.
        new GameObject("StoryManager").AddComponent<StoryManager>().listOfNewConditions.AddRange(new[] { "Jason", "Met" });
        global.SaveStoryConditions();

        // Reset drops the scene but not the in-memory PlayerPrefs, so this start reads what was
        // saved.
        Engine.Reset();
        Start();

        Assert.Equal(250, GlobalVariables.levelPoints[0][0]);
        Assert.Equal(2, GlobalVariables.totalPlayerStars);
        Assert.Equal(new[] { "3!1", "9!2" }, GlobalVariables.storyLocations);
        Assert.Equal(new[] { "scene_0010.xml", "scene_0070b.xml" }, GlobalVariables.choiceXmlNames);
        Assert.Equal(new[] { "Jason", "Met" }, GlobalVariables.listOfConditions);
    }

    [Fact]
    public void AStartWithoutSavedConditionsTakesThemFromTheSavedChoices()
    {
        // No Conditions key is set, so the expected condition comes from the named choice XML, and
        // it is also written back under Conditions.
        PlayerPrefs.SetString("StoryLocations", "3!1");
        PlayerPrefs.SetString("ChoiceXmls", "scene_0070a.xml");
        Start();

        Assert.Equal(new[] { "Duncan" }, GlobalVariables.listOfConditions);
        Assert.Equal("Duncan", PlayerPrefs.GetString("Conditions"));
    }

    [Fact]
    public void AnalyticsAndTheRequestsAtStartReachTheActivity()
    {
        GlobalVariables global = Start();
        global.FlurryEvent("LevelEnd", "Stars", "3");
        global.FlurryEvent("Shop");
        global.InappBoughtFlurryEvent("coins_small");
        global.LevelUnlockedFlurryEvent("Unlocked", "1", "2");

        // Expected arguments are joined by #. A one-argument FlurryEvent goes out as
        // FlurryEventEmpty, and the first four calls are the requests made at start.
        foreach (string call in new[] { "SetFacebookPlacementInUnity()", "CheckAndroidStore()", "SetAdMobAppId()", "SetApkVersionCodeNative()",
            "FlurryEvent(LevelEnd#Stars#3)", "FlurryEventEmpty(Shop)", "FlurryInappBoughtEvent(coins_small)", "LevelUnlockedFlurryEvent(Unlocked#World,1#Level,2)" })
        {
            Assert.Contains("currentActivity." + call, Printed);
        }
    }

    [Fact]
    public void TheActivitysAnswersSetTheState()
    {
        GlobalVariables global = Start();
        global.SetNativePlacementID("list-unit");
        global.SetPauseNativePlacementID("pause-unit");
        Assert.Equal("list-unit", GlobalVariables.nativeAdPlacementID);
        Assert.Equal("pause-unit", GlobalVariables.pauseNativeAdPlacementID);

        // Only the exact text true is expected to set isAmazon.
        global.SetAndroidStore("true");
        Assert.True(GlobalVariables.isAmazon);
        global.SetAndroidStore("yes");
        Assert.False(GlobalVariables.isAmazon);

        // Each expected value equals the last two digits of the code: 20171025 gives 25, 10031
        // gives 31 and 1012 gives 12.
        global.SetVersionCode("20171025");
        Assert.Equal(25, GlobalVariables.gameVersionCode);
        global.SetVersionCode("10031");
        Assert.Equal(31, GlobalVariables.gameVersionCode);
        global.SetVersionCode("1012");
        Assert.Equal(12, GlobalVariables.gameVersionCode);

        bool loaded = false;
        AdLoader loader = new AdLoader.Builder("list-unit").ForUnifiedNativeAd().Build();
        loader.OnUnifiedNativeAdLoaded += (sender, args) => loaded = true;
        // The test relies on SetAdMobAppId passing the ID to MobileAds.Initialize. With an empty
        // ID the stub fails the load; once an ID is set it hands the ad over inside LoadAd, so
        // loaded is true at once.
        global.SetAdMobAppId(string.Empty);
        loader.LoadAd(new AdRequest.Builder().Build());
        Assert.False(loaded);
        global.SetAdMobAppId("app-id");
        loader.LoadAd(new AdRequest.Builder().Build());
        Assert.True(loaded);

        // GameTest turns logging on again for the next test.
        global.DisableLog(string.Empty);
        Debug.Log("after DisableLog");
        Assert.DoesNotContain("after DisableLog", Printed);
    }
}
