// Stand-in for the scene fade helper: loads the scene; the fade itself is drawing and is left out.
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Initiate {
	public static void Fade (string scene, Color col, float multiplier){
		SceneManager.LoadScene (scene);
	}
}
