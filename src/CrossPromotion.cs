using System.Collections.Generic;
using UnityEngine;

public class CrossPromotion : MonoBehaviour
{
    // The other apps that an ad card promotes when no ad comes.
    public List<CrossPromotionApp> crossPromotionData = new List<CrossPromotionApp>();

    public static CrossPromotion Instance;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }
}

[System.Serializable]
public class CrossPromotionApp
{
    // The app's name in each language, indexed by LanguageManager.selectedLanguage.
    public string[] appNameTranslations;
    public Texture2D appIcon;
    public string link;
}
