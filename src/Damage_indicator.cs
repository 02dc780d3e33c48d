/*
 * Data only: the player's health, armor and emune flag.
 */
using UnityEngine;

public class Damage_indicator : MonoBehaviour {
	public int health;
	public int Armor;
	public bool emune = false;
}
