// Stand-in for the Facebook SDK, a sign-in service (not rebuilt): nothing is sent anywhere.
namespace Facebook.Unity {
	public static class FB {
		public static bool IsInitialized;

		public static void Init (System.Action onInitComplete){
			IsInitialized = true;
			onInitComplete ();
		}

		public static void ActivateApp (){ UnityEngine.Debug.Log ("FB.ActivateApp"); }
	}
}
