/*
 * Switches the player between walking, aiming and driving, moving the camera and controls to
 * match. change_mode sets the camera target, distance, height and damping and toggles the
 * on-screen buttons, then start_transaction records where the camera pivot starts. Each frame,
 * Update slides the pivot from that start toward the target and passes the pivot, distance, height
 * and damping to Cam. getInCar does nothing until Car_Chosen has been called with state true,
 * since that call supplies the car, its controller, the step-out point and the car camera distance
 * and height.
 */
using UnityEngine;


public class Game_Manager : MonoBehaviour {
	public SmoothFollow Cam;
	public thrdcontroler player_control;
	public RCCCarControllerV2 car_control;
	public Shooting Gun;
	public GameObject player_model;
	public GameObject player;
	public GameObject player_aim_point;
    public GameObject player_car;
	public GameObject stepOut;
	public GameObject special_vehicles_pivot;
	public bool special_vehicle=false;
	public int control_mode = 1;
	public Transform campivot;
	public float cam_speed;
	float startTime;
    float journeyLength;
	Vector3 starting_point;
	bool active_car=false;

	public Transform target_player;
	public Transform Target_toshootAt;
	
	//buttons
	public GameObject alt_control; //on_off (in car /people)
	public GameObject shooting_sprite; //on_off (people)
	public GameObject inout_sprite;// on_off (in car people)


	float distance;
	float height;
	float current_dis;
	float current_height;
	
    float cam_dis;
	float cam_height;
	float rotation_damping;
	
	float car_dis;
	float car_height;
	
	// Use this for initialization
	void Start () {
		// Turning the model off and on again makes Unity run OnDisable and then OnEnable on its
		// components before mode 1 is set.
		player_model.SetActive(false);
		player_model.SetActive(true);
		
		change_mode(1);
		
	}
		
	// Update is called once per frame
	void Update () {
	
		if(!target_player){return;}
		
		//transaction code 
		float distCovered = (Time.time - startTime) * cam_speed;
		// Fraction of the move done: with cam_speed 2 and journeyLength 5, one second in gives
		// 0.4; Lerp clamps anything past 1, so the pivot then stays on the target.
		float fracJourney = distCovered / journeyLength;
		
		// Beyond 10 units the pivot jumps straight to the target instead of gliding.
		if(Vector3.Distance(campivot.position,target_player.position)>10){ campivot.position = target_player.position;}else
		{
		campivot.position = Vector3.Lerp(starting_point,target_player.position, fracJourney);
		campivot.rotation = target_player.rotation;
		}
		
		// Mathf.Lerp clamps its t to 0..1, so once Time.time reaches 1 these give distance and
		// height outright.
		cam_dis = Mathf.Lerp(current_dis,distance,Time.time);
		cam_height = Mathf.Lerp(current_height,height,Time.time);
		
		
		Cam.change_targets(campivot,cam_dis,cam_height,rotation_damping);
	}
	
	public void start_transaction(){
	
	 starting_point = campivot.position;
	 startTime = Time.time;
	 journeyLength = Vector3.Distance(starting_point,target_player.position);
	}
	
	//change_mode
	public void change_mode(int mode){ //  1 is basic player , 2 is aqua gun , 3 is driving cars

		if(mode==1)
		{
			target_player = player.transform;
			distance = 2.0f;
			height = 1.0f;
			rotation_damping = 1.5f;
			Gun.aiming = false;
			Target_toshootAt = player_model.transform;
			alt_control.SetActive(true);
			inout_sprite.SetActive(true);
			shooting_sprite.SetActive(false);
		}
		
		if(mode==2)
		{
			alt_control.SetActive(true);
			inout_sprite.SetActive(false);
			shooting_sprite.SetActive(true);
			target_player = player_aim_point.transform;
			distance = 1.5f;
			height = 0.5f;
			rotation_damping = 4.0f;
			Gun.aiming = true;
		}
		
		if(mode==3)
		{
			alt_control.SetActive(false);
			inout_sprite.SetActive(true);
			shooting_sprite.SetActive(false);
			if(special_vehicle){target_player = special_vehicles_pivot.transform;} else
			  {target_player = player_car.transform;}
			distance = car_dis;
			height = car_height;
			rotation_damping = 1.5f;
			Gun.aiming = false;
			Target_toshootAt = target_player;
		}
		


	control_mode = mode;
   start_transaction();
	} // end main stuff for switching cams





	public void getInCar()
	{
	if(!active_car){return;}
	change_mode(3);
	alt_control.SetActive(false);
	player_control.can_control = false;
	car_control.canControl = true;
	player_model.SetActive(false);
	}

	public void getOutCar()
	{
	change_mode(1);
	alt_control.SetActive(true);
	player_control.can_control = true;
	car_control.canControl = false;
	player_model.SetActive(true);
	player_model.transform.position = stepOut.transform.position;
	player_model.transform.rotation = stepOut.transform.rotation;
	}
	
	
	/// <summary>
	/// In aiming mode (2) the button does nothing.
	/// </summary>
	public void alt_btn_out(){
	
	if(control_mode == 3)
	{
	  getOutCar();
	} else
	{
	if(control_mode==1)
	{
	getInCar();
    }
	
	}
	
	}
	
	
	public void Car_Chosen(GameObject car, GameObject pivot, bool state, float dist, float high)
	{
		car_dis = dist;
		car_height = high;
		stepOut = pivot;
		active_car = state;
		player_car = car;
		car_control = player_car.GetComponent<RCCCarControllerV2>();
	}
	
} // end main bracket
