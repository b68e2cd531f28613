using UnityEngine;

public class LanguageManager : MonoBehaviour
{
    // The index of the player's language.
    public static int selectedLanguage;
}
