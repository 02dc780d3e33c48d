/*
 * Shows only set-up current_mission - 1; 0 hides all.
 */
using UnityEngine;

public class mission_control : MonoBehaviour {
	public int current_mission = 0;
	public GameObject[] missions; // set-up of mission 1, 2, ...
	
	public void reset_missions(){
	for(int i = 0; i < missions.Length; i++)
	{
	missions[i].SetActive(i + 1 == current_mission);
	}
	}
}
