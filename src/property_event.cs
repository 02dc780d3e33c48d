/*
 * A buyable property: Police entering its trigger gets the offer through MsgToUser, and leaving
 * calls deny_mission. accepted takes price when Money covers it and adds one owned and the income
 * to the totals of type 1, 2 or 3, otherwise it shows the no-money message; either way it
 * refreshes the HUD and saves progress.
 */
using UnityEngine;

public class property_event : MonoBehaviour {
	
	public string property_description;
	public int property_type = 1; // 1 house, 2 store, 3 garage
	public int price;
	public int income;
	public MsgToUser msg_GUI;
	public Save_score saves;
	public Main_structor_GUI MainGUI;
	
	void OnTriggerEnter(Collider other){
	
	if(other.transform.name == "Police")
	{
		msg_GUI.Send_Property(property_description,gameObject.GetComponent<property_event>());
	}
	
	}
	
	void OnTriggerExit(Collider other){
	
	if(other.transform.name == "Police")
	{
		msg_GUI.deny_mission();
	}
	
	}
	
	public void accepted(){
	if(saves.Money >= price){
	saves.Money -= price;
	if(property_type == 1){
	saves.houses_owned += 1;
	saves.houses_income += income;}
	if(property_type == 2){
	saves.stores_owned += 1;
	saves.store_income += income;}
	if(property_type == 3){
	saves.garages_owned += 1;
	saves.garage_income += income;}
	} else
	{
		MainGUI.No_Money_Msg();
	}
	MainGUI.update_interface();
	saves.save_progress();
	}
}
