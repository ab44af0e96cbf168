// Stand-in for the ad, share and in-app SDK. Ad, share and sign-in services are not rebuilt: each request
// is only logged. IGamesInApps holds the SKU list that the scene sets; IGamesReadXML reads the local
// settings XML into AdIDs (the remote XML_Url is not fetched: there is no such server here).
using System.Globalization;
using System.Xml;
using UnityEngine;

public enum GameState { LEVEL_FAIL }

public class IGamesAdsManager
{
	public static readonly IGamesAdsManager Instance = new IGamesAdsManager();

	public void HideGplus() { Debug.Log("Ads: hide Google+ button"); }
	public void ShowGplus() { Debug.Log("Ads: show Google+ button"); }
	public void Share() { Debug.Log("Ads: share"); }
	public void ShowAppodeal() { Debug.Log("Ads: show Appodeal interstitial"); }
	public void ShowAd(GameState state) { Debug.Log("Ads: show ad for " + state); }
}

public class IGamesInApps : MonoBehaviour
{
	public static IGamesInApps Instance;
	public string[] allSkus;

	void Awake()
	{
		Instance = this;
	}
}

public static class IGamesReadXML
{
	// Sets each AdIDs field whose key names an element of the settings XML; the others keep their value.
	public static void GetAdDetails()
	{
		TextAsset xml = Resources.Load(AdIDs.Resources_XML_FileName) as TextAsset;
		if (xml == null)
			return;
		XmlDocument doc = new XmlDocument();
		doc.LoadXml(xml.text);
		XmlElement root = doc.DocumentElement;
		AdIDs.XML_Url = Read(root, AdIDs.XML_LINK, AdIDs.XML_Url);
		AdIDs.Backup_XML_Url = Read(root, AdIDs.BACKUP_XML_LINK, AdIDs.Backup_XML_Url);
		AdIDs.Resources_XML_FileName = Read(root, AdIDs.RESOURCES_XML, AdIDs.Resources_XML_FileName);
		AdIDs.Xml_ID = int.Parse(Read(root, AdIDs.XML_ID_PREF, AdIDs.Xml_ID.ToString()));
		AdIDs.IsPortraitGame = bool.Parse(Read(root, AdIDs.IS_PORTRAIT, AdIDs.IsPortraitGame.ToString()));
		AdIDs.NextLevel = Read(root, AdIDs.NEXT_LEVEL, AdIDs.NextLevel);
		AdIDs.NextLevelLoadTime = float.Parse(Read(root, AdIDs.NEXT_LEVEL_LOADTIME, AdIDs.NextLevelLoadTime.ToString(CultureInfo.InvariantCulture)), CultureInfo.InvariantCulture);
		AdIDs.AdDelayTime = float.Parse(Read(root, AdIDs.AD_DELAY_TIME, AdIDs.AdDelayTime.ToString(CultureInfo.InvariantCulture)), CultureInfo.InvariantCulture);
		AdIDs.ClientID = Read(root, AdIDs.PLAYGAMESERVICES_ID, AdIDs.ClientID);
		AdIDs.LeaderBoardID = Read(root, AdIDs.LEADERBOARD_ID, AdIDs.LeaderBoardID);
		AdIDs.GameUrl = Read(root, AdIDs.GAME_URL, AdIDs.GameUrl);
		AdIDs.GameName = Read(root, AdIDs.GAME_NAME, AdIDs.GameName);
		AdIDs.GameCaption = Read(root, AdIDs.GAME_CAPTION, AdIDs.GameCaption);
		AdIDs.IconURL = Read(root, AdIDs.GAME_ICON_URL, AdIDs.IconURL);
		AdIDs.Description = Read(root, AdIDs.GAME_DESCRIPTION, AdIDs.Description);
		AdIDs.GamePackageName = Read(root, AdIDs.GAME_PACKAGE_NAME, AdIDs.GamePackageName);
		AdIDs.GoogleIABKey = Read(root, AdIDs.INAPPBILLING_KEY, AdIDs.GoogleIABKey);
		AdIDs.Admob_ID = Read(root, AdIDs.ADMOB, AdIDs.Admob_ID);
		AdIDs.AppodealKey = Read(root, AdIDs.APPODEAL, AdIDs.AppodealKey);
	}

	static string Read(XmlElement root, string key, string value)
	{
		XmlElement element = root[key];
		return element == null ? value : element.InnerText.Trim();
	}
}
