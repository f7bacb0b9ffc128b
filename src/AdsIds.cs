/// <summary>
/// Holds advertising, analytics and app identifiers as static members that other code reads without
/// creating an instance; the static string ids can be reassigned at runtime, while const values are
/// compiled into the code that uses them.
/// </summary>
public class AdsIds {

	public const string developer = "";
	public static string admobBannerId = "YOUR_ADMOB_BANNER_ID";
	public static string admobFullId = "YOUR_ADMOB_INTERSTITIAL_ID";
	public static string admobRewardId = "YOUR_ADMOB_REWARDED_ID";
	public static string unityId = "YOUR_UNITY_ADS_GAME_ID";
	public static string googleAnalysisId = "YOUR_GOOGLE_ANALYTICS_ID";

	/// <summary>
	/// Package-style application identifiers, fixed at compile time.
	/// </summary>
	public const string game1 = "com.drift.car.city.racing.traffic.action";
	public const string game2 = "com.real.moto.racer.actions";
	public const string game3 = "com.drift.car.city.racing.traffic.action";
	public const string game4 = "com.real.moto.racer.actions";
	public const string game5 = "com.racing.speed.real.tracks.action";

	/// <summary>
	/// Chartboost takes this app id together with its signature.
	/// </summary>
	public static string chartboostAppId = "YOUR_CHARTBOOST_APP_ID";
	public static string chartboostAppSign = "YOUR_CHARTBOOST_APP_SIGNATURE";
}
