/*
 * Flashes a muzzle effect. A countdown hits zero about every 0.08 seconds; on that frame the light
 * and flash parts are shown and the front is spun 100 degrees, and on every other frame they are
 * hidden.
 */
using UnityEngine;



public class Muzzle_Control : MonoBehaviour {

	public Transform muzzle_front;
	
	public Transform muzzle_side1;
	public Transform muzzle_side2;
	/// <summary>
	/// The larger starting value delays the first flash.
	/// </summary>
	public float flicker = 0.45F;
	
	public GameObject muzzle_light;
	
	public SmoothFollow cam_smooth;
	public bool affect_cam = false;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		flicker -= Time.deltaTime;
	
		if(flicker<=0)
		{
		flicker = 0.08f;
		
		// Shakes the camera by +0.005 on the flash frame and by -0.005 on each hidden frame.
		if(affect_cam){cam_smooth.shake_cam(0.005f);}
		
		muzzle_front.Rotate(0,0,100);
			
		muzzle_light.SetActive(true);
		muzzle_front.gameObject.SetActive(true);
		muzzle_side1.gameObject.SetActive(true);
		muzzle_side2.gameObject.SetActive(true);
		
		} else
		{
		
		if(affect_cam){cam_smooth.shake_cam(-0.005f);}
		
		
		muzzle_light.SetActive(false);
		muzzle_front.gameObject.SetActive(false);
		muzzle_side1.gameObject.SetActive(false);
		muzzle_side2.gameObject.SetActive(false);
		}
		
		
	}
	
}
