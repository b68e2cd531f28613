/*
 * Tests the ad card in the level-select list. Each test builds a card with Scene and moves it by
 * its world position with one 0.1-second frame. It then reads which of the card's first three
 * children is on, its assets' texts and colliders, and the printed output, where Loads counts
 * AdLoadedHandler. The constructor sets the app ID, both placements, the span from -300 to 300,
 * the promoted apps and language 1.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class FacebookNativeAdTests : GameTest
{
    readonly GlobalVariables global = Start();

    // The level-select span runs from -300 to 300; a card is 200 wide.
    public FacebookNativeAdTests()
    {
        global.SetAdMobAppId("app-id");
        global.SetNativePlacementID("list-unit");
        global.SetPauseNativePlacementID("pause-unit");
        Scene.BuildLevelSelect(-300, 300);
        Scene.BuildCrossPromotion();
        // Index 1 picks each promoted app's second name, which the failed-load test checks.
        LanguageManager.selectedLanguage = 1;
    }

    static FacebookNativeAd ScrollTo(FacebookNativeAd card, float x)
    {
        card.transform.position = new Vector3(x, 0, 0);
        Engine.RunFrame(0.1f);
        return card;
    }

    // Whether the ad, the promotion and the placeholder are on.
    static bool[] Shown(FacebookNativeAd card) => Enumerable.Range(0, 3).Select(i => card.transform.GetChild(i).gameObject.activeSelf).ToArray();

    static bool[] Clicks(FacebookNativeAd card) => new Component[] { card.iconImage, card.adChoiceIcon, card.title, card.callToAction }.Select(c => c.GetComponent<Collider2D>().enabled).ToArray();

    int Loads => Regex.Matches(Printed, "AdLoadedHandler").Count;

    [Fact]
    public void ACardThatOverlapsTheSpanLoadsAndShowsTheAd()
    {
        // At x 400 the card's left border sits at 300, exactly the span's right end, and no load
        // is expected; at 350 the border reaches 250, inside the span.
        FacebookNativeAd card = ScrollTo(Scene.BuildCard(dualAd: true), 400);
        Assert.Equal(0, Loads);

        ScrollTo(card, 350);
        Assert.Equal("Test ad of list-unit", card.title.text);
        Assert.Equal("Install", card.callToAction.text);
        Assert.NotNull(card.iconImage.sprite.texture);
        Assert.NotNull(card.adChoiceIcon.sprite);
        Assert.Equal(new[] { true, false, false }, Shown(card));
        Assert.All(Clicks(card), Assert.True);
    }

    [Fact]
    public void APauseCardAsksWithThePausePlacement()
    {
        // The test expects the pause placement's title right after the build, with no frame run.
        FacebookNativeAd card = Scene.BuildCard(dualAd: false, pauseNativeAd: true, loadOnAwake: true);

        Assert.Equal("Test ad of pause-unit", card.title.text);
        Assert.True(card.transform.GetChild(0).gameObject.activeSelf);
    }

    [Fact]
    public void AFailedLoadShowsTheCrossPromotion()
    {
        global.SetNativePlacementID(null);
        FacebookNativeAd card = ScrollTo(Scene.BuildCard(dualAd: true), 0);

        // The promoted app is not fixed, so the test finds it by the card's link.
        CrossPromotionApp app = CrossPromotion.Instance.crossPromotionData.Single(a => a.link == card.zenvirixAdURL);
        Assert.Equal(app.appNameTranslations[1], card.zenvirixAdTitle.text);
        Assert.Same(app.appIcon, card.zenvirixAdIcon.texture);
        Assert.Equal(new[] { false, true, false }, Shown(card));
        Assert.All(Clicks(card), Assert.False);

        card.GoToMarket();
        Assert.Contains("OpenURL: " + app.link, Printed);
    }

    [Fact]
    public void ALoadedAdIsHiddenOutsideTheSpanAndShownAgainWithoutANewRequest()
    {
        FacebookNativeAd card = ScrollTo(Scene.BuildCard(dualAd: true), 0);

        // The card now spans -1100 to -900, wholly left of -300.
        ScrollTo(card, -1000);
        Assert.Equal(new[] { false, false, true }, Shown(card));
        Assert.Null(card.zenvirixAdIcon.texture);
        Assert.Equal(0.7f, card.zenvirixAdIcon.color.r);
        Assert.All(Clicks(card), Assert.False);

        ScrollTo(card, -1000);
        ScrollTo(card, 0);
        Assert.Equal(new[] { true, false, false }, Shown(card));
        Assert.Equal(1, Loads);
    }

    [Fact]
    public void ACardWhoseLoadFailedAsksAgainAfterLeavingTheSpan()
    {
        global.SetNativePlacementID(null);
        // Two frames inside the span give one failure, so a failed card does not ask again while
        // it stays in the span.
        FacebookNativeAd card = ScrollTo(ScrollTo(Scene.BuildCard(dualAd: true), 0), 0);
        Assert.Single(Regex.Matches(Printed, "AdFailedToLoadHandler"));

        ScrollTo(card, 1000);
        global.SetNativePlacementID("list-unit");
        ScrollTo(card, 0);
        Assert.Equal("Test ad of list-unit", card.title.text);
    }

    [Fact]
    public void DisablingResetsTheCardAndRemoveAdsTurnsItOff()
    {
        FacebookNativeAd card = ScrollTo(Scene.BuildCard(dualAd: true), 0);

        // OnDisable is expected to drop the ad, since after switching back on, a frame at 0 makes
        // a second load.
        card.gameObject.SetActive(false);
        Assert.False(card.nativeAdShown);
        Assert.Equal(new[] { false, false, true }, Shown(card));
        card.gameObject.SetActive(true);
        ScrollTo(card, 0);
        Assert.Equal(2, Loads);

        card.gameObject.SetActive(false);
        GlobalVariables.removeAdsBought = true;
        // The engine stub checks activity again before each message, so OnEnable may itself switch
        // the card off, as activeSelf false then shows.
        card.gameObject.SetActive(true);
        Assert.False(card.gameObject.activeSelf);
    }

    [Fact]
    public void LoadAdWithDelayLoadsAfterTheDelayUnlessTheCardIsDisabledFirst()
    {
        FacebookNativeAd card = Scene.BuildCard(dualAd: false, pauseNativeAd: true);
        card.LoadAdWithDelay(1);
        // The wait counts from the coroutine's start: half a second on there is no load, a full
        // second on there is one.
        Engine.RunFrame(0.5f);
        Assert.Equal(0, Loads);
        Engine.RunFrame(0.5f);
        Assert.Equal(1, Loads);

        FacebookNativeAd disabled = Scene.BuildCard(dualAd: false, pauseNativeAd: true);
        disabled.LoadAdWithDelay(1);
        // Disabling drops the coroutine in the engine stub and enabling does not restart it, so
        // the count stays at the first card's one.
        disabled.gameObject.SetActive(false);
        disabled.gameObject.SetActive(true);
        Engine.RunFrame(2);
        Assert.Equal(1, Loads);
    }
}
