/*
 * Offers a mission when an object named exactly "Police" enters this trigger, and withdraws the
 * offer when it leaves; MsgToUser calls accepted once the player agrees. accepted refuses car
 * missions when none of the five cars is owned. Otherwise it counts played missions in
 * PlayerPrefs, reports analytics, and sets the current mission in the saves and on the "Missions"
 * object. It then resets missions and, for car missions, spawns the player's car.
 */
using UnityEngine;

public class Mission_Trigger : MonoBehaviour {
	
	public string mission_description;
	public int mission_num = 0;
	public MsgToUser msg_GUI;
	public GameObject mission_setup;
	public Save_score saves;
	public bool car_requiered = false;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider other){
	
	if(other.transform.name == "Police")
	{
		msg_GUI.Send_Mission(mission_description,gameObject.GetComponent<Mission_Trigger>());
	}
	
	}
	
	void OnTriggerExit(Collider other){
	
	if(other.transform.name == "Police")
	{
		msg_GUI.deny_mission();
	}
	
	}
	
	
	public void accepted(){
	
	if(car_requiered && !(saves.car1 || saves.car2 || saves.car3 || saves.car4 || saves.car5)){Debug.Log("No Car"); return;}
		Analytics.gua.sendEventHit("Mission "+mission_num, "Started");
		// GetInt returns 0 for a missing key, so the first mission stores 1.
		PlayerPrefs.SetInt("Missions_played",PlayerPrefs.GetInt("Missions_played")+1);
	 PlayerPrefs.SetString("MissionActive","true");
	 Debug.Log("Mission started");
	 Analytics.gua.sendEventHit("Played Missions "+PlayerPrefs.GetInt("Missions_played"), "Started");
	 if(car_requiered)
	  {
	    if(saves.car1 || saves.car2 || saves.car3 || saves.car4 || saves.car5)
		 {
	     saves.current_mission = mission_num;
	     GameObject.Find("Missions").GetComponent<mission_control>().current_mission = mission_num;
	     GameObject.Find("Missions").GetComponent<mission_control>().reset_missions();
		  
		  
		 saves.current_car = 1;
		 GameObject.Find("Player_Car_spawner_mission").GetComponent<Player_car_spawner>().spawn_car();
		 } else {Debug.Log("No Car");}
	  }else
	  {
       saves.current_mission = mission_num;
	   GameObject.Find("Missions").GetComponent<mission_control>().current_mission = mission_num;
	   GameObject.Find("Missions").GetComponent<mission_control>().reset_missions();
	  }
	  
	  if(mission_num == 1)
	  {
	  // emune is set true only for mission 1 and cleared for every other mission.
	  GameObject.Find("Police").GetComponent<Damage_indicator>().emune = true;
	  } else {GameObject.Find("Police").GetComponent<Damage_indicator>().emune = false;}
	}
	
		public void jump_to_mission(GameObject mission)
	{
		// The object's name must be an integer, or int.Parse throws; mission_num keeps the parsed
		// value afterward.
		mission_num = int.Parse(mission.transform.name);
		accepted();
	}
	
}
