/*
 * Shows the ad banner on start only if it has loaded, is not already shown and ads are enabled.
 * SelectLevel opens the levelSelect scene through the loading screen, and QuitGame exits the app.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {

	public string startLevel;
	public string levelSelect;

	public int playerLives;
	public int playerHealth;

	public string level1Tag;

	public LoadingScreen loadingScreen;

	void Start(){
		loadingScreen = FindObjectOfType<LoadingScreen>();
		if (GoogleMobileAdsDemoScript.Static.isBannerLoaded && ! GoogleMobileAdsDemoScript.Static.bannerShown && GoogleMobileAdsDemoScript.Static.EnableAD) {
			GoogleMobileAdsDemoScript.Static.bannerView.Show();
		}
	}

	public void SelectLevel (){
		Debug.LogError ("a7");
		loadingScreen.GotoLevel (levelSelect);
	}

	public void QuitGame () {
		Application.Quit ();
	}
}
