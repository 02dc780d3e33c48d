using UnityEngine;

public class MiniMap : MonoBehaviour {
	public Transform cam_pivot;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Follows the pivot on x and z but keeps its own height.
		transform.position = new Vector3(cam_pivot.position.x,transform.position.y,cam_pivot.position.z);
		transform.rotation = cam_pivot.rotation;
	}
}
