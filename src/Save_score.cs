/*
 * Keeps the player's progress in public int and bool fields and mirrors each to PlayerPrefs under
 * the field's own name, bools stored as 1 or 0. Start replaces every field with its stored value,
 * keeping the scene's value where no key exists, then refreshes the HUD; save_progress writes all
 * of them and flushes. A new public int or bool field joins the save with no other change.
 */
using UnityEngine;
using System.Reflection;

public class Save_score : MonoBehaviour {
	public Main_structor_GUI MainGUI;
	
	// the scene's values are the starting game
	public int Money;
	public int Health;
	public int Armor;
	public bool car1;
	public bool car2;
	public bool car3;
	public bool car4;
	public bool car5;
	
	public int houses_owned;
	public int stores_owned;
	public int garages_owned;
	
	public int houses_income;
	public int store_income;
	public int garage_income;
	
	public int accuracy;
	public int damage;
	public int current_mission;
	public int current_car;
	public int cam_view;
	
	// every number and flag above is saved under its own name
	void Start () {
	foreach(FieldInfo field in GetType().GetFields())
	{
	if(field.FieldType == typeof(int)){field.SetValue(this, PlayerPrefs.GetInt(field.Name,(int)field.GetValue(this)));}
	if(field.FieldType == typeof(bool)){field.SetValue(this, PlayerPrefs.GetInt(field.Name,(bool)field.GetValue(this)?1:0) == 1);}
	}
	MainGUI.update_interface();
	}
	
	public void save_progress(){
	foreach(FieldInfo field in GetType().GetFields())
	{
	if(field.FieldType == typeof(int)){PlayerPrefs.SetInt(field.Name,(int)field.GetValue(this));}
	if(field.FieldType == typeof(bool)){PlayerPrefs.SetInt(field.Name,(bool)field.GetValue(this)?1:0);}
	}
	PlayerPrefs.Save();
	}
}
