// The engine's state is shared: the tests, all in this class, run one at a time.
using System;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

public class GameTests {
	public GameTests (){
		// xUnit makes a new instance for every test, so this wipes the stored prefs and resets the
		// static flags before each one.
		PlayerPrefs.DeleteAll ();
		Application.quitAsked = false;
		appSettings.AdAppEnabled = appSettings.only10Levels = false;
	}

	static string Scene { get { return SceneManager.GetActiveScene ().name; } }

	// Runs a job as the example's command line does; returns the seconds passed.
	static double Play (string job, string arg = "", string input = ""){
		// The rate dialog reads its answer from the console; an empty input gives no line, which
		// counts as declined.
		Console.SetIn (new StringReader (input));
		var start = Host.clock;
		Program.Main (new[] { job, arg });
		return Host.clock - start;
	}

	static void Die (bool border, float playerScaleX){
		var level = Program.Level (border);
		Object.FindObjectOfType<PlayerControllerMotor5> ().transform.localScale = new Vector3 (playerScaleX, 1f, 1f);
		Host.Frame (0.1f);
		level.RespawnPlayer ();
	}

	[Fact]
	public void NewGameWithConsentStoresProgressAndOpensLevel1 (){
		PlayerPrefs.SetInt ("newdddGDPR", 1);
		Play ("newgame");
		Assert.Equal ("level1", Scene);
		// The keys are read in this order, so 3 5 5 1 1 means 3 lives, health and max health 5,
		// and 1 stored under both level1 and world1.
		Assert.Equal ("3 5 5 1 1", string.Join (" ", new[] { "PlayerCurrentLives", "PlayerCurrentHealth", "PlayerMaxHealth", "level1", "world1" }.Select (PlayerPrefs.GetInt)));
		Assert.Equal ("0", PlayerPrefs.GetString ("PlayerPlayerScore"));
	}

	[Fact]
	public void NewGameRules (){
		// Without the consent key set, newgame stays in mainMenu and stores no lives.
		Play ("newgame");
		Assert.Equal ("mainMenu", Scene);
		Assert.False (PlayerPrefs.HasKey ("PlayerCurrentLives"));

		PlayerPrefs.SetInt ("newdddGDPR", 1);
		PlayerPrefs.SetInt ("PlayerCurrentLives", 2);
		// With consent, stored lives of 2 are kept, and only10Levels sends the game to
		// levelSelect1 instead.
		appSettings.only10Levels = true;
		Play ("newgame");
		Assert.Equal (2, PlayerPrefs.GetInt ("PlayerCurrentLives"));
		Assert.Equal ("levelSelect1", Scene);
	}

	[Fact]
	public void SelectLevelOpensLevelSelect (){
		Play ("select");
		Assert.Equal ("levelSelect", Scene);
	}

	[Fact]
	public void QuitAsksToQuit (){
		Play ("quit");
		Assert.True (Application.quitAsked);
	}

	[Fact]
	public void DeathWithLivesLeftRespawnsThroughTouchToContinue (){
		PlayerPrefs.SetInt ("PlayerCurrentLives", 2);
		PlayerPrefs.SetInt ("PlayerMaxHealth", 5);
		Die (false, 1f);
		Assert.False (Object.FindObjectOfType<PlayerControllerMotor5> ().IsControlled);
		Assert.False (Object.FindObjectOfType<CameraController2> ().IsFollowing);
		Assert.Equal ("0", PlayerPrefs.GetString ("canFire"));
		Assert.NotNull (GameObject.Find ("deathParticle(Clone)"));
		// The last argument rounds both values to one decimal place, so 35 frames of 0.1 s match
		// 3.5.
		Assert.Equal (3.5, Program.Run (), 1);
		Assert.Equal ("touchToCountinue", Scene);
		Assert.Equal ("level1", PlayerPrefs.GetString ("levelToOpen"));
		Assert.Equal (5, PlayerPrefs.GetInt ("PlayerCurrentHealth"));
	}

