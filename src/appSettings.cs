/// <summary>
/// Holds app-wide settings as public static fields, so any code can read or change them without an
/// instance or scene object; the class declares no instance members.
/// </summary>
public class appSettings : UnityEngine.MonoBehaviour
{
	public static string publisherId = "DemoPublisher.";

	public static string IOSpublisherId = "DemoPublisher.";

	public static bool AdAppEnabled = false;

	public static bool PlayerColored = false;

	public static string AppAdPackageName = string.Empty;

	public static string androidTrackingCode = "UA-00000002-0";

	public static string IOSTrackingCode = "UA-00000002-0";

	public static string txtFileLink = string.Empty;

	/// <summary>
	/// Built once, when the static fields are first initialized, by appending the app's bundle
	/// identifier and ".txt" to a fixed prefix; later changes to the identifier do not update it.
	/// </summary>
	public static string txtAdEnableLink = "http://ads.example/abenable/" + UnityEngine.Application.bundleIdentifier + ".txt";

	public static string AdmobBannerAndroid = "ca-app-pub-0000000000000000/0000000000";

	public static string AdmobInterstitialAndroid = "ca-app-pub-0000000000000000/0000000000";

	public static string IOSAdmobBannerAndroid = string.Empty;

	public static string IOSAdmobInterstitialAndroid = string.Empty;

	public static bool Parallaxing = false;

	public static bool TestMode = false;

	public static bool only10Levels = false;
}
