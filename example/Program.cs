// The start: plays the engine's and the Android activity's part around the game's own classes.
// Usage: dotnet run --project example -- [ad unit ID]
using System;
using UnityEngine;

GlobalVariables global = new GameObject("GlobalVariables").AddComponent<GlobalVariables>();

// The activity's answers to the requests that Awake made.
global.SetNativePlacementID(args.Length > 0 ? args[0] : null);
global.SetAndroidStore("false");
global.SetVersionCode("120");
global.SetAdMobAppId("example-admob-app");

Console.WriteLine($"Coins: {GlobalVariables.coins}, total stars: {GlobalVariables.totalPlayerStars}, world unlocked at start: '{GlobalVariables.worldLevelUnlock}'");
for (int world = 0; world < GlobalVariables.levelStars.Length; world++)
{
    Console.WriteLine($"World {world}, needs {GlobalVariables.worldRequirements[world]} stars: level types {string.Join(" ", GlobalVariables.levelTypes[world])}, stars {string.Join(" ", GlobalVariables.levelStars[world])}");
}

// The first open level that is not a story level is won with three stars, as the level scene would
// record it, so that the next start reads more stars.
for (int world = 0; world < GlobalVariables.levelStars.Length; world++)
{
    int level = GlobalVariables.levelStars[world].FindIndex(stars => stars == 0);
    if (level >= 0 && GlobalVariables.levelTypes[world][level] != 10)
    {
        GlobalVariables.levelStars[world][level] = 3;
        GlobalVariables.levelPoints[world][level] = 300;
        if (level + 1 < GlobalVariables.levelStars[world].Count)
        {
            GlobalVariables.levelStars[world][level + 1] = 0;
        }
        global.SaveLevelPointsAndStarsToPrefs();
        Console.WriteLine($"Won world {world} level {level} with 3 stars; saved for the next start.");
        break;
    }
}

Scene.BuildLevelSelect(-300, 300);
Scene.BuildCrossPromotion();
new GameObject("StoryManager").AddComponent<StoryManager>();
FacebookNativeAd card = Scene.BuildCard(dualAd: true);

// The level-select list scrolls the card from the right, through the borders' span, out to the left.
string shown = null;
for (float x = 1000; x >= -1000; x -= 100)
{
    card.transform.position = new Vector3(x, 0, 0);
    Engine.RunFrame(0.1f);
    string now = card.transform.GetChild(0).gameObject.activeSelf ? "the ad '" + card.title.text + "', " + card.callToAction.text
        : card.transform.GetChild(1).gameObject.activeSelf ? "the promotion of '" + card.zenvirixAdTitle.text + "', " + card.zenvirixAdURL
        : card.transform.GetChild(2).gameObject.activeSelf ? "the placeholder" : "nothing";
    if (now != shown)
    {
        Console.WriteLine($"Card at x = {x}: shows {now}");
        shown = now;
    }
}
