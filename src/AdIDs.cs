/*
 * Holds ad, service and store settings as static fields with default values, plus string constants
 * that name each setting. GetAllIDs hands the filling of Admob_ID and AppodealKey to
 * IntegerReadXML.GetAdDetails. IntegerAdsManager calls it in Awake, before it initializes Appodeal
 * with AppodealKey.
 */
using UnityEngine;

public class AdIDs : MonoBehaviour 
{
	public static string Admob_ID;
	public static string AppodealKey;

	/// <summary>
	/// Setting names, one per static field below; for example ADMOB goes with Admob_ID and
	/// AD_DELAY_TIME with AdDelayTime.
	/// </summary>
	public const string ADMOB = "AdmobID";
	public const string APPODEAL = "AppodealKey";
	public const string XML_LINK="XmlUrl";
	public const string BACKUP_XML_LINK="BackUpXmlUrl";
	public const string RESOURCES_XML="LocalXmlFileName";
	public const string XML_ID_PREF="XmlID";
	public const string IS_PORTRAIT="IsPortraitGame";
	public const string NEXT_LEVEL="NextLevel";
	public const string NEXT_LEVEL_LOADTIME="LevelLoadTime";
	public const string AD_DELAY_TIME = "AdDelayTime";
	public const string PLAYGAMESERVICES_ID = "ClientID";
	public const string LEADERBOARD_ID = "LeaderBoardID";
	public const string GAME_URL="MarketLink";
	public const string GAME_NAME="GameName";
	public const string GAME_CAPTION = "GameCaption";
	public const string GAME_ICON_URL="GameIconURL";
	public const string GAME_DESCRIPTION="GameDescription";
	public const string GAME_PACKAGE_NAME="GamePackageName";
	public const string INAPPBILLING_KEY="GoogleIABKey";

	/////////////// xml fields for server link /////////

	public static string XML_Url = "https://config.example/xml/allcomman.xml";
	public static string Backup_XML_Url = "http://backup.example/mg/allcomman.xml";
	public static string Resources_XML_FileName = "allcomman";
	public static int Xml_ID = 2;

	public static bool IsPortraitGame=true;

	public static string NextLevel="Menu";
	public static float NextLevelLoadTime=0.5f;
	/// <summary>
	/// Seconds IntegerAdsManager.ShowAd waits after the last shown ad. With adshowenAt starting at
	/// -90, the check -90+90 &lt; Time.time passes as soon as Time.time is above 0.
	/// </summary>
	public static int AdDelayTime=90;

	public static string ClientID="YOUR_PLAY_GAMES_CLIENT_ID";
	public static string LeaderBoardID="YOUR_LEADERBOARD_ID";

	public static string GameUrl=string.Empty;
	public static string GameName=string.Empty;
	public static string GameCaption=string.Empty;
	public static string IconURL=string.Empty;
	public static string Description=string.Empty;


	public static string GamePackageName="com.example.archery3d";
	public static string GoogleIABKey="YOUR_GOOGLE_IAB_PUBLIC_KEY";

	/// <summary>
	/// Must run before anything reads Admob_ID or AppodealKey, because they have no default here.
	/// </summary>
	public static void GetAllIDs(){

		IntegerReadXML.GetAdDetails();
	}
}
