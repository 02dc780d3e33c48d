using UnityEngine;

public class Player_Spanwer : MonoBehaviour {
	public GameObject player;
	public GameObject cam_pivot;
	public GameObject cam;
	
	// Use this for initialization
	void Start () {
	
	player.transform.position = transform.position;
	player.transform.rotation = transform.rotation;
	cam_pivot.transform.position = transform.position;
	// The camera is disabled while it moves and then re-enabled, so its OnDisable and OnEnable run
	// again at the spawn point.
	cam.SetActive(false);
	cam.transform.position =  transform.position;
	cam.SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
