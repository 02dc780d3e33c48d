/*
 * Pause menu actions: save and quit, toggle quality and view distance, and buy armor or health
 * with saved money. Each purchase, whether or not it succeeds, refreshes the HUD and saves
 * progress.
 */
using UnityEngine;

public class Pause_Menu : MonoBehaviour {
	public Save_score saves;
	public Main_structor_GUI MainGUI;
	
	public UILabel quality_txt;
	public UILabel view_txt;
	public Camera Main_Cam;
	
	public int armor1_price;
	public int armor2_price;
	public int health_price;
	
	public int Quality = 2;
	public int View = 2;
	
	public void save_and_quit(){
	saves.save_progress();
	Application.Quit();
	}
	
	public void quality_settings(){
	
	// Quality flips between levels 2 and 1; any other value leaves it unchanged.
	if(Quality == 1){
	QualitySettings.SetQualityLevel( 2, true );
	Quality = 2;
	quality_txt.text = "Quality : High";
	} else if(Quality == 2) 
	{
		QualitySettings.SetQualityLevel( 1, true );
		Quality = 1;
		quality_txt.text = "Quality : Fast";
	
	}
	
	}
	
	public void view_settings(){
	
	if(View == 1)
	{
	saves.cam_view = 110;
	View = 2;
	view_txt.text = "View : Far";
	}else if(View == 2)
	{
	saves.cam_view = 80;
	View = 1;
	view_txt.text = "View : Simple";
	}
	
	// Applies the chosen view as the camera's far clip distance, 110 or 80.
	Main_Cam.farClipPlane = saves.cam_view;
	
	
	}
	
	public void buy_armor1(){
	if(saves.Money >= armor1_price){
	saves.Money -= armor1_price;
	// Armor is capped at 300: 150 becomes 250, but 250 becomes 300.
	if(saves.Armor <= 200){
	saves.Armor += 100;} else{saves.Armor = 300;}
	} else
	{
		MainGUI.No_Money_Msg();
	}
	MainGUI.update_interface();
	saves.save_progress();
	
	}
	
	public void buy_armor2(){
	if(saves.Money >= armor2_price){
	saves.Money -= armor2_price;
	// Same cap: 100 becomes 300, and anything above 100 is set to 300.
	if(saves.Armor <= 100){
	saves.Armor += 200;} else{saves.Armor = 300;}
	} else
	{
		MainGUI.No_Money_Msg();
	}
	MainGUI.update_interface();
	saves.save_progress();
	}
	
	public void buy_health(){
	if(saves.Money >= health_price){
	 // At full health nothing is charged.
	 if(saves.Health != 100)
	  {
	   saves.Health = 100;
	   saves.Money -= health_price;
	  }
	} else
	{
		MainGUI.No_Money_Msg();
	}
		MainGUI.update_interface();
		saves.save_progress();
	}
}
