// The host's part: builds each job's scene as the editor would, runs frames and sends the player's input.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program {
	/// <summary>
	/// Name of the scene Open loaded last; Run keeps stepping frames only while the active scene
	/// still has this name, so any scene load by the game ends the run.
	/// </summary>
	static string builtScene;

	public static void Main (string[] args){
		// With no argument the job is empty and falls through to the usage text.
		var job = args.Length > 0 ? args[0] : "";
		if (job == "newgame") {
			var button = NewGame ();
			// One frame first, so that the new scripts get their Start call before the click or
			// method call that follows.
			Host.Frame (0.1f);
			// SendMessage calls OnMouseDown through reflection on every component of the button's
			// object.
			button.gameObject.SendMessage ("OnMouseDown");
		} else if (job == "select" || job == "quit") {
			var menu = Menu ();
			Host.Frame (0.1f);
			if (job == "select") menu.SelectLevel (); else menu.QuitGame ();
		} else if (job == "die") {
			// Only a second argument of exactly border marks the death as a hit on the border.
			var level = Level (args.Length > 1 && args[1] == "border");
			Host.Frame (0.1f);
			level.RespawnPlayer ();
		} else if (job == "rate") {
			Rate ();
			// No frame runs before the press; the key counts during the first frame of Run and is
			// cleared after it.
			Host.Press (KeyCode.Escape);
		} else if (job == "promo" && args.Length > 1) {
			var checker = Promo (args[1]);
			Run ();
			checker.changeImage ();
			var sprite = checker.img.sprite;
			Console.WriteLine (sprite == null ? "No promotion shown" : "Promotion " + sprite.rect.width + "x" + sprite.rect.height + ", app " + checker.appLink);
			return;
		} else {
			Console.WriteLine ("Jobs: newgame, select, quit, die [border], rate, promo URL");
			return;
		}
		Run ();
	}

	// Loads the scene with the ad object that every scene holds, and makes the job's object.
	static GameObject Open (string scene, string name){
		// LoadScene clears every object and coroutine, so all objects are made after it.
		SceneManager.LoadScene (scene);
		builtScene = scene;
		new GameObject ("GoogleMobileAds").AddComponent<GoogleMobileAdsDemoScript> ();
		return new GameObject (name);
	}

	public static NewGameButton NewGame (){
		var button = Open ("mainMenu", "NewGame").AddComponent<NewGameButton> ();
		// The chained assignment sets startLevel and level1Tag both to level1.
		button.startLevel = button.level1Tag = "level1";
		button.world1Tag = "world1";
		button.playerLives = 3;
		button.playerHealth = 5;
		return button;
	}

	public static MainMenu Menu (){
		var menu = Open ("mainMenu", "Menu");
		menu.AddComponent<LoadingScreen> ();
		menu.AddComponent<MainMenu> ().levelSelect = "levelSelect";
		return menu.GetComponent<MainMenu> ();
	}

	public static LevelManager Level (bool border){
		// The flag is static, so it outlives the object clearing in LoadScene below.
		HealthManager.hirtedByBorder = border;
		var player = Open ("level1", "Player");
		player.AddComponent<PlayerControllerMotor5> ();
		player.AddComponent<Renderer> ();
		player.AddComponent<Rigidbody2D> ();
		player.AddComponent<Collider2D> ();
		new GameObject ("Camera").AddComponent<CameraController2> ();
		new GameObject ("LevelMusic").AddComponent<AudioSource> ();
		new GameObject ("MainMusic").AddComponent<AudioSource> ();
		var particle = new GameObject ("deathParticle");
		particle.AddComponent<JumpOnDeath> ();
		var managers = new GameObject ("Managers");
		managers.AddComponent<HealthManager> ();
		managers.AddComponent<LifeManager> ();
		var level = managers.AddComponent<LevelManager> ();
		// The particle object serves as the original that gets cloned, which the tests find as
		// deathParticle(Clone).
		level.deathParticle = particle;
		return level;
	}

	public static MNUseExample Rate (){
		return Open ("mainMenu", "RateUs").AddComponent<MNUseExample> ();
	}

	public static WebTextFileChecker Promo (string url){
		appSettings.txtFileLink = url;
		var promotion = Open ("mainMenu", "Promotion");
		var image = promotion.AddComponent<Image> ();
		var checker = promotion.AddComponent<WebTextFileChecker> ();
		checker.img = image;
		return checker;
	}

	// Frames of 0.1 s until the scene changes, quit is asked or 10 s have passed; returns the seconds passed.
	public static double Run (){
		var start = Host.clock;
		while (SceneManager.GetActiveScene ().name == builtScene && !Application.quitAsked && Host.clock - start < 10)
			Host.Frame (0.1f);
		// The clock advances by frame length times Time.timeScale, so 35 frames at scale 1 give
		// 3.5.
		var seconds = Host.clock - start;
		Console.WriteLine ("Scene " + SceneManager.GetActiveScene ().name + (Application.quitAsked ? ", quit asked" : "") + " after " + seconds.ToString ("0.0") + " s");
		return seconds;
	}
}
