/*
 * Holds one public flag, true by default, that the level clears on death.
 */
using UnityEngine;

public class CameraController2 : MonoBehaviour {
	public bool IsFollowing = true;
}
