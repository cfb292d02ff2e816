/*
 * Holds a single public flag, false by default, on the death effect object.
 */
using UnityEngine;

public class JumpOnDeath : MonoBehaviour {
	public bool iscontrolled2;
}
