using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using System.Linq;

public class GlobalVariables : MonoBehaviour
{
	void Awake()
	{
		assetBundleToDownloadIndex = -1;



		Screen.sleepTimeout = SleepTimeout.NeverSleep;


		quitGame = false;
		sceneToLoad = string.Empty;
		alreadyEnteredLevelSelectPhase = false;
		playLoadingDepartAnimation = false;


		selectedLevel = 0;
		selectedWorld = 0;


		lastPlayedWorld = 0;
		lastPlayedLevel = 0;
		lastTwoObjects = string.Empty;


		starValuesLevel1 = new int[5];
		starValuesLevel2 = new int[5];
		starValuesLevel3 = new int[5];
		starValuesLevel4 = new int[5];
		starValuesLevel5 = new int[5];
		fillStarPrices = new int[5];

		coinsInappValues = new int[3];

		hiddenObjectsByDifficulty = new int[3];


		applicationID = Application.identifier;


		possibleStoryLocationsFromXml = new List<string>();


		ParseXMLForStarValues ();


		adMobAppId = string.Empty;


		// RATE KEYS
		if (!PlayerPrefs.HasKey ("AlreadyRated")) {
			PlayerPrefs.SetInt ("AlreadyRated", 0);
			PlayerPrefs.SetInt ("SecondEnter", 0);
			PlayerPrefs.SetInt ("Rate1", 0);
			PlayerPrefs.SetInt ("Rate2", 0);
			PlayerPrefs.SetInt ("Rate3", 0);
			PlayerPrefs.Save ();
		} else {
			if (PlayerPrefs.GetInt ("SecondEnter") != 7) {
				PlayerPrefs.SetInt ("SecondEnter", 7);
				PlayerPrefs.Save ();
			}
		}


		// NOTIFICATION SETTING
		if (!PlayerPrefs.HasKey ("NotificationsOn")) {
			notificationsOn = true;
			PlayerPrefs.SetInt ("NotificationsOn", 1);
			PlayerPrefs.Save ();
		} else {
			if (PlayerPrefs.GetInt ("NotificationsOn") == 1) {
				notificationsOn = true;
			} else {
				notificationsOn = false;
			}
		}


		// LIKE GAME KEY
		if (!PlayerPrefs.HasKey ("AlreadyLiked")) {
			PlayerPrefs.SetInt ("AlreadyLiked", 0);
			PlayerPrefs.Save ();
		}


		// LAST PLAYED FROM STORY LEVEL STAGE
		if (PlayerPrefs.HasKey ("LastPlayedStoryWorld")) {
			lastPlayedStoryWorld = PlayerPrefs.GetInt ("LastPlayedStoryWorld");
		} else {
			lastPlayedStoryWorld = -1;
		}


		// LAST PLAYED FROM STORY LEVEL STAGE
		if (PlayerPrefs.HasKey ("LastPlayedStoryLevel")) {
			lastPlayedStoryLevel = PlayerPrefs.GetInt ("LastPlayedStoryLevel");
		} else {
			lastPlayedStoryLevel = -1;
		}


		isTablet = IsTablet ();
		oneLevelFinished = false;


		if (globalVariables == null)
		{
			globalVariables = this;
		}
		DontDestroyOnLoad(this);


		// TUTORIALS
		if (PlayerPrefs.HasKey ("TutorialCompletedRegular")) {
			tutorialCompletedRegular = true;
		}
		if (PlayerPrefs.HasKey ("TutorialCompletedTimeAttack")) {
			tutorialCompletedTimeAttack = true;
		}
		if (PlayerPrefs.HasKey ("TutorialCompletedPictures")) {
			tutorialCompletedPictures = true;
		}
		if (PlayerPrefs.HasKey ("TutorialCompletedSilhouettes")) {
			tutorialCompletedSilhouettes = true;
		}
		if (PlayerPrefs.HasKey ("TutorialCompletedAnagram")) {
			tutorialCompletedAnagram = true;
		}
		if (PlayerPrefs.HasKey ("TutorialCompletedFlashlight")) {
			tutorialCompletedFlashlight = true;
		}
		if (PlayerPrefs.HasKey ("TutorialCompletedSceneParts")) {
			tutorialCompletedSceneParts = true;
		}
		if (PlayerPrefs.HasKey ("TutorialCompletedFindTheDifference")) {
			tutorialCompletedFindTheDifference = true;
		}
		if (PlayerPrefs.HasKey ("TutorialCompletedMosaicGame")) {
			tutorialCompletedMosaicGame = true;
		}
		if (PlayerPrefs.HasKey ("TutorialCompletedMemoryGame")) {
			tutorialCompletedMemoryGame = true;
		}
		if (PlayerPrefs.HasKey ("FirstStoryCompleted")) {
			firstStoryCompleted = true;
		}


		// INAPP
		if (!PlayerPrefs.HasKey ("RemoveAds")) {
			removeAdsBought = false;
		} else {
			if (PlayerPrefs.GetInt ("RemoveAds") == 17) {
				removeAdsBought = true;

				// Any inapp check
				anyInappBought = true;
				PlayerPrefs.SetString ("AnyInappBought", "jeste");
				PlayerPrefs.Save ();
			}
		}


		if (!PlayerPrefs.HasKey ("AnyInappBought")) {
			anyInappBought = false;
			PlayerPrefs.SetString ("AnyInappBought", "0");
			PlayerPrefs.Save ();
		} else {
			if (PlayerPrefs.GetString ("AnyInappBought") == "jeste") {
				anyInappBought = true;
			} else {
				anyInappBought = false;
			}
		}


		// 31.05.2017
		if (!PlayerPrefs.HasKey ("StoryLocations")) {
			storyLocations = new List<string> ();
			choiceXmlNames = new List<string> ();
			PlayerPrefs.SetString ("StoryLocations", string.Empty);
			PlayerPrefs.SetString ("ChoiceXmls", string.Empty);
			PlayerPrefs.Save ();
		} else {
			if (PlayerPrefs.GetString ("StoryLocations") == string.Empty) {
				storyLocations = new List<string> ();
				choiceXmlNames = new List<string> ();
			} else {
				storyLocations = PlayerPrefs.GetString ("StoryLocations").Split (',').ToList ();
				choiceXmlNames = PlayerPrefs.GetString ("ChoiceXmls").Split (',').ToList ();
			}
		}


		// 09.08.2017
		if (!PlayerPrefs.HasKey ("Conditions")) {
			listOfConditions = new List<string> ();

			// Check if choices have set any conditions (Duncan/Jason now)...
			if (choiceXmlNames.Contains ("scene_0070a.xml")) {
				listOfConditions.Add ("Duncan");
				PlayerPrefs.SetString ("Conditions", "Duncan");
			} else if (choiceXmlNames.Contains ("scene_0070b.xml")) {
				listOfConditions.Add ("Jason");
				PlayerPrefs.SetString ("Conditions", "Jason");
			}


			SaveStoryLocationsAndXmls ();

			if (listOfConditions.Count == 0) {
				PlayerPrefs.SetString ("Conditions", string.Empty);
			}
			PlayerPrefs.Save ();
		} else {
			if (PlayerPrefs.GetString ("Conditions") == string.Empty) {
				listOfConditions = new List<string> ();
			} else {
				listOfConditions = PlayerPrefs.GetString ("Conditions").Split (',').ToList ();
			}
		}


		#if UNITY_ANDROID && !UNITY_EDITOR
		SetPlacementIDFromNative ();
		SetIsAmazonFromNative ();
		SetAdMobAppIDFromNative ();
		#endif
	}


