/*
 * Moves the car chosen by saves.current_car, counted from 1, to this spawner's position and
 * rotation, turns it on and passes it with its step-out point and camera distance and height to
 * manager.Car_Chosen.
 */
using UnityEngine;

public class Player_car_spawner : MonoBehaviour {
	public Save_score saves;
	public Game_Manager manager;
	
	// car 1, 2, ... with its step-out point and camera distance and height
	public GameObject[] cars;
	public GameObject[] step_outs;
	public float[] cam_distance;
	public float[] cam_height;
	
	public void spawn_car(){
	int i = saves.current_car - 1;
	cars[i].transform.position = transform.position;
	cars[i].transform.rotation = transform.rotation;
	cars[i].SetActive(true);
	manager.Car_Chosen(cars[i], step_outs[i], true, cam_distance[i], cam_height[i]);
	}
}
