/*
 * Holds static path, folder, store page and ad id strings shared across the game. The config file
 * paths are joined once, during type initialization, from persistentDataPath. Reassigning
 * ConfigFolderPath later leaves them unchanged.
 */
using UnityEngine;

public class UtilPath
{
    public static string ConfigFolderPath = Application.persistentDataPath + "/config/";

	public static string audioConfigPath = ConfigFolderPath+  "Audio.json";

	public static string setConfigPath = ConfigFolderPath+"Set.json";

	public static string levelConfigPath = ConfigFolderPath+"Level.json";


	public static string collectConfigPath = ConfigFolderPath+"Collect.json";

	/// <summary>
	/// 关卡帧动画第一篇幅文字 Level_下一层文件夹后面各页数为篇幅文件名
	/// </summary>
	public static string frameLv = "Level_";

	/// <summary>
	/// These folder prefixes end in a slash, so callers can append a file name directly.
	/// </summary>
	public static string collect = "Collect/";

	public static string level = "Level/";

	public static string goods = "Goods/";

	public static string lang = "Langs/";

	public static string hint = "Hint/";

	public static string over = "Over/";

	public static string com = "Com/";

	public static string iosFavoURL ="itms-apps://itunes.apple.com/app/idYOUR_IOS_APP_ID?action=write-review";

	public static string androidFavoURL = "https://play.google.com/store/apps/details?id=com.example.puzzlegame";

	/// <summary>
	/// iosOtherURL and androidOtherURL stop just before an app id, which callers must append.
	/// </summary>
	public static string iosOtherURL = "https://itunes.apple.com/app/id";

	public static string androidOtherURL = "https://play.google.com/store/apps/details?id=";

    public static string iosMoreURL = "https://itunes.apple.com/developer/idYOUR_IOS_DEVELOPER_ID";

    public static string androidMoreURL = "https://play.google.com/store/apps/dev?id=YOUR_ANDROID_DEVELOPER_ID";

    /// <summary>
    /// GoogleMobileAdsMgr and UnityAdsMgr read only the Android ids of this group.
    /// </summary>
    public static string iosBoxAdId = "YOUR_IOS_BOX_AD_UNIT_ID";

	public static string iosBannerAdId = "YOUR_IOS_BANNER_AD_UNIT_ID";

	public static string iosInterstitialAdId = "YOUR_IOS_INTERSTITIAL_AD_UNIT_ID";

	public static string androidBoxAdId = "YOUR_ANDROID_BOX_AD_UNIT_ID";

	public static string androidBannerAdId = "YOUR_ANDROID_BANNER_AD_UNIT_ID";

	public static string androidInterstitialAdId = "YOUR_ANDROID_INTERSTITIAL_AD_UNIT_ID";

    public static string unityAdsIosId = "YOUR_UNITY_ADS_IOS_GAME_ID";

    public static string unityAdsAndroidId = "YOUR_UNITY_ADS_ANDROID_GAME_ID";


	/// <summary>
	/// tishi, menu, title and startbtn are bare suffixes rather than folders.
	/// </summary>
	public static string tishi = "_3";

	public static string menu = "_0";

	public static string title = "_1";

	public static string startbtn = "_2";
}