	public void SaveStoryLocationsAndXmls()
	{
		string storyLocationsPref = string.Empty;
		string choicesPref = string.Empty;
		for (int i = 0; i < storyLocations.Count; i++) {
			if (i == 0) {
				storyLocationsPref += storyLocations [i];
				choicesPref += choiceXmlNames [i];
			} else {
				storyLocationsPref = storyLocationsPref + "," + storyLocations [i];
				choicesPref = choicesPref + "," + choiceXmlNames [i];
			}
		}
		PlayerPrefs.SetString ("StoryLocations", storyLocationsPref);
		PlayerPrefs.SetString ("ChoiceXmls", choicesPref);
		PlayerPrefs.Save ();
	}


	public void SaveStoryConditions()
	{
		listOfConditions.AddRange (StoryManager.Instance.listOfNewConditions);
		PlayerPrefs.SetString ("Conditions", string.Join (",", listOfConditions.ToArray ()));
		PlayerPrefs.Save ();
	}


	public void ParseXMLForStarValues()
	{
		TextAsset text = (TextAsset)Resources.Load ("WorldLevelStarsPoints");
		XmlDocument doc = new XmlDocument ();
		doc.LoadXml (text.text);
		XmlNodeList levels = doc.SelectNodes ("levelstarspoints/level");
		foreach (XmlNode level in levels) {
			switch (level.Attributes["ID"].Value)
			{
			case "1":
				starValuesLevel1 [0] = int.Parse (level.Attributes["star1"].Value);
				starValuesLevel1 [1] = int.Parse (level.Attributes["star2"].Value);
				starValuesLevel1 [2] = int.Parse (level.Attributes["star3"].Value);
				starValuesLevel1[3] = int.Parse (level.Attributes["star4"].Value);
				starValuesLevel1[4] = int.Parse (level.Attributes["star5"].Value);
				break;
			case "2":
				starValuesLevel2 [0] = int.Parse (level.Attributes["star1"].Value);
				starValuesLevel2 [1] = int.Parse (level.Attributes["star2"].Value);
				starValuesLevel2 [2] = int.Parse (level.Attributes["star3"].Value);
				starValuesLevel2 [3] = int.Parse (level.Attributes["star4"].Value);
				starValuesLevel2[4] = int.Parse (level.Attributes["star5"].Value);
				break;
			case "3":
				starValuesLevel3 [0] = int.Parse (level.Attributes["star1"].Value);
				starValuesLevel3 [1] = int.Parse (level.Attributes["star2"].Value);
				starValuesLevel3 [2] = int.Parse (level.Attributes["star3"].Value);
				starValuesLevel3 [3] = int.Parse (level.Attributes["star4"].Value);
				starValuesLevel3[4] = int.Parse (level.Attributes["star5"].Value);
				break;
			case "4":
				starValuesLevel4 [0] = int.Parse (level.Attributes["star1"].Value);
				starValuesLevel4 [1] = int.Parse (level.Attributes["star2"].Value);
				starValuesLevel4 [2] = int.Parse (level.Attributes["star3"].Value);
				starValuesLevel4 [3] = int.Parse (level.Attributes["star4"].Value);
				starValuesLevel4[4] = int.Parse (level.Attributes["star5"].Value);
				break;
			case "5":
				starValuesLevel5 [0] = int.Parse (level.Attributes["star1"].Value);
				starValuesLevel5 [1] = int.Parse (level.Attributes["star2"].Value);
				starValuesLevel5 [2] = int.Parse (level.Attributes["star3"].Value);
				starValuesLevel5 [3] = int.Parse (level.Attributes["star4"].Value);
				starValuesLevel5[4] = int.Parse (level.Attributes["star5"].Value);
				break;
			default:
				break;
			}
		}
		basicPointsValue = int.Parse (doc.SelectSingleNode ("levelstarspoints/basicpoints").Attributes ["value"].Value);
		numberOfOfferedObjectsForSearching = int.Parse (doc.SelectSingleNode ("levelstarspoints/objectsofferedininterface").Attributes ["value"].Value);
		hintCountDownTime = float.Parse (doc.SelectSingleNode ("levelstarspoints/hintbuttonanimationtime").Attributes ["value"].Value);
		timeAttackModeTime = float.Parse (doc.SelectSingleNode ("levelstarspoints/timeattacktime").Attributes ["value"].Value);
		hintCost = int.Parse (doc.SelectSingleNode ("levelstarspoints/hintcost").Attributes ["value"].Value);
		maxBonusMultiplier = int.Parse (doc.SelectSingleNode ("levelstarspoints/maxbonusmultiplier").Attributes ["value"].Value);
		bonusTime = int.Parse (doc.SelectSingleNode ("levelstarspoints/bonustimeduration").Attributes ["value"].Value);
		coinsForWatchedVideo = int.Parse (doc.SelectSingleNode ("levelstarspoints/coinsforwatchedvideo").Attributes ["value"].Value);
		coinsForFacebookPageLike = int.Parse (doc.SelectSingleNode ("levelstarspoints/coinsforfacebooklike").Attributes ["value"].Value);
		mainCharacterName = doc.SelectSingleNode ("levelstarspoints/maincharactername").InnerText;
		fillStarPrices [0] = int.Parse (doc.SelectSingleNode ("levelstarspoints/fillstarcoins").Attributes ["star1"].Value);
		fillStarPrices [1] = int.Parse (doc.SelectSingleNode ("levelstarspoints/fillstarcoins").Attributes ["star2"].Value);
		fillStarPrices [2] = int.Parse (doc.SelectSingleNode ("levelstarspoints/fillstarcoins").Attributes ["star3"].Value);
		fillStarPrices [3] = int.Parse (doc.SelectSingleNode ("levelstarspoints/fillstarcoins").Attributes ["star4"].Value);
		fillStarPrices [4] = int.Parse (doc.SelectSingleNode ("levelstarspoints/fillstarcoins").Attributes ["star5"].Value);

		coinsInappValues [0] = int.Parse (doc.SelectSingleNode ("levelstarspoints/inapps").Attributes ["small"].Value);
		coinsInappValues [1] = int.Parse (doc.SelectSingleNode ("levelstarspoints/inapps").Attributes ["medium"].Value);
		coinsInappValues [2] = int.Parse (doc.SelectSingleNode ("levelstarspoints/inapps").Attributes ["large"].Value);
		hasInapps = bool.Parse (doc.SelectSingleNode ("levelstarspoints/inapps").Attributes ["hasInapps"].Value);

		string[] hiddenObjectNumbers = doc.SelectSingleNode ("levelstarspoints/hiddenobjectnumberbydifficulty").Attributes ["value"].Value.Split (',');
		for(int i = 0; i < hiddenObjectsByDifficulty.Length; i++)
		{
			hiddenObjectsByDifficulty [i] = int.Parse (hiddenObjectNumbers [i]);
		}
		if (!PlayerPrefs.HasKey ("Coins")) {
			coins = int.Parse (doc.SelectSingleNode ("levelstarspoints/startcoinsnumber").Attributes ["value"].Value);
			PlayerPrefs.SetInt ("Coins", coins);
			PlayerPrefs.Save ();
		} else {
			coins = PlayerPrefs.GetInt ("Coins");
		}

		levels = doc.SelectNodes ("levelstarspoints/world");
		int tempCounter = 0;
		levelTypes = new List<int>[levels.Count];
		levelFlipes = new List<int>[levels.Count];
		levelLocations = new List<int>[levels.Count];
		levelPoints = new List<int>[levels.Count];
		levelStars = new List<int>[levels.Count];
		levelStarsDifficulty = new List<int>[levels.Count];
		storyLevelXmls = new List<string>[levels.Count];
		worldRequirements = new int[levels.Count];
		int tempStarsCounter=0;
		int unlockWorldIndex = -1;
		string[] starsPointsSplitted;
		foreach (XmlNode level in levels) {
			string[] types = level.Attributes ["types"].Value.Split (',');
			levelTypes [tempCounter] = new List<int> ();
			levelFlipes [tempCounter] = new List<int> ();
			levelLocations [tempCounter] = new List<int> ();
			levelStars [tempCounter] = new List<int> ();
			levelStarsDifficulty [tempCounter] = new List<int> ();
			levelPoints[tempCounter] = new List<int> ();
			storyLevelXmls [tempCounter] = new List<string> ();
			for (int j = 0; j < types.Length; j++) {
				string[] typesAndLocation = types [j].Split ('#');
				levelTypes[tempCounter].Add (int.Parse (typesAndLocation [0]));
				levelFlipes [tempCounter].Add (int.Parse (typesAndLocation [4]));
				if (typesAndLocation [1].Split ('!').Length > 1) {
					levelLocations [tempCounter].Add (0);
					possibleStoryLocationsFromXml.Add (typesAndLocation [1]);
				} else {
					levelLocations [tempCounter].Add (int.Parse (typesAndLocation [1]));
				}
				if (typesAndLocation [0] == "10") {
					storyLevelXmls [tempCounter].Add (typesAndLocation [2]);
				} else {
					storyLevelXmls [tempCounter].Add (string.Empty);
				}
				levelStarsDifficulty [tempCounter].Add (int.Parse (typesAndLocation [3]));
			}

			if (!PlayerPrefs.HasKey ("Difficulties_World" + tempCounter.ToString())) {
				string temp = string.Empty;
				for (int k = 0; k < types.Length; k++) {
					if (k < types.Length - 1) {
						temp += "0,";
					} else {
						temp += "0";
					}
				}
				PlayerPrefs.SetString ("Difficulties_World" + tempCounter.ToString(), temp);
				PlayerPrefs.Save ();
			}

			if (!PlayerPrefs.HasKey ("StarsPoints_World" + tempCounter.ToString()))
			{
				string starsAndPointsString = string.Empty;
				for (int k = 0; k < types.Length; k++) {
					if (tempCounter == 0) {
						if (k < types.Length - 1) {
							if (k == 0) {
								starsAndPointsString += "0,0#";
								levelPoints [tempCounter].Add (0);
								levelStars [tempCounter].Add (0);
							} else {
								starsAndPointsString += "0,-1#";
								levelPoints [tempCounter].Add (0);
								levelStars [tempCounter].Add (-1);
							}
						} else {
							starsAndPointsString += "0,-1";
							levelPoints [tempCounter].Add (0);
							levelStars [tempCounter].Add (-1);
						}
					} else {
						if (k < types.Length - 1) {
							starsAndPointsString += "0,-1#";
							levelPoints [tempCounter].Add (0);
							levelStars [tempCounter].Add (-1);
						} else {
							starsAndPointsString += "0,-1";
							levelPoints [tempCounter].Add (0);
							levelStars [tempCounter].Add (-1);
						}
					}
				}
				PlayerPrefs.SetString ("StarsPoints_World" + tempCounter.ToString(), starsAndPointsString);
				PlayerPrefs.Save ();
			} else {
				starsPointsSplitted = PlayerPrefs.GetString ("StarsPoints_World" + tempCounter.ToString ()).Split ('#');
				for (int k = 0; k < starsPointsSplitted.Length; k++) {
					string[] zvjezdice = starsPointsSplitted [k].Split (',');
					levelPoints [tempCounter].Add (int.Parse (zvjezdice [0]));
					levelStars [tempCounter].Add (int.Parse (zvjezdice [1]));
					if (int.Parse (zvjezdice [1]) > 0 && levelTypes [tempCounter] [k] != 10) {
						tempStarsCounter += int.Parse (zvjezdice [1]);
					}
				}
				if (levelTypes [tempCounter].Count > levelPoints [tempCounter].Count) {
					string tempStars = PlayerPrefs.GetString("StarsPoints_World" + tempCounter.ToString ());
					string tempDifficulty = PlayerPrefs.GetString ("Difficulties_World" + tempCounter.ToString ());
					for (int k = 0; k < levelTypes [tempCounter].Count - starsPointsSplitted.Length; k++) {
						levelPoints [tempCounter].Add (0);
						if (levelStars [tempCounter] [levelStars [tempCounter].Count - 1] >= 3) 
						{
							tempStars += "#0,0";
							levelStars [tempCounter].Add (0);
						} else 
						{
							tempStars += "#0,-1";
							levelStars [tempCounter].Add (-1);
						}
						tempDifficulty += ",0";
					}
					PlayerPrefs.SetString ("StarsPoints_World" + tempCounter.ToString (), tempStars);
					PlayerPrefs.SetString ("Difficulties_World" + tempCounter.ToString (), tempDifficulty);
					PlayerPrefs.Save ();
				}
			}
			worldRequirements [tempCounter] = int.Parse (level.Attributes ["starsrequirement"].Value);
			tempCounter++;
		}



		for(int j = 1; j < levelStars.Length; j++)
		{
			if (levelStars [j] [0] == -1) 
			{
				unlockWorldIndex = j;
				break;
			}
		}
		if (unlockWorldIndex != -1 && tempStarsCounter >= worldRequirements [unlockWorldIndex]) {
			levelStars [unlockWorldIndex] [0] = 0;
			worldLevelUnlock = unlockWorldIndex.ToString () + "_1#0_1";
			playWorldUnlockedOnStart = true;
			SaveLevelPointsAndStarsToPrefs ();
		} else {
			worldLevelUnlock = string.Empty;
			playWorldUnlockedOnStart = false;
		}



		totalPlayerStars = 0;
		for (int i = 0; i < levelStars.Length; i++) {
			for (int j = 0; j < levelStars [i].Count; j++) {
				if (levelStars [i] [j] > 0 && levelTypes [i] [j] != 10) {
					totalPlayerStars += levelStars [i] [j];
				}
			}
		}



		#if UNITY_ANDROID && !UNITY_EDITOR
		SetApkVersionCodeNative ();
		#endif
	}


