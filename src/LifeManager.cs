/*
 * On Start, copies the stored PlayerCurrentLives into lifeCounter, which is 0 when none is stored.
 */
using UnityEngine;

public class LifeManager : MonoBehaviour {
	public int lifeCounter;

	void Start (){
		lifeCounter = PlayerPrefs.GetInt ("PlayerCurrentLives");
	}
}
