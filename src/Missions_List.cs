/*
 * Toggles the mission list panel open or closed; opened tracks which state it is in.
 */
using UnityEngine;

public class Missions_List : MonoBehaviour {
	public bool opened = false;
	public GameObject mission_list;
	
	
	public void open_close (){
	if(!opened){
		opened = true;
		mission_list.SetActive(true);
	}else
	{
	 opened = false;
	 mission_list.SetActive(false);
	}
	}
	
	
}