	public void SaveLevelPointsAndStarsToPrefs()
	{
		for (int i = 0; i < levelPoints.Length; i++) {
			string temp = string.Empty;
			for (int j = 0; j < levelPoints[i].Count; j++) {
				if (j < levelPoints [i].Count - 1) {
					temp += levelPoints [i] [j].ToString () + "," + levelStars [i] [j] + "#";
				} else {
					temp += levelPoints [i] [j].ToString () + "," + levelStars [i] [j];
				}
			}
			PlayerPrefs.SetString ("StarsPoints_World" + i.ToString (), temp);
			PlayerPrefs.Save ();
		}
	}


	public void FlurryEvent (string eventName, string key, string parameter)
	{
		#if UNITY_ANDROID
		try
		{
			using (AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject activity = unity.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					activity.Call("FlurryEvent", eventName + "#" + key + "#" + parameter);
				}
			}
		}
		catch
		{
		}
		#endif
	}


	public void InappBoughtFlurryEvent (string inappID)
	{
		#if UNITY_ANDROID
		try
		{
			using (AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject activity = unity.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					activity.Call("FlurryInappBoughtEvent", inappID);
				}
			}
		}
		catch
		{
		}
		#endif
	}


	public void FlurryEvent (string eventName)
	{
		#if UNITY_ANDROID
		try
		{
			using (AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject activity = unity.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					activity.Call("FlurryEventEmpty", eventName);
				}
			}
		}
		catch
		{
		}
		#endif
	}


	public void LevelUnlockedFlurryEvent (string eventName, string world, string level)
	{
		#if UNITY_ANDROID
		try
		{
			using (AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject activity = unity.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					activity.Call("LevelUnlockedFlurryEvent", eventName + "#World," + world + "#Level," + level);
				}
			}
		}
		catch
		{
		}
		#endif
	}


	public void SetNativePlacementID (string id)
	{
		nativeAdPlacementID = id;
	}


	public void SetPauseNativePlacementID (string id)
	{
		pauseNativeAdPlacementID = id;
	}


	public void SetPlacementIDFromNative ()
	{
		try
		{
			using (AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject activity = unity.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					activity.Call ("SetFacebookPlacementInUnity");
				}
			}
		}
		catch
		{
		}
	}


	public void SetAdMobAppIDFromNative ()
	{
		try
		{
			using (AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject activity = unity.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					activity.Call ("SetAdMobAppId");
				}
			}
		}
		catch
		{
		}
	}


	public static bool IsTablet()
	{
		return false;
	}


	public void SetIsAmazonFromNative ()
	{
		try
		{
			using (AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject activity = unity.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					activity.Call ("CheckAndroidStore");
				}
			}
		}
		catch
		{
		}
	}


	public void SetAndroidStore (string isStoreAmazon)
	{
		switch (isStoreAmazon) {
		case "true":
			isAmazon = true;
			break;
		case "false":
			isAmazon = false;
			break;
		default:
			isAmazon = false;
			break;
		}
	}


	public void SetApkVersionCodeNative ()
	{
		try
		{
			using (AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject activity = unity.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					activity.Call ("SetApkVersionCodeNative");
				}
			}
		}
		catch
		{
			gameVersionCode = 12000;
		}
	}


	public void SetVersionCode (string code)
	{
		if (code.Length > 4) {
			gameVersionCode = int.Parse (code.Substring (code.Length - 2, 2));
		} else {
			gameVersionCode = int.Parse (code) % 1000;
		}
	}


	public void DisableLog (string msg)
	{
		Debug.logger.logEnabled = false;
	}


	public void SetAdMobAppId (string appId)
	{
		adMobAppId = appId;
		GoogleMobileAds.Api.MobileAds.Initialize (adMobAppId);
	}


	#region VARIABLES
	public static string nativeAdPlacementID = null;
	public static string pauseNativeAdPlacementID = null;

	public static int selectedWorld;
	public static int selectedLevel;

	public static int lastPlayedWorld;
	public static int lastPlayedLevel;
	public static int lastPlayedStoryWorld;
	public static int lastPlayedStoryLevel;

	public static bool quitGame;

	public static string applicationID;

	public static int gameMode;
	public static int hiddenObjectsNumber;
	public static int numberOfOfferedObjectsForSearching;
	public static float hintCountDownTime;
	public static float timeAttackModeTime;
	public static string lastTwoObjects;
	public static int basicPointsValue;
	public static int hintCost;
	public static int coins;
	public static int maxBonusMultiplier;
	public static int bonusTime;
	public static int coinsForWatchedVideo;
	public static int coinsForFacebookPageLike;

	public static int[] starValuesLevel1;
	public static int[] starValuesLevel2;
	public static int[] starValuesLevel3;
	public static int[] starValuesLevel4;
	public static int[] starValuesLevel5;
	public static int[] fillStarPrices;

	public static int[] coinsInappValues;
	public static bool hasInapps;

	public static int[] hiddenObjectsByDifficulty;

	public static List<int>[] levelTypes;
	public static List<int>[] levelFlipes;
	public static List<int>[] levelLocations;
	public static List<int>[] levelPoints;
	public static List<int>[] levelStars;
	public static List<int>[] levelStarsDifficulty;
	public static List<string>[] storyLevelXmls;

	public static int[] worldRequirements;
	public static string worldLevelUnlock;

	// MENU
	public static bool alreadyEnteredLevelSelectPhase;
	public static bool playLoadingDepartAnimation;
	public static string sceneToLoad;

	// SETTINGS
	public static int totalPlayerStars;
	public static bool oneLevelFinished;
	public static bool notificationsOn;

	// TUTORIAL
	public static bool tutorialCompletedRegular;
	public static bool tutorialCompletedTimeAttack;
	public static bool tutorialCompletedPictures;
	public static bool tutorialCompletedSilhouettes;
	public static bool tutorialCompletedAnagram;
	public static bool tutorialCompletedFlashlight;
	public static bool tutorialCompletedSceneParts;
	public static bool tutorialCompletedFindTheDifference;
	public static bool tutorialCompletedMosaicGame;
	public static bool tutorialCompletedMemoryGame;
	public static bool firstStoryCompleted;

	// TABLET
	public static bool isTablet;

	// AMAZON
	public static bool isAmazon;

	// ANDROID VERSION CODE VIA XML
	public static int gameVersionFromXML;

	// APK VERSION CODE
	public static int gameVersionCode;

	// INAPPS
	public static bool removeAdsBought;
	public static bool coinsPack2PlusRABought;
	public static bool coinsPack3PlusRABought;

	public static bool playWorldUnlockedOnStart;

	// 22/09/2016
	public static bool anyInappBought;

	// 30/05/2017
	public static int locationIndex;
	public static List<string> storyLocations;
	public static List<string> choiceXmlNames;

	// 01/06/2017
	public static List<string> possibleStoryLocationsFromXml;

	// 09/08/2017
	public static List<string> listOfConditions;

	// ASSETBUNDLE DOWNLOAD CHECK
	public static int assetBundleToDownloadIndex;

	// ADMOB APP ID
	public static string adMobAppId;

	// 25/10/2017
	public static string mainCharacterName;

	public static GlobalVariables globalVariables;
	#endregion VARIABLES
}
