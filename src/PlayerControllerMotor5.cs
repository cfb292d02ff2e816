/*
 * Holds the player's control and fire flags; disableCol turns off the Collider2D on the same
 * object.
 */
using UnityEngine;

public class PlayerControllerMotor5 : MonoBehaviour {
	public bool IsControlled = true;
	public bool canfire;

	public void disableCol (){
		GetComponent<Collider2D>().enabled = false;
	}
}
