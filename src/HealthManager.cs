using UnityEngine;

public class HealthManager : MonoBehaviour {
	// True when the death was a hit on the level's border.
	public static bool hirtedByBorder;
	public LifeManager lifeSystem;

	void Start (){
		lifeSystem = FindObjectOfType<LifeManager>();
	}

	public void FullHealth (){
		PlayerPrefs.SetInt ("PlayerCurrentHealth", PlayerPrefs.GetInt ("PlayerMaxHealth"));
	}
}
