/*
 * Shows a Google Mobile Ads native ad inside a UI panel, or falls back to a randomly picked cross
 * promotion entry or a placeholder. ShowNativeAd, HideNativeAd and HideBothAds switch between the
 * panel's first three children: child 0 is the native ad, child 1 is the cross promotion view
 * (only when dualAd is set) and child 2 is the placeholder. Each switch also turns the ad
 * elements' 2D colliders on or off. Unless pauseNativeAd is set, Update checks each frame whether
 * the panel's borders overlap a window held by LevelSelectManager, and then loads, re-shows or
 * hides the ad. Load results arrive through AdLoader events, which fill the texts and images and
 * register them with the ad.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

using GoogleMobileAds.Api;

[RequireComponent(typeof(CanvasRenderer))]
[RequireComponent(typeof(RectTransform))]
public class FacebookNativeAd : MonoBehaviour
{
    #region Private Members

    /// <summary>
    /// A new loader replaces this one on each LoadAd call.
    /// </summary>
    AdLoader adLoader;
    /// <summary>
    /// The last ad passed to HandleNativeAdLoaded; its textures and texts fill the fields below.
    /// </summary>
    UnifiedNativeAd nativeAd;

    #endregion

    [Header("Text:")]
    public Text title;

    [Header("Images:")]
    public Image coverImage;
    public Image iconImage;
    
    [Header("Buttons:")]
    public Text callToAction;
    public GameObject callToActionButton;
    
    public RawImage zenvirixAdIcon;
    public Text zenvirixAdTitle;
    
    /// <summary>
    /// Link of the cross promotion entry last chosen by SetDefaultAdParameters; GoToMarket opens
    /// it.
    /// </summary>
    public string zenvirixAdURL;
    
    /// <summary>
    /// When true, child 1 holds the cross promotion view and is switched along with the others;
    /// when false, child 1 is never touched.
    /// </summary>
    public bool dualAd;
    
    public bool isVisible;

    public bool loadOnAwake;

    /// <summary>
    /// Set when Update starts a load or when an ad arrives. Update clears it when the panel leaves
    /// the window without an ad shown, so a new request is made on the next entry.
    /// </summary>
    public bool nativeAdLoadedOnce;

    public Image adChoiceIcon;
    private string adChoiceLink;

    public Button adChoicesText;

    /// <summary>
    /// Makes Update do nothing and makes LoadAd use the pause placement ID instead.
    /// </summary>
    public bool pauseNativeAd;

    /// <summary>
    /// The world x positions of these two markers give the panel's horizontal span for the overlap
    /// test in Update.
    /// </summary>
    public Transform leftBorder;
    public Transform rightBorder;

    /// <summary>
    /// True once an ad has loaded, so Update can show it again without a new request when the panel
    /// scrolls back into the window.
    /// </summary>
    public bool nativeAdShown;

    private bool canLoadAd;

    private void Awake()
    {
        nativeAdShown = false;
        nativeAdLoadedOnce = false;

        // Nothing is clickable until an ad has loaded and ShowNativeAd enables the colliders.
        DisableAllClicks();

        if(loadOnAwake)
        {
            LoadAd();
        }
    }

    private void Update()
    {

        if(!pauseNativeAd)
        {
            // First entry: no load has started and the ad view is hidden. The nested tests check
            // whether the span from leftBorder.x to rightBorder.x overlaps the window. For
            // example, span 2..4 against window 0..3 passes, since 4 > 0 and 2 < 3.
            if(!nativeAdLoadedOnce && !transform.GetChild(0).gameObject.activeInHierarchy)
            {
                if(rightBorder.position.x > LevelSelectManager.levelSelectManager.nativeAdLeftBorder.position.x)
                {
                    if(leftBorder.position.x < LevelSelectManager.levelSelectManager.nativeAdRightBorder.position.x)
                    {
                        // Set before LoadAd so later frames send no second request while this one
                        // is pending.
                        nativeAdLoadedOnce = true;
                        LoadAd();
                    }
                }
            }
            else
            {
                // An ad is loaded but HideBothAds hid its view, so the view is shown again without
                // a new request.
                if(nativeAdShown && !transform.GetChild(0).gameObject.activeInHierarchy)
                {
                    if(rightBorder.position.x > LevelSelectManager.levelSelectManager.nativeAdLeftBorder.position.x)
                    {
                        if(leftBorder.position.x < LevelSelectManager.levelSelectManager.nativeAdRightBorder.position.x)
                        {
                            ShowNativeAd();
                        }
                    }
                }
                else
                {
                    // The span lies fully outside the window. For example, span 5..7 against
                    // window 0..3 passes this test because 5 > 3.
                    if(rightBorder.position.x < LevelSelectManager.levelSelectManager.nativeAdLeftBorder.position.x || leftBorder.position.x > LevelSelectManager.levelSelectManager.nativeAdRightBorder.position.x )
                    {
                        if(!nativeAdShown)
                        {
                            // No ad arrived for the earlier request, so a fresh load is allowed
                            // the next time the panel enters the window.
                            nativeAdLoadedOnce = false;
                        }
                        
                        HideBothAds();
                    }
                }
            }
        }
    }

    public void SetDefaultAdParameters()
    {
        int promotionIndex = 0;

        if(CrossPromotion.Instance != null)
        {
            // Random.Range with ints excludes the upper bound, so the index runs from 0 to Count -
            // 1.
            promotionIndex = UnityEngine.Random.Range(0, CrossPromotion.Instance.crossPromotionData.Count);

            zenvirixAdTitle.text = CrossPromotion.Instance.crossPromotionData[promotionIndex].appNameTranslations[LanguageManager.selectedLanguage];
            zenvirixAdIcon.texture = CrossPromotion.Instance.crossPromotionData[promotionIndex].appIcon;
            // Resets the icon to full white, undoing the grey tint set by HideBothAds.
            zenvirixAdIcon.color = new Color(1, 1, 1, 1);
            zenvirixAdURL = CrossPromotion.Instance.crossPromotionData[promotionIndex].link;
        }
    }

    public void LoadAd()
    {
        if (!pauseNativeAd)
        {
            // Each call builds a new loader, and the handlers are attached before the request is
            // sent.
            adLoader = new AdLoader.Builder(GlobalVariables.nativeAdPlacementID).ForUnifiedNativeAd().Build();
        }
        else
        {
            adLoader = new AdLoader.Builder(GlobalVariables.pauseNativeAdPlacementID).ForUnifiedNativeAd().Build();
        }

        adLoader.OnUnifiedNativeAdLoaded += this.HandleNativeAdLoaded;
        adLoader.OnAdFailedToLoad += this.HandleNativeAdFailedToLoad;

        adLoader.LoadAd(new AdRequest.Builder().Build());
    }

    private void HandleNativeAdLoaded(object sender, UnifiedNativeAdEventArgs args)
    {
        nativeAd = args.nativeAd;

        Texture2D iconTexture = nativeAd.GetIconTexture();
        if (iconTexture != null)
        {
            // Pivot at the centre, 100 pixels per unit.
            iconImage.sprite = Sprite.Create(iconTexture, new Rect(0, 0, iconTexture.width, iconTexture.height), new Vector2(0.5f, 0.5f), 100);
        }

        title.text = nativeAd.GetHeadlineText();
        callToAction.text = nativeAd.GetCallToActionText();

        Texture2D adChoicesTexture = nativeAd.GetAdChoicesLogoTexture();
        if (adChoicesTexture != null)
        {
            adChoiceIcon.sprite = Sprite.Create(adChoicesTexture, new Rect(0, 0, adChoicesTexture.width, adChoicesTexture.height), new Vector2(0.5f, 0.5f));
        }

        nativeAdLoadedOnce = true;

        var clickable = true;
        // Registering these objects ties them to this ad; each call reports success through its
        // bool result.
        if (!nativeAd.RegisterIconImageGameObject(iconImage.gameObject))
        {
            clickable = false;
        }

        if (!nativeAd.RegisterAdChoicesLogoGameObject(adChoiceIcon.gameObject))
        {
            clickable = false;
        }

        if (!nativeAd.RegisterHeadlineTextGameObject(title.gameObject))
        {
            clickable = false;
        }

        if (!nativeAd.RegisterCallToActionGameObject(callToActionButton))
        {
            clickable = false;
        }

        // Marks the ad as loaded, so Update can show it again after HideBothAds.
        nativeAdShown = true;
        ShowNativeAd();

        Debug.Log("AdLoadedHandler");
    }

    private void HandleNativeAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        // With dualAd set, this falls back to the cross promotion view; otherwise all three
        // children are left hidden.
        HideNativeAd();

        Debug.Log("AdFailedToLoadHandler");
    }
    
    //Hide and show existing cross promotion ads
    public void ShowNativeAd()
    {
        // Only one view is visible at a time, so children 1 and 2 are hidden while the native ad
        // shows.
        transform.GetChild(0).gameObject.SetActive(true);

        if(dualAd)
        {
            transform.GetChild(1).gameObject.SetActive(false);
        }

        transform.GetChild(2).gameObject.SetActive(false);

        EnableAllClicks();
    }

    public void HideNativeAd()
    {
        if(dualAd)
        {
            // A new cross promotion entry is picked each time this view is shown.
            SetDefaultAdParameters();
            transform.GetChild(1).gameObject.SetActive(true);
        }

        transform.GetChild(0).gameObject.SetActive(false);
        
        transform.GetChild(2).gameObject.SetActive(false);

        DisableAllClicks();
    }

    //In between adds, show no one
    public void HideBothAds()
    {
        if(dualAd)
        {
            // Clears the cross promotion icon and tints it grey, so it looks empty until
            // SetDefaultAdParameters fills it again.
            zenvirixAdIcon.texture = null;
            zenvirixAdIcon.color = new Color(0.7f, 0.7f, 0.7f, 1);
            transform.GetChild(1).gameObject.SetActive(false);
        }

        transform.GetChild(0).gameObject.SetActive(false);
        
        transform.GetChild(2).gameObject.SetActive(true);

        DisableAllClicks();
    }
    
    public void LoadAdWithDelay(float delay)
    {
        // Unity stops the coroutine if this object is deactivated before the delay ends, and no
        // load happens then.
        StartCoroutine(LoadAdWithDelayCoroutine(delay));
    }

    /// <summary>
    /// Loads the AD after a certain amount of time.
    /// </summary>
    /// <returns>The AD with delay coroutine.</returns>
    private IEnumerator LoadAdWithDelayCoroutine(float delay)
    {
        yield return new WaitForSeconds(delay);
        LoadAd();
    }

    public void GoToMarket()
    {
        // Opens the link of whichever cross promotion entry was picked last.
        Application.OpenURL(zenvirixAdURL);
    }

    private void OnDisable()
    {
        // Resets all flags so that, after re-enabling, Update treats the panel as never loaded and
        // requests a fresh ad.
        nativeAdShown = false;
        isVisible = false;
        nativeAdLoadedOnce = false;

        HideBothAds();
    }
    
    private void OnEnable()
    {
        SetDefaultAdParameters();

        if(GlobalVariables.removeAdsBought)
        {
            // Deactivating the object here also runs OnDisable.
            RemoveAdCompletly();
        }
    }

    /// <summary>
    /// Hides each child view and then the panel itself. When removeAdsBought is set, OnEnable calls
    /// this every time the panel is enabled.
    /// </summary>
    public void RemoveAdCompletly()
    {
        //disable all the ad buttons/text/icons
        transform.GetChild(0).gameObject.SetActive(false);
        transform.GetChild(2).gameObject.SetActive(false);

        if(dualAd)
        {
            transform.GetChild(1).gameObject.SetActive(false);
        }
        
        //disable the whole object as we don't need it anymore
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Skips any element whose reference or Collider2D is missing, so panels without colliders
    /// still work.
    /// </summary>
    public void DisableAllClicks()
    {
        //Disable all clicks in the current Facebook object
        if((iconImage != null) && (iconImage.GetComponent<Collider2D>() != null))
        { 
            iconImage.GetComponent<Collider2D>().enabled = false;
        }

        if((adChoiceIcon != null) && (adChoiceIcon.GetComponent<Collider2D>() != null))
        { 
            adChoiceIcon.GetComponent<Collider2D>().enabled = false;
        }

        if((title != null) && (title.GetComponent<Collider2D>() != null))
        { 
            title.GetComponent<Collider2D>().enabled = false;
        }

        if((callToActionButton != null) && (callToActionButton.GetComponent<Collider2D>() != null))
        { 
            callToActionButton.GetComponent<Collider2D>().enabled = false;
        }
    }

    /// <summary>
    /// Mirror of DisableAllClicks. ShowNativeAd calls it, and the hide methods turn the colliders
    /// off again, so the elements take clicks only while the native ad view is shown.
    /// </summary>
    public void EnableAllClicks()
    {
        //Enable all clicks in the current Facebook object
        if((iconImage != null) && (iconImage.GetComponent<Collider2D>() != null))
        { 
            iconImage.GetComponent<Collider2D>().enabled = true;
        }

        if((adChoiceIcon != null) && (adChoiceIcon.GetComponent<Collider2D>() != null))
        { 
            adChoiceIcon.GetComponent<Collider2D>().enabled = true;
        }

        if((title != null) && (title.GetComponent<Collider2D>() != null))
        { 
            title.GetComponent<Collider2D>().enabled = true;
        }

        if((callToActionButton != null) && (callToActionButton.GetComponent<Collider2D>() != null))
        { 
            callToActionButton.GetComponent<Collider2D>().enabled = true;
        }
    }
}
