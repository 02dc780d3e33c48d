/*
 * Drives the example host as a player would: each test makes a fresh Game, types command lines
 * through Game.Run and then inspects objects by name or the captured console output. Run here does
 * not catch errors as Main does, so a failing line fails the test. Objects live in the static
 * GameObject.all, and each new Game's level load destroys those not marked keep.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

// Each test starts the example's game on a new saved game and types lines as the player would.
public class GameTests {
	readonly StringWriter log = new StringWriter();
	Game game;

	/// <summary>
	/// GetTempFileName creates an empty file, so PlayerPrefs starts with no keys; setting file also
	/// drops values cached by an earlier test, and the console is captured so Debug.Log lines can
	/// be asserted.
	/// </summary>
	public GameTests() { PlayerPrefs.file = Path.GetTempFileName(); Console.SetOut(log); game = new Game(); }

	void Run(params string[] lines) { foreach (string line in lines) game.Run(line); }
	static T Get<T>(string name) where T : Component { return Game.Obj(name).GetComponent<T>(); }
	static Vector3 At(string name) { return Game.Obj(name).transform.position; }
	static bool On(string name) { return Game.Obj(name).activeInHierarchy; }
	static string Text(string name) { return Get<UILabel>(name).text; }
	string Log { get { return log.ToString(); } }
	static float Scale(string name) { return Game.Obj(name).transform.localScale.x; }

	[Fact]
	public void Start_puts_player_pivot_and_camera_at_the_spawn_point() {
		Vector3 spawn = new Vector3(10, 0, 20);
		Assert.Equal(spawn, At("Police"));
		Assert.Equal(spawn, At("Cam_Pivot"));
		Assert.Equal(spawn, At("Main_Camera"));
	}

	[Fact]
	public void Aiming_moves_the_pivot_over_frames_and_the_camera_follows_behind_and_above() {
		// change_mode 2 and one 0.05 s frame move the pivot only partway toward the aim point; 200
		// more frames (10 s) land it exactly, with the camera 0.5 up and 1.5 back along z.
		Run("Game_Manager change_mode 2", "frame");
		Vector3 aim = At("Aim_Point");
		Assert.InRange(Vector3.Distance(At("Cam_Pivot"), aim), 0.1f, 1.5f);
		Run("frame 200");
		Assert.Equal(aim, At("Cam_Pivot"));
		Assert.Equal(aim + new Vector3(0, 0.5f, -1.5f), At("Main_Camera"));
	}

	[Fact]
	public void The_alt_button_gets_into_a_spawned_car_and_out_at_the_step_out_point() {
		Game_Manager manager = Get<Game_Manager>("Game_Manager");
		Run("Game_Manager alt_btn_out");
		Assert.Equal(1, manager.control_mode);
		// After spawn_car and a press, the test expects Car_1 at the spawner, the pivot on it, the
		// car under control and Police hidden.
		Run("Player_Car_spawner_mission spawn_car", "Game_Manager alt_btn_out", "frame");
		Assert.Equal(At("Player_Car_spawner_mission"), At("Car_1"));
		Assert.Equal(At("Car_1"), At("Cam_Pivot"));
		Assert.True(Get<RCCCarControllerV2>("Car_1").canControl);
		Assert.False(Get<thrdcontroler>("Police").can_control);
		Assert.False(On("Police"));
		Run("Game_Manager alt_btn_out");
		// The step-out point moved with the car, so Police reappears at (38, 0, 20).
		Assert.Equal(At("Car_1_Step_Out"), At("Police"));
		Assert.Equal(1, manager.control_mode);
		Run("Game_Manager alt_btn_out");
		Assert.Equal(3, manager.control_mode);
		Run("Game_Manager alt_btn_out", "Game_Manager change_mode 2", "Game_Manager alt_btn_out");
		Assert.Equal(2, manager.control_mode);
	}

	[Fact]
	public void The_HUD_shows_the_saved_game_and_hands_on_health_and_accuracy() {
		// The scene starts with 1000 money, 100 health, accuracy 60 and only car1 owned, and the
		// test expects these on the labels, sprites, Damage_indicator and Shooting.
		Assert.Equal("1000", Text("Money"));
		Assert.Equal(Color.white, Get<UISprite>("Car1").color);
		Assert.Equal(Color.black, Get<UISprite>("Car2").color);
		Assert.Equal(100, Get<Damage_indicator>("Police").health);
		Assert.Equal(60, Get<Shooting>("Gun").chance_of_hitting);
	}

	[Fact]
	public void The_minimap_follows_the_pivot_at_its_own_height() {
		Run("Game_Manager change_mode 2", "frame 100");
		Assert.Equal(new Vector3(At("Cam_Pivot").x, 50, At("Cam_Pivot").z), At("MiniMap"));
	}

	[Fact]
	public void The_muzzle_flash_flickers_and_shakes_the_camera() {
		Run("on Muzzle", "frame 20");
		int flashes = 0;
		for (int i = 0; i < 20; i++) {
			Run("frame");
			bool flash = On("Muzzle_Light");
			flashes += flash ? 1 : 0;
			// The camera's default height of 1, plus a shake of 0.005 on a flash frame or minus
			// 0.005 otherwise, compared to 4 decimal places.
			Assert.Equal(At("Cam_Pivot").y + 1 + (flash ? 0.005f : -0.005f), At("Main_Camera").y, 4);
		}
		// Between 1 and 19 of the 20 frames lit: the light must both turn on and turn off.
		Assert.InRange(flashes, 1, 19);
	}

	[Fact]
	public void Walking_into_a_mission_offers_it_and_walking_out_closes_it() {
		// enter sends OnTriggerEnter with the Police collider; the message tween at scale 1 means
		// shown, and 0 after exit means closed.
		Run("enter Mission_1");
		Assert.Equal("Stop the robbery at the bank", Text("Description"));
		Assert.Equal(1, Scale("MsgToUser"));
		Run("exit Mission_1");
		Assert.Equal(0, Scale("MsgToUser"));
		Assert.Contains("Sound mission_note", Log);
		Assert.Contains("Sound deny_mission", Log);
	}

	[Fact]
	public void Accepting_mission_1_starts_it_with_immunity() {
		Run("enter Mission_1", "MsgToUser accept_mission");
		Assert.Contains("Analytics: Mission 1 / Started", Log);
		Assert.Equal(1, PlayerPrefs.GetInt("Missions_played"));
		Assert.Equal(1, Get<mission_control>("Missions").current_mission);
		Assert.True(On("Mission_1_Setup"));
		Assert.False(On("Mission_2_Setup"));
		Assert.True(Get<Damage_indicator>("Police").emune);
	}

	[Fact]
	public void A_mission_that_needs_a_car_says_No_Car_without_one_and_spawns_it_with_one() {
		Run("set Saves car1 false", "enter Mission_2", "MsgToUser accept_mission");
		Assert.Contains("No Car", Log);
		Assert.Equal(0, Get<mission_control>("Missions").current_mission);
		Assert.False(On("Car_1"));
		Run("set Saves car1 true", "enter Mission_2", "MsgToUser accept_mission");
		Assert.Equal(2, Get<mission_control>("Missions").current_mission);
		Assert.True(On("Car_1"));
		Assert.False(Get<Damage_indicator>("Police").emune);
	}

	[Fact]
	public void The_missions_list_opens_closes_and_jumps_to_a_mission() {
		Run("Missions_List open_close");
		Assert.True(On("Missions_List_Panel"));
		Run("Missions_List jump_to_mission 2", "Missions_List open_close");
		Assert.False(On("Missions_List_Panel"));
		Assert.True(On("Mission_2_Setup"));
	}

	[Fact]
	public void A_property_is_bought_or_the_no_money_window_shows() {
		// 1000 - 400 = 600 after the house; the store at 600 leaves 0, so the garage at 300 is
		// refused.
		Run("enter House", "MsgToUser accept_mission");
		Assert.Equal("600", Text("Money"));
		Assert.Equal("1", Text("Houses_Owned"));
		Run("enter Store", "MsgToUser accept_mission", "enter Garage", "MsgToUser accept_mission");
		Assert.Equal("1", Text("Stores_Owned"));
		Assert.Equal("0", Text("Garages_Owned"));
		Assert.True(On("No_Money_Window"));
	}

	[Fact]
	public void A_completed_mission_adds_the_money_and_brings_the_HUD_back() {
		// The frame lets the newly active Mission_status run Awake, Start and Update before it is
		// checked.
		Run("set Mission_status complete true", "set Mission_status money_earned 500", "on Mission_status", "frame");
		Assert.True(On("Complete"));
		Assert.False(On("Main_GUI"));
		Assert.Equal("Money Earned: 500", Text("Money_Earned"));
		Run("Mission_status close_this");
		Assert.Equal(1500, Get<Save_score>("Saves").Money);
		Assert.True(On("Main_GUI"));
		Assert.False(On("Mission_status"));
	}

	[Fact]
	public void The_rating_pop_up_holds_the_continue_button_until_closed() {
		// Set in memory before the mission ends; with 3 missions played, the rating pop-up takes
		// the place of Complete.
		PlayerPrefs.SetInt("Missions_played", 3);
		Run("set Mission_status complete true", "on Mission_status", "frame", "Mission_status show_continue_btn");
		Assert.True(On("Rating"));
		Assert.False(On("Complete"));
		Assert.Equal(0, Scale("Continue"));
		Run("Mission_status close_rating_pop_up");
		Assert.True(On("Complete"));
		Assert.Equal(1, Scale("Continue"));
	}

	[Fact]
	public void A_failed_mission_reloads_the_level() {
		GameObject hud = Game.Obj("Main_GUI");
		Run("on Mission_status", "frame");
		Assert.True(On("Failed"));
		Run("Mission_status close_this");
		// The old HUD object was destroyed by the reload, while a new Main_GUI was built in its
		// place.
		Assert.False(hud);
		Assert.True(On("Main_GUI"));
		Assert.False(On("Mission_status"));
	}

	[Fact]
	public void The_pause_menu_buys_armor_and_health_within_the_caps_and_money() {
		Save_score saves = Get<Save_score>("Saves");
		Run("Pause_Menu buy_armor1");
		Assert.Equal("500", Text("Money"));
		// 5000 - 500 - 900 = 3600: both armor buys go through and armor ends at 300.
		Run("set Saves Money 5000", "set Saves Armor 250", "Pause_Menu buy_armor1", "set Saves Armor 150", "Pause_Menu buy_armor2");
		Assert.Equal(300, saves.Armor);
		Assert.Equal(3600, saves.Money);
		// At full health buy_health costs nothing; from 40 it restores 100 for 300, leaving 3300.
		Run("Pause_Menu buy_health");
		Assert.Equal(3600, saves.Money);
		Run("set Saves Health 40", "Pause_Menu buy_health");
		Assert.Equal("100", Text("Health"));
		Assert.Equal(3300, saves.Money);
		// 100 is less than the 900 price: nothing is taken and the no-money window opens.
		Run("set Saves Money 100", "Pause_Menu buy_armor2");
		Assert.Equal(100, saves.Money);
		Assert.True(On("No_Money_Window"));
	}

	[Fact]
	public void Quality_and_view_toggle_their_text_level_and_far_clip() {
		// One toggle of each gives fast quality (level 1) and a far clip of 80; a second brings
		// back far view and 110.
		Run("Pause_Menu quality_settings", "Pause_Menu view_settings");
		Assert.Equal("Quality : Fast", Text("Quality"));
		Assert.Contains("Quality level 1", Log);
		Assert.Equal(80, Get<Camera>("Main_Camera").farClipPlane);
		Run("Pause_Menu quality_settings", "Pause_Menu view_settings");
		Assert.Equal("View : Far", Text("View"));
		Assert.Equal(110, Get<Camera>("Main_Camera").farClipPlane);
	}

	[Fact]
	public void Save_and_quit_ends_the_run_and_the_next_start_comes_back_with_the_game() {
		Run("set Saves Money 777", "Pause_Menu save_and_quit");
		Assert.True(Application.quit);
		// Reassigning the same path drops the cached values, so the new Game reads what Save wrote
		// to disk.
		PlayerPrefs.file = PlayerPrefs.file;
		game = new Game();
		Assert.Equal("777", Text("Money"));
	}

	[Fact]
	public async Task The_registration_id_is_sent_to_the_house_ads_server() {
		// Port 0 picks a free local port, and houseadslink points at it for this test only.
		TcpListener server = new TcpListener(IPAddress.Loopback, 0);
		server.Start();
		string link = vg_interstitial.houseadslink;
		vg_interstitial.houseadslink = "http://localhost:" + ((IPEndPoint)server.LocalEndpoint).Port;
		// Accepts one connection, reads the request line and answers an empty 200 so that WWW gets
		// its reply.
		Task<string> request = Task.Run(() => {
			using TcpClient client = server.AcceptTcpClient();
			string line = new StreamReader(client.GetStream()).ReadLine();
			client.GetStream().Write(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 0\r\n\r\n"));
			return line;
		});
		try { Run("Push Start"); }
		finally { vg_interstitial.houseadslink = link; server.Stop(); }
		Assert.Matches(@"^GET /androidpush\.php\?savedevicecode=\w+&bid=com\.program\.police&deviceid=\S+ HTTP", await request);
	}

	[Fact]
	public void With_no_sender_id_the_registration_failure_is_logged() {
		string id = vg_interstitial.GAndroidPushNotId;
		// An empty sender id makes NativeGCM.RegisterDevice report failure instead of an id.
		vg_interstitial.GAndroidPushNotId = "";
		try { Run("Push Start"); }
		finally { vg_interstitial.GAndroidPushNotId = id; }
		Assert.Contains("OnFailedToRegisterDevice fired", Log);
	}

	[Fact]
	public void A_tapped_notification_opens_the_store_page_or_the_url() {
		// Each push line becomes one notification that is both received and tapped.
		Run("push action=opengame actioninfo=com.other.game", "push action=openurl actioninfo=http://localhost/news");
		Assert.Contains("OpenURL market://details?id=com.other.game", Log);
		Assert.Contains("OpenURL http://localhost/news", Log);
		Assert.Contains("notification[\"action\"] -> openurl", Log);
	}
}
