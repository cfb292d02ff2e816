/*
 * On click, and only when the stored newdddGDPR value is 1, this fills in missing or non-positive
 * saved lives, health and max health from the inspector values. It sets a missing score to 0,
 * marks the first level and world tags as 1 and fades to the start level.
 */
using UnityEngine;

public class NewGameButton : MonoBehaviour {

	public string startLevel;

	public int playerLives;
	public int playerHealth;

	public string level1Tag;
	public string world1Tag;

	void Start () {
	
	}
	
	void Update () {
		// Resets timeScale every frame, so this screen runs at normal speed even if a previous
		// scene left the game paused.
		Time.timeScale = 1f;
	}

	void OnMouseDown (){


		if (PlayerPrefs.GetInt("newdddGDPR")==1)
	{
				if (!PlayerPrefs.HasKey ("PlayerCurrentLives") || PlayerPrefs.GetInt ("PlayerCurrentLives") <= 0) {
			PlayerPrefs.SetInt ("PlayerCurrentLives", playerLives);
		}
		if (!PlayerPrefs.HasKey ("PlayerPlayerScore")) {
			PlayerPrefs.SetInt ("PlayerPlayerScore", 0);
		}
		if (!PlayerPrefs.HasKey ("PlayerCurrentHealth") || PlayerPrefs.GetInt ("PlayerCurrentHealth") <= 0) {
			PlayerPrefs.SetInt ("PlayerCurrentHealth", playerHealth);
		}
		if (!PlayerPrefs.HasKey ("PlayerMaxHealth") || PlayerPrefs.GetInt ("PlayerMaxHealth") <= 0) {
			PlayerPrefs.SetInt ("PlayerMaxHealth", playerHealth);
		}
		PlayerPrefs.SetInt (level1Tag, 1);
		PlayerPrefs.SetInt (world1Tag, 1);
		// With only10Levels set, the start level is replaced by levelSelect1.
		if (appSettings.only10Levels) {
				startLevel = "levelSelect1";
		}
	
			Initiate.Fade (startLevel, Color.black, 1f);
			
	}
	}
}
