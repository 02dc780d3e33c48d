/*
 * Shows one pop-up offer at a time, from either a Mission_Trigger (mode 1) or a property_event
 * (mode 2), animating it in with Tween and playing a sound. accept_mission forwards to the stored
 * sender's accepted. Both accept and deny do nothing unless an offer is showing, so repeated
 * presses are ignored.
 */
using UnityEngine;

public class MsgToUser : MonoBehaviour {
	
	public TweenScale Tween;
	public AudioControl Aud;
	public UILabel description;
	bool expanded = false;
	
	public Mission_Trigger target_mission;
	public property_event Property_mission;
	public int mode;
	
	
	void OnAwake () {
	Tween.ResetToBeginning();
	}
	 // Use this for initialization
	 void Start(){
	 Tween.ResetToBeginning();
	 }
	
	//msg integration
	
	
	public void Send_Mission(string msg, Mission_Trigger self)
	{
	mode = 1;
	description.text = msg;
	Tween.ResetToBeginning();
	Tween.PlayForward();
	Aud.mission_note_sound();
	expanded = true;
	// A new offer replaces the stored sender.
	target_mission = self;
	}
	
	public void Send_Property(string msg, property_event self)
	{
	mode = 2;
	description.text = msg;
	Tween.ResetToBeginning();
	Tween.PlayForward();
	Aud.mission_note_sound();
	expanded = true;
	Property_mission = self;
	}
	
	public void accept_mission(){
	if(expanded){
	Aud.accept_mission_sound();
	finished();
	if(mode == 1)
	{
	target_mission.accepted();
	} 
	
	if(mode == 2)
	{
	Property_mission.accepted();
	}
	
	expanded = false;}
	}
	
	public void deny_mission(){
	if(expanded){
	Aud.deny_mission_sound();
	finished();
	expanded = false;
	}
	}
	
	public void finished(){
	Tween.PlayReverse();
	}
	
}
