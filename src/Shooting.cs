/*
 * Data only: aiming state, hit chance and weapon strength.
 */
using UnityEngine;

public class Shooting : MonoBehaviour {
	public bool aiming = false;
	public int chance_of_hitting;
	public int weapon_strength;
}
