/*
 * Data only: can_control, which the car test expects false while driving.
 */
using UnityEngine;

public class thrdcontroler : MonoBehaviour {
	public bool can_control = true;
}
