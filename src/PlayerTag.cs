/*
 * Stores a player number on a GameObject, set in the Inspector.
 */
using UnityEngine;

public class PlayerTag : MonoBehaviour {

	public int playerNum;
}
