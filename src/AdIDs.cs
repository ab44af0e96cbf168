/*
 * Holds static defaults for a remote config XML (a primary and a backup address, a local file name
 * and an id), scene flow and timing values, game and store details, and ad keys, next to constant
 * strings that name each setting. All fields are static, so every caller and instance shares one
 * copy. GetAllIDs hands off to IGamesReadXML.GetAdDetails.
 */
using UnityEngine;

public class AdIDs : MonoBehaviour {

    //-----------------xml--------------------
    public static string XML_Url = "https://config.example/ads/allcomman.xml";
    public static string Backup_XML_Url = "http://backup.example/mg/allcomman.xml";
    public static string Resources_XML_FileName = "allcomman";
    public static int Xml_ID = 2;
    public static bool IsPortraitGame = true;
    public static string NextLevel = "Menu";
    public static float NextLevelLoadTime = 0.5f;
    public static float AdDelayTime = 90;
    //---------------global sdk----------------
    public static string ClientID = "YOUR_PLAY_GAMES_CLIENT_ID";
    public static string LeaderBoardID = "YOUR_LEADERBOARD_ID";
    public static string GameUrl = string.Empty;
    public static string GameName = string.Empty;
    public static string GameCaption = string.Empty;
    public static string IconURL = string.Empty;
    public static string Description = string.Empty;
    public static string GamePackageName = "com.example.archery3d";
    public static string GoogleIABKey = "YOUR_GOOGLE_IAB_PUBLIC_KEY";

    //-------------ads sdk---------------------
    public const string ADMOB = "AdmobID";
    public const string APPODEAL = "AppodealKey";
    /// <summary>
    /// These have no initializer, so both stay null until something assigns them.
    /// </summary>
    public static string Admob_ID;
    public static string AppodealKey;

    //------------default xml-----------------------
    public const string XML_LINK = "XmlUrl";
    public const string BACKUP_XML_LINK = "BackUpXmlUrl";
    public const string RESOURCES_XML = "LocalXmlFileName";
    public const string XML_ID_PREF = "XmlID";

    public const string IS_PORTRAIT = "IsPortraitGame";
    public const string NEXT_LEVEL = "NextLevel";
    public const string NEXT_LEVEL_LOADTIME = "LevelLoadTime";
    public const string AD_DELAY_TIME = "AdDelayTime";


    public const string PLAYGAMESERVICES_ID = "ClientID";
    public const string LEADERBOARD_ID = "LeaderBoardID";

    public const string GAME_URL = "MarketLink";
    public const string GAME_NAME = "GameName";
    public const string GAME_CAPTION = "GameCaption";
    public const string GAME_ICON_URL = "GameIconURL";
    public const string GAME_DESCRIPTION = "GameDescription";
    public const string GAME_PACKAGE_NAME = "GamePackageName";
    public const string INAPPBILLING_KEY = "GoogleIABKey";

    /// <summary>
    /// Static, so it can be called without an AdIDs component in the scene.
    /// </summary>
    public static void GetAllIDs()
    {
        IGamesReadXML.GetAdDetails();
    }
}
