/*
 * The base of IntegerAdsManager. GetAdDetails fills AdIDs from the local config in Resources.
 * LoadXMLData fetches the config from AdIDs.XML_Url, or AdIDs.Backup_XML_Url when that fails, or
 * else takes the local one; it fills AdIDs again, the state lists and delays below, and the three
 * popup ads, whose icon textures it then fetches. A config holds entries with an id; the one whose
 * id is AdIDs.Xml_ID is read. The helpers call the device, which answers by messages to the object
 * named GameObjName.
 */
using UnityEngine;
using System.Collections;
using System.Globalization;
using System.Xml;

public class IntegerReadXML : MonoBehaviour
{
	public string GameObjName = string.Empty;

	// GameState numbers, as text such as "0,2", that each ad is shown for.
	public string AdmobXmlData = string.Empty;
	public string AppodealData = string.Empty;
	public string CurrentIDPopupInfo = string.Empty;
	public string CurrentIDLeftPopupInfo = string.Empty;
	public string CurrentIDRightPopupInfo = string.Empty;

	// Seconds between the call and the AdMob ad on level complete and level fail.
	public float levelCompAddDelay;
	public float levelFailAddDelay;

	public bool IsMenuAdOn = true;
	public bool CanShowAd = true;

	public string MoreGamesPackageName = string.Empty;
	public string PromoCode = string.Empty;

	// Null until LoadXMLData has read the config.
	public AdDetails MenuPopup;
	public AdDetails LevelCompletePopup;
	public AdDetails LevelFailPopup;

	public static void GetAdDetails()
	{
		FillSettings(FindEntry(LocalXml()));
	}

	public IEnumerator LoadXMLData()
	{
		string source = AdIDs.XML_Url;
		WWW www = new WWW(source);
		yield return www;
		if (!string.IsNullOrEmpty(www.error)) {
			source = AdIDs.Backup_XML_Url;
			www = new WWW(source);
			yield return www;
		}
		string xml;
		if (string.IsNullOrEmpty(www.error)) {
			xml = www.text;
		} else {
			source = AdIDs.Resources_XML_FileName;
			xml = LocalXml();
		}
		Debug.Log("Config read from " + source);

		XmlNode entry = FindEntry(xml);
		FillSettings(entry);
		AdmobXmlData = entry["AdmobStates"].InnerText;
		AppodealData = entry["AppodealStates"].InnerText;
		CurrentIDPopupInfo = entry["PopupStates"].InnerText;
		CurrentIDLeftPopupInfo = entry["LeftPopupStates"].InnerText;
		CurrentIDRightPopupInfo = entry["RightPopupStates"].InnerText;
		levelCompAddDelay = Number(entry, "LevelCompleteAdDelay");
		levelFailAddDelay = Number(entry, "LevelFailAdDelay");
		PromoCode = entry["PromoCode"].InnerText;
		MoreGamesPackageName = entry["MoreGamesPackageName"].InnerText;
		MenuPopup = ReadPopup(entry["MenuPopup"]);
		LevelCompletePopup = ReadPopup(entry["LevelCompletePopup"]);
		LevelFailPopup = ReadPopup(entry["LevelFailPopup"]);

		yield return StartCoroutine(LoadIcons(entry["MenuPopup"], MenuPopup));
		yield return StartCoroutine(LoadIcons(entry["LevelCompletePopup"], LevelCompletePopup));
		yield return StartCoroutine(LoadIcons(entry["LevelFailPopup"], LevelFailPopup));
	}

	static string LocalXml()
	{
		return (Resources.Load(AdIDs.Resources_XML_FileName) as TextAsset).text;
	}

	static XmlNode FindEntry(string xml)
	{
		XmlDocument doc = new XmlDocument();
		doc.LoadXml(xml);
		return doc.SelectSingleNode("/Configs/Config[@id='" + AdIDs.Xml_ID + "']");
	}

	static float Number(XmlNode entry, string name)
	{
		return float.Parse(entry[name].InnerText, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Fills each AdIDs field from the setting its constant names.
	/// </summary>
	static void FillSettings(XmlNode entry)
	{
		AdIDs.Admob_ID = entry[AdIDs.ADMOB].InnerText;
		AdIDs.AppodealKey = entry[AdIDs.APPODEAL].InnerText;
		AdIDs.XML_Url = entry[AdIDs.XML_LINK].InnerText;
		AdIDs.Backup_XML_Url = entry[AdIDs.BACKUP_XML_LINK].InnerText;
		AdIDs.Resources_XML_FileName = entry[AdIDs.RESOURCES_XML].InnerText;
		AdIDs.Xml_ID = int.Parse(entry[AdIDs.XML_ID_PREF].InnerText);
		AdIDs.IsPortraitGame = bool.Parse(entry[AdIDs.IS_PORTRAIT].InnerText);
		AdIDs.NextLevel = entry[AdIDs.NEXT_LEVEL].InnerText;
		AdIDs.NextLevelLoadTime = Number(entry, AdIDs.NEXT_LEVEL_LOADTIME);
		AdIDs.AdDelayTime = int.Parse(entry[AdIDs.AD_DELAY_TIME].InnerText);
		AdIDs.ClientID = entry[AdIDs.PLAYGAMESERVICES_ID].InnerText;
		AdIDs.LeaderBoardID = entry[AdIDs.LEADERBOARD_ID].InnerText;
		AdIDs.GameUrl = entry[AdIDs.GAME_URL].InnerText;
		AdIDs.GameName = entry[AdIDs.GAME_NAME].InnerText;
		AdIDs.GameCaption = entry[AdIDs.GAME_CAPTION].InnerText;
		AdIDs.IconURL = entry[AdIDs.GAME_ICON_URL].InnerText;
		AdIDs.Description = entry[AdIDs.GAME_DESCRIPTION].InnerText;
		AdIDs.GamePackageName = entry[AdIDs.GAME_PACKAGE_NAME].InnerText;
		AdIDs.GoogleIABKey = entry[AdIDs.INAPPBILLING_KEY].InnerText;
	}

	static AdDetails ReadPopup(XmlNode popup)
	{
		AdDetails details = new AdDetails();
		details.LeftIconURL = popup["LeftIconURL"].InnerText;
		details.RightIconURL = popup["RightIconURL"].InnerText;
		return details;
	}

	IEnumerator LoadIcons(XmlNode popup, AdDetails details)
	{
		WWW left = new WWW(popup["LeftIconImage"].InnerText);
		yield return left;
		if (string.IsNullOrEmpty(left.error))
			details.LeftIconTexture = left.texture;
		WWW right = new WWW(popup["RightIconImage"].InnerText);
		yield return right;
		if (string.IsNullOrEmpty(right.error))
			details.RightIconTexture = right.texture;
	}

	public bool IsInternetAvailable()
	{
		return Application.internetReachability != NetworkReachability.NotReachable;
	}

	public void ShowGplus()
	{
		CallDevice("showGplus");
	}

	public void HideGplus()
	{
		CallDevice("hideGplus");
	}

	/// <summary>
	/// The device answers with the message RateCallBack to the object named GameObjName.
	/// </summary>
	public void ShowRatePopup()
	{
		CallDevice("showRatePopup", GameObjName, "RateCallBack");
	}

	public void ShowToast(string message)
	{
		CallDevice("showToast", message);
	}

	public void Share()
	{
		CallDevice("share", AdIDs.GameName, AdIDs.GameUrl);
	}

	static void CallDevice(string method, params object[] args)
	{
		AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		player.GetStatic<AndroidJavaObject>("currentActivity").Call(method, args);
	}
}
