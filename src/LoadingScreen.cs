/*
 * Switches to the scene named by its argument, with no fade or delay.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadingScreen : MonoBehaviour {
	public void GotoLevel (string level){
		SceneManager.LoadScene (level);
	}
}
