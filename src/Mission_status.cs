/*
 * End-of-mission screen that hides itself at start. While it is active, Update picks the
 * completed, rating or failed panel from complete, shows the money earned, saves progress and
 * hides the main GUI, every frame. close_this pays out and restores the main GUI on success, or
 * reloads the current scene on failure.
 */
using UnityEngine;

public class Mission_status : MonoBehaviour {
	public GameObject Main_GUI;
	public Save_score saves;
	
	public int money_earned;
	public UILabel money;
	
	public GameObject comp_s;
	public GameObject failed_s;
	
	public bool complete;
	
	public GameObject rating;
	public TweenScale but;
	
	public GameObject controls;
	// Use this for initialization
	void Start () {
	gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	
	if(complete)
	{
		// The rating prompt replaces the completed panel once more than two missions are played
		// and "rated" is not 1, e.g. 3 played and 0 rated.
		if(PlayerPrefs.GetInt("Missions_played")>2 && PlayerPrefs.GetInt("rated")!=1)
		{
		rating.SetActive(true);
		}else{comp_s.SetActive(true);}
		failed_s.SetActive(false);
	}else
	{
	comp_s.SetActive(false);
	failed_s.SetActive(true);
	rating.SetActive(false);
	}
	
	money.text = "Money Earned: "+ money_earned;
	saves.save_progress();
	
	if(gameObject.activeInHierarchy){Main_GUI.SetActive(false);}
	}
	
	
	public void show_continue_btn()
	{
	if(!rating.activeInHierarchy)
	{
	but.ResetToBeginning();
	but.Play();
	}
	}
	
	public void stop_continue_btn()
	{
	but.ResetToBeginning();
	}
	
	public void close_rating_pop_up()
	{
	comp_s.SetActive(true);
	rating.SetActive(false);
	show_continue_btn();
	}
	
	public void close_this(){
	
	if(complete){
	Analytics.gua.sendEventHit("Mission "+saves.current_mission, "Completed");
	saves.Money += money_earned;
	saves.current_mission = 0;
	Main_GUI.SetActive(true);
	gameObject.SetActive(false);
	rating.SetActive(false);
	}else
	{
	Analytics.gua.sendEventHit("Mission "+saves.current_mission, "Failed");
	Application.LoadLevel(Application.loadedLevel);
	}
	
	}
}
