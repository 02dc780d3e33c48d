// Stand-in for the ads plug-in's settings: the push sender id, the bundle id and the house-ads link,
// which points at this machine. No ad server is rebuilt.
public class vg_interstitial {
	public static string GAndroidPushNotId = "100000000001";
	public static string GBundleId = "com.program.police";
	public static string houseadslink = "http://localhost:8080";
}
