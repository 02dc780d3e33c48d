using UnityEngine;


/// <summary>
/// Holds only the sprite to show on the minimap. It has no behaviour of its own.
/// </summary>
public class MiniMap_Element : MonoBehaviour {
public Sprite Sprite_to_show;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
