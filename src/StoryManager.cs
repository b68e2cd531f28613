using System.Collections.Generic;
using UnityEngine;

public class StoryManager : MonoBehaviour
{
    // Conditions set by the story's choices since they were last saved.
    public List<string> listOfNewConditions = new List<string>();

    public static StoryManager Instance;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }
}