	[Fact]
	public void DeathRules (){
		// No lives are stored here, since the constructor cleared the prefs.
		Die (false, 0.5f);
		Assert.Equal (-1f, GameObject.Find ("deathParticle(Clone)").transform.localScale.x);

		// Program.Level loads the scene again, clearing the first death's objects before the
		// border death is built.
		Die (true, 1f);
		Assert.Null (GameObject.Find ("deathParticle(Clone)"));
		Assert.Equal (0.5, Program.Run (), 1);
		Assert.Equal ("gameOver", Scene);
	}

	[Fact]
	public void LevelStartMutesStoredLevelMusicAndDestroysMainMusic (){
		PlayerPrefs.SetInt ("LevelMusic", 1);
		Program.Level (false);
		Host.Frame (0.1f);
		Assert.True (GameObject.Find ("LevelMusic").GetComponent<AudioSource> ().mute);
		Assert.Null (GameObject.Find ("MainMusic"));
	}

	[Fact]
	public void AdsOnShowTheBannerInTheMenuAndHideItInALevel (){
		appSettings.AdAppEnabled = true;
		Program.Menu ();
		Host.Frame (0.1f);
		Assert.True (GoogleMobileAdsDemoScript.Static.bannerView.visible);

		Program.Level (false);
		// Showing the banner first makes the assertion prove that the level's frame hides it.
		GoogleMobileAdsDemoScript.Static.bannerView.Show ();
		Host.Frame (0.1f);
		Assert.False (GoogleMobileAdsDemoScript.Static.bannerView.visible);
	}

	[Fact]
	public void RateDialogQuitsTwoSecondsAfterItCloses (){
		Assert.Equal (2.0, Play ("rate", "", "rate\n"), 1);
		Assert.True (Application.quitAsked);
	}

	[Fact]
	public void RateDeclinedOrUnansweredAlsoQuits (){
		// The empty input gives ReadLine no line at all, which the dialog treats as declined.
		foreach (var answer in new[] { "decline\n", "" }) {
			Application.quitAsked = false;
			Play ("rate", "", answer);
			Assert.True (Application.quitAsked);
		}
	}

	/// <summary>
	/// Writes the content to the temp folder and returns a file URI, which the WWW stub reads from
	/// disk.
	/// </summary>
	static string Serve (string name, byte[] content){
		var path = Path.Combine (Path.GetTempPath (), "promo-" + name);
		File.WriteAllBytes (path, content);
		return new Uri (path).AbsoluteUri;
	}

	[Fact]
	public void PromotionShowsTheFetchedImage (){
		var image = Serve ("img.png", Convert.FromBase64String ("iVBORw0KGgoAAAANSUhEUgAAAAMAAAACCAIAAAASFvFNAAAAEElEQVR4nGP4z8AAQQxwFgBB0gX7h/C5SAAAAABJRU5ErkJggg=="));
		// The promotion text has the image link on its first line and the app link on its second.
		Play ("promo", Serve ("promo.txt", Encoding.UTF8.GetBytes (image + "\nhttps://app.example/promoted")));
		var checker = Object.FindObjectOfType<WebTextFileChecker> ();
		Assert.Equal (image, checker.imgLink);
		Assert.Equal ("https://app.example/promoted", checker.appLink);
		Assert.Equal (new Rect (0, 0, 3, 2), checker.img.sprite.rect);
	}

	[Fact]
	public void PromotionOfZeroOrAnUnreadableImageChangesNoImage (){
		var zero = Serve ("zero.txt", "0"u8.ToArray ());
		// One text holds only 0, the other links to a file that does not exist.
		foreach (var url in new[] { zero, Serve ("bad.txt", Encoding.UTF8.GetBytes (zero + "-missing\n")) }) {
			Play ("promo", url);
			var checker = Object.FindObjectOfType<WebTextFileChecker> ();
			Assert.True (checker.errorYes);
			Assert.Null (checker.img.sprite);
		}
	}
}
