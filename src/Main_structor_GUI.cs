/*
 * Copies the saved money, health, armor, car ownership and property counts and incomes onto the
 * HUD, and pushes health, armor, accuracy and damage into the police damage and shooting scripts.
 * Nothing refreshes on its own, so update_interface must be called after saves change.
 */
using UnityEngine;

public class Main_structor_GUI : MonoBehaviour {
	
	public UILabel Money_txt;
	public UILabel Health_txt;
	public UILabel Armor_txt;
	public UISprite car1;
	public UISprite car2;
	public UISprite car3;
	public UISprite car4;
	public UISprite car5;
	
	public UILabel houses_Owned;
	public UILabel stores_owned;
	public UILabel garages_owned;
	
	public UILabel houses_income;
	public UILabel stores_income;
	public UILabel garages_income;
	
	public Save_score saves;
	
	public Damage_indicator police_damage;
	public Shooting shooting_script;
	
	public GameObject no_money_window;
	
	void Start () {
	
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	public void update_interface(){
	
	Money_txt.text = "" + saves.Money;
	Health_txt.text = ""+saves.Health;
	Armor_txt.text = ""+saves.Armor;
	
	// Owned cars show white and unowned cars black; the same rule repeats for all five.
	if(saves.car1)
	{
	car1.color = Color.white;
	} else {
	car1.color = Color.black;
	}
	
	if(saves.car2)
	{
	car2.color = Color.white;
	} else {
	car2.color = Color.black;
	}
	
	if(saves.car3)
	{
	car3.color = Color.white;
	} else {
	car3.color = Color.black;
	}
	
	if(saves.car4)
	{
	car4.color = Color.white;
	} else {
	car4.color = Color.black;
	}
	
	if(saves.car5)
	{
	car5.color = Color.white;
	} else {
	car5.color = Color.black;
	}
	
	houses_Owned.text = ""+saves.houses_owned;
	stores_owned.text = ""+saves.stores_owned;
	garages_owned.text = ""+saves.garages_owned;
	
	houses_income.text = ""+saves.houses_income;
	stores_income.text = ""+saves.store_income;
	garages_income.text = ""+saves.garage_income;
	
	// Keeps the combat scripts in step with the saved values, not just the labels.
	police_damage.health = saves.Health;
	police_damage.Armor = saves.Armor;
	
	shooting_script.chance_of_hitting = saves.accuracy;
	shooting_script.weapon_strength = saves.damage;
	}
	
	public void No_Money_Msg(){
	// Only shown here; nothing in this class hides it again.
	no_money_window.SetActive(true);
	}
}
