/*
 * Plays a mission clip by setting it on the one shared AudioSource and starting playback; the
 * three methods differ only in the clip.
 */
using UnityEngine;

public class AudioControl : MonoBehaviour {
	public AudioSource source;
	public AudioClip mission_note;
	public AudioClip accept_mission;
	public AudioClip deny_mission;
	
	public void mission_note_sound(){
	source.clip = mission_note;
	source.Play();
	}
	
	public void accept_mission_sound(){
	source.clip = accept_mission;
	source.Play();
	}
	
	public void deny_mission_sound(){
	source.clip = deny_mission;
	source.Play();
	}
}
