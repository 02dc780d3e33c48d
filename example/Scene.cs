// The game's scene, built in code as the engine would load it: every script of src/ on its object,
// with its fields joined. The host (Game) loads it, and so do the tests.
using UnityEngine;

/// <summary>
/// The three fields carry objects from Build to Mission and Property, so Build assigns saves, gui
/// and msg before it calls those helpers.
/// </summary>
public static class Scene {
	static MsgToUser msg;
	static Save_score saves;
	static Main_structor_GUI gui;

	/// <summary>
	/// Positions are world positions, set after parenting: Aim_Point is made at (0.5, 1.5, 0) while
	/// Police is at the origin, and if Police is later moved to (10, 0, 20), Transform.position
	/// carries it to (10.5, 1.5, 20).
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0) {
		GameObject g = new GameObject(name);
		if (parent) g.transform.SetParent(parent.transform);
		g.transform.position = new Vector3(x, y, z);
		return g;
	}

	/// <summary>
	/// Returns the new component; callers reach its object through gameObject.
	/// </summary>
	static T Add<T>(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0) where T : Component, new() {
		return Obj(name, parent, x, y, z).AddComponent<T>();
	}

	static GameObject Off(GameObject g) { g.SetActive(false); return g; }

	/// <summary>
	/// Objects are created in the order that Wake later visits them, and every object starts active
	/// unless it is passed through Off.
	/// </summary>
	public static void Build() {
		// the spawn point first, so that the player stands there before the camera takes its target
		Player_Spanwer spawn = Add<Player_Spanwer>("Spawn_Point", null, 10, 0, 20);
		spawn.transform.rotation = Quaternion.Euler(0, 90, 0);
		GameObject police = spawn.player = Obj("Police");
		// The host's enter and exit lines pass this collider to the triggers.
		police.AddComponent<Collider>();
		GameObject aim = Obj("Aim_Point", police, 0.5f, 1.5f, 0);
		Shooting gun = Add<Shooting>("Gun", police, 0.3f, 1.2f, 0.5f);
		GameObject pivot = spawn.cam_pivot = Obj("Cam_Pivot");
		GameObject cam = spawn.cam = Obj("Main_Camera", null, 0, 5, -10);
		SmoothFollow follow = cam.AddComponent<SmoothFollow>();
		Add<MiniMap>("MiniMap", null, 0, 50, 0).cam_pivot = pivot.transform;

		// the muzzle flash: on while the gun fires
		Muzzle_Control muzzle = Add<Muzzle_Control>("Muzzle", gun.gameObject, 0.3f, 1.2f, 0.9f);
		muzzle.muzzle_front = Obj("Muzzle_Front", muzzle.gameObject).transform;
		muzzle.muzzle_side1 = Obj("Muzzle_Side1", muzzle.gameObject).transform;
		muzzle.muzzle_side2 = Obj("Muzzle_Side2", muzzle.gameObject).transform;
		muzzle.muzzle_light = Obj("Muzzle_Light", muzzle.gameObject);
		muzzle.cam_smooth = follow;
		muzzle.affect_cam = true;
		// Muzzle is a child of Gun, and turning it off also hides its four children through
		// activeInHierarchy.
		Off(muzzle.gameObject);

		// Everything parented to hud goes out of sight with it when Main_GUI is turned off.
		GameObject hud = Obj("Main_GUI");
		gui = hud.AddComponent<Main_structor_GUI>();
		gui.Money_txt = Add<UILabel>("Money", hud);
		gui.Health_txt = Add<UILabel>("Health", hud);
		gui.Armor_txt = Add<UILabel>("Armor", hud);
		gui.car1 = Add<UISprite>("Car1", hud);
		gui.car2 = Add<UISprite>("Car2", hud);
		gui.car3 = Add<UISprite>("Car3", hud);
		gui.car4 = Add<UISprite>("Car4", hud);
		gui.car5 = Add<UISprite>("Car5", hud);
		gui.houses_Owned = Add<UILabel>("Houses_Owned", hud);
		gui.stores_owned = Add<UILabel>("Stores_Owned", hud);
		gui.garages_owned = Add<UILabel>("Garages_Owned", hud);
		gui.houses_income = Add<UILabel>("Houses_Income", hud);
		gui.stores_income = Add<UILabel>("Stores_Income", hud);
		gui.garages_income = Add<UILabel>("Garages_Income", hud);
		gui.no_money_window = Off(Obj("No_Money_Window", hud));
		gui.police_damage = police.AddComponent<Damage_indicator>();
		gui.shooting_script = gun;

		saves = gui.saves = Add<Save_score>("Saves");
		saves.MainGUI = gui;
		// These are the starting game: Save_score.Start keeps each one only where PlayerPrefs
		// holds no value under that field's name.
		saves.Money = 1000;
		saves.Health = 100;
		// Only car1 is owned, so the HUD test expects Car1 white and Car2 black.
		saves.car1 = true;
		saves.accuracy = 60;
		saves.damage = 25;
		saves.current_car = 1;
		saves.cam_view = 110;

		Game_Manager manager = Add<Game_Manager>("Game_Manager");
		manager.Cam = follow;
		manager.player_control = police.AddComponent<thrdcontroler>();
		manager.Gun = gun;
		manager.player_model = manager.player = police;
		manager.player_aim_point = aim;
		manager.campivot = pivot.transform;
		manager.cam_speed = 5;
		manager.alt_control = Obj("Alt_Control", hud);
		manager.shooting_sprite = Obj("Shooting_Sprite", hud);
		manager.inout_sprite = Obj("InOut_Sprite", hud);

		// the player's car, parked out of sight until spawned
		Player_car_spawner cars = Add<Player_car_spawner>("Player_Car_spawner_mission", null, 40, 0, 20);
		// Off and far away until spawn_car moves it to the spawner at (40, 0, 20).
		GameObject car = Obj("Car_1", null, 0, 0, -100);
		car.AddComponent<RCCCarControllerV2>();
		// The four arrays line up by index with one entry each, so only current_car 1 has a car.
		cars.cars = new[] { Off(car) };
		// A child of the car, so it moves with it: the car's jump from (0, 0, -100) to (40, 0, 20)
		// puts it at (38, 0, 20).
		cars.step_outs = new[] { Obj("Car_1_Step_Out", car, -2, 0, -100) };
		cars.cam_distance = new[] { 5f };
		cars.cam_height = new[] { 2f };
		cars.saves = saves;
		cars.manager = manager;

		AudioControl aud = Add<AudioControl>("Audio");
		aud.source = aud.gameObject.AddComponent<AudioSource>();
		// Only names; AudioSource.Play logs "Sound " and this name, which the tests look for.
		aud.mission_note = new AudioClip { name = "mission_note" };
		aud.accept_mission = new AudioClip { name = "accept_mission" };
		aud.deny_mission = new AudioClip { name = "deny_mission" };
		msg = Add<MsgToUser>("MsgToUser");
		msg.Tween = msg.gameObject.AddComponent<TweenScale>();
		msg.Aud = aud;
		msg.description = Add<UILabel>("Description", msg.gameObject);

		mission_control missions = Add<mission_control>("Missions");
		// Set-ups 1 and 2 by index, both off until reset_missions turns one on.
		missions.missions = new[] { Off(Obj("Mission_1_Setup", missions.gameObject)), Off(Obj("Mission_2_Setup", missions.gameObject)) };
		Mission(Add<Mission_Trigger>("Mission_1", null, 30, 0, 20), 1, "Stop the robbery at the bank", false);
		Mission(Add<Mission_Trigger>("Mission_2", null, 30, 0, 40), 2, "Chase the getaway car (needs a car)", true);
		Missions_List list = Add<Missions_List>("Missions_List");
		list.mission_list = Off(Obj("Missions_List_Panel", list.gameObject));
		Obj("1", list.mission_list);
		Obj("2", list.mission_list);
		Mission(list.gameObject.AddComponent<Mission_Trigger>(), 0, "", false);

		// Prices against the starting 1000: the house leaves 600, the store then 0, and the garage
		// at 300 is refused.
		Property("House", 1, 400, 20, 0);
		Property("Store", 2, 600, 40, 20);
		Property("Garage", 3, 300, 10, 40);

		Mission_status status = Add<Mission_status>("Mission_status");
		status.Main_GUI = hud;
		status.saves = saves;
		status.money = Add<UILabel>("Money_Earned", status.gameObject);
		status.comp_s = Off(Obj("Complete", status.gameObject));
		status.failed_s = Off(Obj("Failed", status.gameObject));
		status.rating = Off(Obj("Rating", status.gameObject));
		status.but = Add<TweenScale>("Continue", status.gameObject);
		// The Continue button starts at its tween's from scale, which defaults to zero.
		status.but.transform.localScale = status.but.from;

		Pause_Menu pause = Add<Pause_Menu>("Pause_Menu");
		pause.saves = saves;
		pause.MainGUI = gui;
		pause.quality_txt = Add<UILabel>("Quality", pause.gameObject);
		pause.quality_txt.text = "Quality : High";
		pause.view_txt = Add<UILabel>("View", pause.gameObject);
		pause.view_txt.text = "View : Far";
		pause.Main_Cam = cam.AddComponent<Camera>();
		pause.armor1_price = 500;
		pause.armor2_price = 900;
		pause.health_price = 300;

		Add<NativeGCMListener>("Push");
		Add<NativeNotificationListener>("Notifications");
	}

	/// <summary>
	/// Uses msg and saves, so it must run after both are built.
	/// </summary>
	static void Mission(Mission_Trigger m, int num, string description, bool car) {
		m.mission_num = num;
		m.mission_description = description;
		m.car_requiered = car;
		m.msg_GUI = msg;
		m.saves = saves;
	}

	/// <summary>
	/// Every property sits at x 50; "House" with 400 reads "Buy this house for 400".
	/// </summary>
	static void Property(string name, int type, int price, int income, float z) {
		property_event p = Add<property_event>(name, null, 50, 0, z);
		p.property_type = type;
		p.property_description = "Buy this " + name.ToLower() + " for " + price;
		p.price = price;
		p.income = income;
		p.msg_GUI = msg;
		p.saves = saves;
		p.MainGUI = gui;
	}
}
