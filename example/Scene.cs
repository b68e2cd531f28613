/*
 * Builds by code the level-select objects that the game's behaviours read through public fields:
 * the manager with its two borders, the promoted apps, and the ad card with its assets. The engine
 * stub sends Awake and OnEnable as soon as a behaviour is added to an active object. So BuildCard
 * wires its card while the card is inactive and switches it on last.
 */
using UnityEngine;
using UnityEngine.UI;

// Builds the level-select scene's objects as the scene holds them, so that the engine runs their life cycle.
public static class Scene
{
    public static LevelSelectManager BuildLevelSelect(float left, float right)
    {
        LevelSelectManager manager = new GameObject("LevelSelectManager").AddComponent<LevelSelectManager>();
        manager.nativeAdLeftBorder = Child("NativeAdLeftBorder", manager.gameObject).transform;
        // A world position, but the manager sits at the origin, so the border's x is simply left,
        // -300 in the tests.
        manager.nativeAdLeftBorder.position = new Vector3(left, 0, 0);
        manager.nativeAdRightBorder = Child("NativeAdRightBorder", manager.gameObject).transform;
        manager.nativeAdRightBorder.position = new Vector3(right, 0, 0);
        return manager;
    }

    public static CrossPromotion BuildCrossPromotion()
    {
        CrossPromotion promotion = new GameObject("CrossPromotion").AddComponent<CrossPromotion>();
        promotion.crossPromotionData.Add(new CrossPromotionApp { appNameTranslations = new[] { "Hidden Garden", "Verborgener Garten" }, appIcon = new Texture2D(64, 64), link = "market://details?id=example.hiddengarden" });
        promotion.crossPromotionData.Add(new CrossPromotionApp { appNameTranslations = new[] { "Lost Harbour", "Verlorener Hafen" }, appIcon = new Texture2D(64, 64), link = "market://details?id=example.lostharbour" });
        return promotion;
    }

    // A card 200 wide: children 0, the ad; 1, the cross-promotion; 2, the placeholder; then its two borders.
    public static FacebookNativeAd BuildCard(bool dualAd, bool pauseNativeAd = false, bool loadOnAwake = false)
    {
        GameObject card = new GameObject("NativeAd");
        // Keeps FacebookNativeAd from getting Awake and OnEnable when it is added below, before
        // its fields are set; both come at the final SetActive(true).
        card.SetActive(false);
        card.AddComponent<CanvasRenderer>();
        FacebookNativeAd ad = card.AddComponent<FacebookNativeAd>();
        ad.dualAd = dualAd;
        ad.pauseNativeAd = pauseNativeAd;
        ad.loadOnAwake = loadOnAwake;

        GameObject native = Child("Ad", card);
        native.SetActive(false);
        ad.title = Asset<Text>("Title", native);
        ad.iconImage = Asset<Image>("Icon", native);
        ad.adChoiceIcon = Asset<Image>("AdChoices", native);
        ad.callToAction = Asset<Text>("CallToAction", native);
        // The button sits on the call-to-action Text's own object.
        ad.callToActionButton = ad.callToAction.gameObject;
        ad.callToActionButton.AddComponent<Button>();

        GameObject promotion = Child("Promotion", card);
        promotion.SetActive(false);
        ad.zenvirixAdIcon = Child("Icon", promotion).AddComponent<RawImage>();
        ad.zenvirixAdTitle = Child("Title", promotion).AddComponent<Text>();
        promotion.AddComponent<Button>();

        Child("Placeholder", card);
        ad.leftBorder = Child("LeftBorder", card).transform;
        // The border is local to the card, so both borders move with it: a card at x 350 has them
        // at 250 and 450.
        ad.leftBorder.localPosition = new Vector3(-100, 0, 0);
        ad.rightBorder = Child("RightBorder", card).transform;
        ad.rightBorder.localPosition = new Vector3(100, 0, 0);

        card.SetActive(true);
        return ad;
    }

    static GameObject Child(string name, GameObject parent)
    {
        GameObject child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        return child;
    }

    /// <summary>
    /// Every asset gets a Collider2D, and the tests read its enabled flag as whether the asset
    /// takes clicks.
    /// </summary>
    static T Asset<T>(string name, GameObject parent) where T : Component, new()
    {
        GameObject asset = Child(name, parent);
        asset.AddComponent<Collider2D>();
        return asset.AddComponent<T>();
    }
}
