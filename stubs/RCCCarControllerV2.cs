// Stand-in for the car physics asset's controller: only whether the player drives it.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour { public bool canControl; }
