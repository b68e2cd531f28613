using UnityEngine;

public class LevelSelectManager : MonoBehaviour
{
    // An ad card in the level-select list loads while it overlaps the span between these two borders.
    public Transform nativeAdLeftBorder;
    public Transform nativeAdRightBorder;

    public static LevelSelectManager levelSelectManager;

    void Awake()
    {
        if (levelSelectManager == null)
        {
            levelSelectManager = this;
        }
    }
}
