/*
 * Sets up a level scene and handles the player's death. On start it hides the ad banner if ads are
 * on and finds the player, camera, health manager and loading screen. It also destroys the
 * MainMusic object and mutes the level music according to the stored setting. Update keeps hiding
 * the banner each frame once it has loaded. RespawnPlayer runs a coroutine that freezes and hides
 * the player and waits. It then restores health, saves the current scene name and fades to another
 * scene, which is gameOver when no lives remain.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelManager : MonoBehaviour {
	public GameObject currentCheckpoint;
	private PlayerControllerMotor5 player;
	public GameObject deathParticle;
	public GameObject respawnParticle;
	public int pointPenaltyOnDeath;
	/// <summary>
	/// Set to 3.5 in Start; a death from the border lowers it to 0.5, and that value stays for
	/// later respawns in this scene.
	/// </summary>
	public float respawnDelay;
	private float pos4;
	public LoadingScreen loadingScreen;
	public HealthManager healthmanager;
	public AudioSource levelMusic;
	public bool M_Mute;
	int levelMusicSetting;
	bool levelMusicMuted;
	private CameraController2 cameraController;
	private GameObject newObject;

	void Start (){
		if (GoogleMobileAdsDemoScript.Static.EnableAD) {
			GoogleMobileAdsDemoScript.Static.bannerView.Hide ();
		}
		print ("bannerView.Destroy////////////////////////");
		player = FindObjectOfType<PlayerControllerMotor5>();
		cameraController = FindObjectOfType<CameraController2>();
		healthmanager = FindObjectOfType<HealthManager>();
		loadingScreen = FindObjectOfType<LoadingScreen>();
		// Needs an object named LevelMusic with an AudioSource in the scene; CheckThatSound uses
		// it straight away.
		levelMusic = GameObject.Find("LevelMusic").GetComponent<AudioSource>();
		respawnDelay = 3.5f;
		Destroy (GameObject.Find ("MainMusic"));
		CheckThatSound();
	}

	void Update (){
		if (GoogleMobileAdsDemoScript.Static.isBannerLoaded && GoogleMobileAdsDemoScript.Static.EnableAD) {
			GoogleMobileAdsDemoScript.Static.bannerView.Hide ();
		}
	}

	public void RespawnPlayer (){
		StartCoroutine (RespawnPlayerCo ("touchToCountinue"));
	}

	/// <summary>
	/// levelName is the scene to fade to; it is replaced with gameOver when lifeCounter is 0 or
	/// below.
	/// </summary>
	public IEnumerator RespawnPlayerCo (string levelName){
		player.IsControlled = false;
		cameraController.IsFollowing = false;
		PlayerPrefs.SetInt ("canFire", 0);

		if (!HealthManager.hirtedByBorder) {
				newObject = Instantiate (deathParticle, player.transform.position, player.transform.rotation) as GameObject;
				newObject.GetComponent<JumpOnDeath> ().iscontrolled2 = player.canfire;
				// A scale x of exactly 1 gives the effect (1,1,1); any other value, such as -1,
				// mirrors it to (-1,1,1), so it faces the same way as the player.
				if (player.transform.localScale.x == 1) {
						newObject.transform.localScale = new Vector3 (1f, 1f, 1f);
				} else {
						newObject.transform.localScale = new Vector3 (-1f, 1f, 1f);
				}
		}

		// The player is hidden, has no gravity and is stopped, so it stays still and unseen during
		// the wait.
		player.disableCol ();
		player.GetComponent<Renderer>().enabled = false;
		player.GetComponent<Rigidbody2D>().gravityScale = 0;
		player.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
		if (healthmanager.lifeSystem.lifeCounter <= 0) {
			levelName = "gameOver";
		}
		if (HealthManager.hirtedByBorder) {
			respawnDelay = 0.5f;
		}
		yield return new WaitForSeconds (respawnDelay);

		healthmanager.FullHealth ();
		PlayerPrefs.SetString ("levelToOpen", SceneManager.GetActiveScene ().name);
		Debug.LogError ("a6");
		Initiate.Fade (levelName, Color.black, 1f);
	}

	void CheckThatSound(){
		M_Mute = LevelMusicStatus ();
		if (M_Mute) {
			levelMusic.mute = true;
		} else {
			levelMusic.mute = false;
		}
	}

	public bool LevelMusicStatus(){
		// GetInt returns 0 for a missing key, so the music plays by default; only a stored 1 mutes
		// it.
		levelMusicSetting = PlayerPrefs.GetInt ("LevelMusic");
		if (levelMusicSetting == 1) {
			levelMusicMuted = true;
		} else {
			levelMusicMuted = false;
		}
		return levelMusicMuted;
	}
}
