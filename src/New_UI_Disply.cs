/*
 * Refreshes a flight heads-up display each frame from two scene objects: a controller link that
 * carries ConnectionStatus and BtnReceiver, and the vehicle that carries Solo_Behavior. LateUpdate
 * first debounces the controller's button status, then writes distance and altitude in the chosen
 * units and picks the status label. It then calls Battery_UI, Range_UI, Camera_UI and Cable_Cam in
 * that order, and finally eases the telemetry bar and arrow panel toward their shown or hidden
 * positions. Camera_UI and record_video share the recording flags, and Cable_Cam keeps its prompt
 * timer in pos_set_time and time_once across frames. Start must run first, because it looks up
 * artoo_controller by name.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class New_UI_Disply : MonoBehaviour {
	
	public Transform artoo_controller;				// Artoo Link
	public Transform Solo_Vehicle;					// Solo Transform
	
	public Transform dist_to_home_text;				// Dist to Home Text
	public Transform dist_to_home_units_text;		// Dist to Home Units Text
	public Transform altitude_text;					// Altitude Text
	public Transform altitude_units_text;			// Altitude Units Text
	/// <summary>
	/// Overwritten every frame in LateUpdate (3.281 when unit_imperial is set, otherwise 1), so any
	/// value set in the Inspector has no effect.
	/// </summary>
	public float unit_convert_dist;					// Unit Conversion Distance
	public bool unit_imperial;						// Imperial or Metric

	public Transform battery_percentage_text;		// Battery Status Text
	/// <summary>
	/// Recomputed by Battery_UI every frame from the vehicle's Energy_used; it can go negative once
	/// Energy_used passes 1800.
	/// </summary>
	public int battery_percentage;					// Battery Status Number
	/// <summary>
	/// Battery_UI leaves exactly one of these active, so all six slots must be assigned or it
	/// throws.
	/// </summary>
	public Transform[] battery_status = new Transform[6];// Battery Colored Status Image: 0 = Empty, 1 = 0-20%, 2 = 20-40%, 3 = 40-60%, 4 = 60-80%, 5 = 80-100%
	
	/// <summary>
	/// Recomputed by Range_UI every frame from controller_distance, scaled by the vehicle's height.
	/// </summary>
	public float wifi_range_dist;					// Controller Feedback Distance
	/// <summary>
	/// Range_UI leaves exactly one of these active; all seven slots must be assigned.
	/// </summary>
	public Transform[] range_wifi = new Transform[7];	// Imageses for Wifi: 0 = No Range, 1 = Very Week, 2 = Week, 3 = Medium, 4 = Strong, 5 = Very Strong, 6 = Max Range
	
	public Transform camera_video_button;			// Camera Video Button
	public Transform camera_video_button_rec;		// Camera Record Button
	public Transform camera_video_icon;				// Button Icon
	public Transform camera_rec_text;				// Video Record Time Text

	public Transform connection_dialog;				// Connection Dialog Text
	public Transform connection_GUI_FL;				// Connection GUI Flashing
	public Transform connection_GUI_DC;				// Connection GUI Disconnected
	public Transform connection_GUI_CC;				// Connection GUI Cable Cam
	public Transform status_button_text;			// Status Button Text
	
	public Transform Cable_Cam_GUI;					// Cable Cam GUI
	public Transform Cable_Cam_Text_Number;			// When Cable Cam Mode is active:  Number in Circle
	public Transform Cable_Cam_Text_Discription;	// When Cable Cam Mode is active:  Discription Text
	public Transform Cable_Cam_Set_GUI;				// When Cable Cam Mode is active:  "Next Position. Press A"
	public Transform Cable_Cam_Slider;				// When Cable Cam Mode is activ:   Transition Slider

	public Transform artoo_camera;					// Artoo Camera
	
	public Transform telemetry_bar;					// Telemetry Bar
	public Transform telemetry_bar_toggle_button;	// Telemetry Toggle Button
	/// <summary>
	/// Start sets this to true. True eases the bar toward y -32.5 and enables artoo_camera; false
	/// eases it toward y 35 and disables the camera.
	/// </summary>
	public bool toggle_tele;						// Toggle Telemetry

	public Transform arrow_panel;					// Arrow Panel
	
	public Transform CC_RD;							// When Cable Cam Mode is active:  Right Dial
	public Transform CC_LD;							// When Cable Cam Mode is active:  Left Dial
	public Transform CC_RA;							// When Cable Cam Mode is active:  Right Arrow
	public Transform CC_LA;							// When Cable Cam Mode is active:  Left Arrow
	
	/// <summary>
	/// Time at which the current three-second cable cam confirmation message started.
	/// </summary>
	private float pos_set_time;						// Time Delay
	/// <summary>
	/// Set when the first-position timer is stamped, so that pos_set_time is taken only once per
	/// stage.
	/// </summary>
	private bool time_once = false;					// Time Delay bool
	/// <summary>
	/// Turns false only after ConnectionStatus.button_status has stayed false for more than two
	/// seconds; any frame with button_status true restores it.
	/// </summary>
	public bool artoo_button_recieve = true;		// Check if the apropraite code is acceptted by Artoo

	// Recording
	private bool button_Click_once = false;
	/// <summary>
	/// Set and cleared only by record_video; while true, Camera_UI writes the elapsed time to
	/// camera_rec_text.
	/// </summary>
	public bool Record_video = false;
	/// <summary>
	/// Time.time when recording was last toggled; Camera_UI subtracts it to get the elapsed time.
	/// </summary>
	private float Rec_Time_S = 0.0f;
	private float Rec_Time = 0.0f;
	private string Minutes_T;
	private string Seconds_T;
	private string Hours_T;
	private string Frames_T;
	
	public Transform Connect_Text;					// Connect to Artoo Wifi
	public Transform Connect_TextT;					// Text For Connect to Artoo Wifi

	/// <summary>
	/// Latch that stamps button_status_time only on the first frame of a run of false button_status
	/// values.
	/// </summary>
	public bool button_status_once = false;			// Check button status, only once
	public float button_status_time;				// Time it takes to check button Status

	public virtual void Start () {
		// GameObject.Find searches only active objects. If none is named "Controller_Link",
		// reading .transform throws and every later frame fails on artoo_controller.
		artoo_controller = GameObject.Find("Controller_Link").transform;

		toggle_tele = true;
	}

	public virtual void LateUpdate () {
		// Debounce example: button_status goes false at t=10, so button_status_time becomes 10,
		// and from t just past 12 artoo_button_recieve is false. A true value at any point resets
		// both.
		if(!artoo_controller.GetComponent<ConnectionStatus>().button_status){
			if(!button_status_once){
				button_status_once = true;
				button_status_time = Time.time;
			}
			if(Time.time > button_status_time + 2){
				artoo_button_recieve = false;
			}
		}else{
			button_status_once = false;
			artoo_button_recieve = true;
		}
		
		// Runs every frame, so switching unit_imperial at runtime relabels and rescales both
		// readouts on the next frame.
		if(unit_imperial){
			unit_convert_dist = 3.281f;
			((Text)(dist_to_home_units_text.GetComponent(typeof(Text)))).text = "FT";
			((Text)(altitude_units_text.GetComponent(typeof(Text)))).text = "FT";
		}else{
			unit_convert_dist = 1;
			((Text)(dist_to_home_units_text.GetComponent(typeof(Text)))).text = "M";
			((Text)(altitude_units_text.GetComponent(typeof(Text)))).text = "M";
		}

		((Text)(dist_to_home_text.GetComponent(typeof(Text)))).text = (Solo_Vehicle.GetComponent<Solo_Behavior>().home_distance_hor*unit_convert_dist).ToString("f0");
		((Text)(altitude_text.GetComponent(typeof(Text)))).text = (Solo_Vehicle.position.y*unit_convert_dist).ToString("f0");

		// The controller counts as connected only when the sticks report in and the debounced
		// button flag is still true.
		if(artoo_controller.GetComponent<ConnectionStatus>().sticks_status && artoo_button_recieve){
			Connect_Text.gameObject.SetActive(false);
			((Text)(status_button_text.GetComponent(typeof(Text)))).fontSize = 25;
			((Text)(status_button_text.GetComponent(typeof(Text)))).color = Color.white;
			
			// Cable cam mode is checked before sm_mode, so it decides the label whatever sm_mode
			// holds. sm_mode 4 gives "RETURN HOME", 6 gives "LAND", and any other value gives
			// "FLY".
			if(Solo_Vehicle.GetComponent<Solo_Behavior>().Cable_cam_mode){
				((Text)(status_button_text.GetComponent(typeof(Text)))).text = "CABLE CAM";
				connection_GUI_FL.gameObject.SetActive(false);
				connection_GUI_DC.gameObject.SetActive(false);
				Connect_Text.gameObject.SetActive(false);
			}else if (Solo_Vehicle.GetComponent<Solo_Behavior>().sm_mode == 4){
				((Text)(status_button_text.GetComponent(typeof(Text)))).text = "RETURN HOME";
				connection_GUI_DC.gameObject.SetActive(false);
				connection_GUI_CC.gameObject.SetActive(false);
				Connect_Text.gameObject.SetActive(false);
			}else if (Solo_Vehicle.GetComponent<Solo_Behavior>().sm_mode == 6){
				((Text)(status_button_text.GetComponent(typeof(Text)))).text = "LAND";
				connection_GUI_DC.gameObject.SetActive(false);
				connection_GUI_CC.gameObject.SetActive(false);
				Connect_Text.gameObject.SetActive(false);
			}else{
				((Text)(status_button_text.GetComponent(typeof(Text)))).text = "FLY";
				connection_GUI_DC.gameObject.SetActive(false);
				connection_GUI_CC.gameObject.SetActive(false);
				Connect_Text.gameObject.SetActive(false);
			}

		}	
		else
		{
			// The connect prompt appears only when both statuses are false. If just one link is
			// down, the prompt stays hidden but the label still reads DISCONNECTED.
			if(!artoo_controller.GetComponent<ConnectionStatus>().sticks_status && !artoo_controller.GetComponent<ConnectionStatus>().button_status){
				((Text)(Connect_TextT.GetComponent(typeof(Text)))).text = "Connect your device to your Solo Controller's Wifi";
				Connect_Text.gameObject.SetActive(true);
			}else{
				Connect_Text.gameObject.SetActive(false);
			}

			((Text)(status_button_text.GetComponent(typeof(Text)))).fontSize = 25;
			((Text)(status_button_text.GetComponent(typeof(Text)))).color = Color.grey;
			((Text)(status_button_text.GetComponent(typeof(Text)))).text = "DISCONNECTED";
			connection_GUI_FL.gameObject.SetActive(false);
			connection_GUI_DC.gameObject.SetActive(false);
			connection_GUI_CC.gameObject.SetActive(false);
		}

		// These calls run after the connection block on every frame, whatever the connection
		// state.
		Battery_UI();
		Range_UI();
		Camera_UI();
		Cable_Cam();
		
		// Mathf.Lerp with 10*deltaTime moves a fixed share of the remaining gap each frame. At 60
		// fps, about 0.167 of the 67.5-unit gap between -32.5 and 35 gives roughly an 11.25-unit
		// first step. Lerp clamps t to 1, so at below 10 fps the bar snaps straight to its target.
		if(!toggle_tele){
			float fleft_float_posy = Mathf.Lerp(telemetry_bar.gameObject.GetComponent<RectTransform>().anchoredPosition.y, 35, 10 * Time.deltaTime);
			Vector2 fleft_vec2_y = telemetry_bar.gameObject.GetComponent<RectTransform>().anchoredPosition;
			telemetry_bar.gameObject.GetComponent<RectTransform>().anchoredPosition 		= fleft_vec2_y = new Vector2(fleft_vec2_y.x, fleft_vec2_y.y = fleft_float_posy);
			
			int	float_rotz = 0;
			Quaternion float_rot = telemetry_bar_toggle_button.gameObject.GetComponent<RectTransform>().rotation;
			telemetry_bar_toggle_button.gameObject.GetComponent<RectTransform>().rotation 	= float_rot = new Quaternion(float_rot.x, float_rot.y, float_rotz, float_rot.w);
			
			// Hiding the telemetry also stops artoo_camera from rendering, and the other branch
			// turns it back on.
			artoo_camera.camera.enabled = false;
			
			// The arrow panel eases toward x 171 while the bar hides and toward -171 while it
			// shows, with the same rate as the bar.
			float fleft_float_posx = Mathf.Lerp(arrow_panel.gameObject.GetComponent<RectTransform>().anchoredPosition.x, 171, 10 * Time.deltaTime);
			Vector2 fleft_vec2_x = arrow_panel.gameObject.GetComponent<RectTransform>().anchoredPosition;
			arrow_panel.gameObject.GetComponent<RectTransform>().anchoredPosition = fleft_vec2_x = new Vector2(fleft_vec2_x.x = fleft_float_posx, fleft_vec2_x.y);
			
		}else{
			
			float fright_float_posy = Mathf.Lerp(telemetry_bar.gameObject.GetComponent<RectTransform>().anchoredPosition.y, -32.5f, 10 * Time.deltaTime);
			Vector2 fright_vec2_y = telemetry_bar.gameObject.GetComponent<RectTransform>().anchoredPosition;
			telemetry_bar.gameObject.GetComponent<RectTransform>().anchoredPosition 	= fright_vec2_y = new Vector2(fright_vec2_y.x, fright_vec2_y.y = fright_float_posy);
			
			int	float_rotz = 180;
			Quaternion float_rot = telemetry_bar_toggle_button.gameObject.GetComponent<RectTransform>().rotation;
			telemetry_bar_toggle_button.gameObject.GetComponent<RectTransform>().rotation 	= float_rot = new Quaternion(float_rot.x, float_rot.y, float_rotz, float_rot.w);
			
			artoo_camera.camera.enabled = true;
			
			float fright_float_posx = Mathf.Lerp(arrow_panel.gameObject.GetComponent<RectTransform>().anchoredPosition.x, -171, 10 * Time.deltaTime);
			Vector2 fright_vec2_x = arrow_panel.gameObject.GetComponent<RectTransform>().anchoredPosition;
			arrow_panel.gameObject.GetComponent<RectTransform>().anchoredPosition = fright_vec2_x = new Vector2(fright_vec2_x.x = fright_float_posx, fright_vec2_x.y);		
		}	
	}
	
	public virtual void Battery_UI() {
		// The cast truncates toward zero. For example, Energy_used 450 gives 450/18 = 25, so 75
		// percent, which shows image 4; Energy_used 9 gives 99.5, so 99.
		battery_percentage 		= (int)(100 - Solo_Vehicle.GetComponent<Solo_Behavior>().Energy_used/18);
		((Text)(battery_percentage_text.GetComponent(typeof(Text)))).text = battery_percentage.ToString();
			// Bands are exclusive at the bottom: 81+ gives image 5, 61-80 gives 4, 41-60 gives 3,
			// 21-40 gives 2, 1-20 gives 1, and 0 or below gives 0.
			if(battery_percentage > 80){
				battery_status[0].gameObject.SetActive(false);
				battery_status[1].gameObject.SetActive(false);
				battery_status[2].gameObject.SetActive(false);
				battery_status[3].gameObject.SetActive(false);
				battery_status[4].gameObject.SetActive(false);
				battery_status[5].gameObject.SetActive(true);
			}else if(battery_percentage <= 80 && battery_percentage > 60){
				battery_status[0].gameObject.SetActive(false);
				battery_status[1].gameObject.SetActive(false);
				battery_status[2].gameObject.SetActive(false);
				battery_status[3].gameObject.SetActive(false);
				battery_status[4].gameObject.SetActive(true);
				battery_status[5].gameObject.SetActive(false);
			}else if(battery_percentage <= 60 && battery_percentage > 40){
				battery_status[0].gameObject.SetActive(false);
				battery_status[1].gameObject.SetActive(false);
				battery_status[2].gameObject.SetActive(false);
				battery_status[3].gameObject.SetActive(true);
				battery_status[4].gameObject.SetActive(false);
				battery_status[5].gameObject.SetActive(false);
			}else if(battery_percentage <= 40 && battery_percentage > 20){
				battery_status[0].gameObject.SetActive(false);
				battery_status[1].gameObject.SetActive(false);
				battery_status[2].gameObject.SetActive(true);
				battery_status[3].gameObject.SetActive(false);
				battery_status[4].gameObject.SetActive(false);
				battery_status[5].gameObject.SetActive(false);
			}else if(battery_percentage <= 20 && battery_percentage > 0){
				battery_status[0].gameObject.SetActive(false);
				battery_status[1].gameObject.SetActive(true);
				battery_status[2].gameObject.SetActive(false);
				battery_status[3].gameObject.SetActive(false);
				battery_status[4].gameObject.SetActive(false);
				battery_status[5].gameObject.SetActive(false);
			}else{
				battery_status[0].gameObject.SetActive(true);
				battery_status[1].gameObject.SetActive(false);
				battery_status[2].gameObject.SetActive(false);
				battery_status[3].gameObject.SetActive(false);
				battery_status[4].gameObject.SetActive(false);
				battery_status[5].gameObject.SetActive(false);
			}		
	}
	
	public virtual void Range_UI() {
		// Height weighting: above 30 the distance is multiplied by 0.85, strictly between 0 and 10
		// by 1.2, and below 0 by 1.5. At exactly 0, or from 10 to 30, it is unchanged.
		wifi_range_dist 		= Solo_Vehicle.GetComponent<Solo_Behavior>().controller_distance;
		
		if(Solo_Vehicle.position.y > 30){
			wifi_range_dist *= 0.85f;
		}else if(Solo_Vehicle.position.y < 10 && Solo_Vehicle.position.y > 0){
			wifi_range_dist *= 1.2f;
		}else if(Solo_Vehicle.position.y < 0){
			wifi_range_dist *= 1.5f;
		}
		
		// Bands are 80 units wide and run in reverse: under 80 shows image 6, each further 80
		// steps one image down, and 480 or more shows image 0. For example, 200 at height 40
		// becomes 170, which shows image 4.
		if(wifi_range_dist < 80){
			range_wifi[0].gameObject.SetActive(false);
			range_wifi[1].gameObject.SetActive(false);
			range_wifi[2].gameObject.SetActive(false);
			range_wifi[3].gameObject.SetActive(false);
			range_wifi[4].gameObject.SetActive(false);
			range_wifi[5].gameObject.SetActive(false);
			range_wifi[6].gameObject.SetActive(true);
		}else if(wifi_range_dist >= 80 && wifi_range_dist < 160){
			range_wifi[0].gameObject.SetActive(false);
			range_wifi[1].gameObject.SetActive(false);
			range_wifi[2].gameObject.SetActive(false);
			range_wifi[3].gameObject.SetActive(false);
			range_wifi[4].gameObject.SetActive(false);
			range_wifi[5].gameObject.SetActive(true);
			range_wifi[6].gameObject.SetActive(false);
		}else if(wifi_range_dist >= 160 && wifi_range_dist < 240){
			range_wifi[0].gameObject.SetActive(false);
			range_wifi[1].gameObject.SetActive(false);
			range_wifi[2].gameObject.SetActive(false);
			range_wifi[3].gameObject.SetActive(false);
			range_wifi[4].gameObject.SetActive(true);
			range_wifi[5].gameObject.SetActive(false);
			range_wifi[6].gameObject.SetActive(false);
		}else if(wifi_range_dist >= 240 && wifi_range_dist < 320){
			range_wifi[0].gameObject.SetActive(false);
			range_wifi[1].gameObject.SetActive(false);
			range_wifi[2].gameObject.SetActive(false);
			range_wifi[3].gameObject.SetActive(true);
			range_wifi[4].gameObject.SetActive(false);
			range_wifi[5].gameObject.SetActive(false);
			range_wifi[6].gameObject.SetActive(false);
		}else if(wifi_range_dist >= 320 && wifi_range_dist < 400){
			range_wifi[0].gameObject.SetActive(false);
			range_wifi[1].gameObject.SetActive(false);
			range_wifi[2].gameObject.SetActive(true);
			range_wifi[3].gameObject.SetActive(false);
			range_wifi[4].gameObject.SetActive(false);
			range_wifi[5].gameObject.SetActive(false);
			range_wifi[6].gameObject.SetActive(false);
		}else if(wifi_range_dist >= 400 && wifi_range_dist < 480){
			range_wifi[0].gameObject.SetActive(false);
			range_wifi[1].gameObject.SetActive(true);
			range_wifi[2].gameObject.SetActive(false);
			range_wifi[3].gameObject.SetActive(false);
			range_wifi[4].gameObject.SetActive(false);
			range_wifi[5].gameObject.SetActive(false);
			range_wifi[6].gameObject.SetActive(false);
		}else{
			range_wifi[0].gameObject.SetActive(true);
			range_wifi[1].gameObject.SetActive(false);
			range_wifi[2].gameObject.SetActive(false);
			range_wifi[3].gameObject.SetActive(false);
			range_wifi[4].gameObject.SetActive(false);
			range_wifi[5].gameObject.SetActive(false);
			range_wifi[6].gameObject.SetActive(false);
		}
	}
	
	public virtual void Camera_UI() {
		// Edge detection: record_video fires once on the first "Press" frame. The latch clears
		// only when a non-Press event arrives while button_name is still "CameraClick", so a held
		// press does not toggle repeatedly.
		if(artoo_controller.GetComponent<BtnReceiver>().button_name == "CameraClick"){
			if(artoo_controller.GetComponent<BtnReceiver>().event_name == "Press"){
				if(button_Click_once == false){
				button_Click_once = true;
				record_video();	
				}
			}else{
				button_Click_once = false;
			}
		}

		if(Record_video){
			// Elapsed time counts from the Time.time that record_video stored when recording
			// started.
			Rec_Time = Time.time-Rec_Time_S;
			
			Hours_T = Mathf.Floor(Rec_Time/3660).ToString("00");
			// Only minutes and seconds are displayed. For example, 125.4 s gives "02:05", and
			// minutes wrap back to 00 after 3600 s.
			Minutes_T = Mathf.Floor(Rec_Time/60%60).ToString("00");
			Seconds_T = Mathf.Floor(Rec_Time%60).ToString("00");
			Frames_T = Mathf.Floor(Rec_Time*100%60).ToString("00");
			((Text)(camera_rec_text.gameObject.GetComponent(typeof(Text)))).text = Minutes_T + ":" + Seconds_T;
		}else{
			((Text)(camera_rec_text.gameObject.GetComponent(typeof(Text)))).text = string.Empty;
		}
	}
	
	public virtual void Cable_Cam() {
		// Four states: mode on with no position set prompts for position 1, and position 1 only
		// confirms it and then prompts for 2. Both set confirms and then shows the slider. Any
		// other case, including mode off or position 2 without position 1, hides everything and
		// clears time_once.
		if(Solo_Vehicle.GetComponent<Solo_Behavior>().Cable_cam_mode && !Solo_Vehicle.GetComponent<Solo_Behavior>().Cable_Cam_Pos_1_set && !Solo_Vehicle.GetComponent<Solo_Behavior>().Cable_Cam_Pos_2_set){
			Cable_Cam_GUI.gameObject.SetActive(true);
			((Text)(Cable_Cam_Text_Number.gameObject.GetComponent(typeof(Text)))).text = "1";
			((Text)(Cable_Cam_Text_Discription.gameObject.GetComponent(typeof(Text)))).text = "Fly to first position and press A";
			Cable_Cam_Set_GUI.gameObject.SetActive(false);
		}else if(Solo_Vehicle.GetComponent<Solo_Behavior>().Cable_cam_mode && Solo_Vehicle.GetComponent<Solo_Behavior>().Cable_Cam_Pos_1_set && !Solo_Vehicle.GetComponent<Solo_Behavior>().Cable_Cam_Pos_2_set){
			Cable_Cam_GUI.gameObject.SetActive(true);
			if(time_once == false){
				pos_set_time = Time.time;
				time_once = true;
			}
			// For three seconds after the first position is stamped, the confirmation shows; after
			// that the prompt for position 2 replaces it.
			if(Time.time < pos_set_time+3){
				((Text)(Cable_Cam_Text_Number.gameObject.GetComponent(typeof(Text)))).text = "1";
				((Text)(Cable_Cam_Text_Discription.gameObject.GetComponent(typeof(Text)))).text = "First Position Set";
				Cable_Cam_Set_GUI.gameObject.SetActive(true);
			}else{
				((Text)(Cable_Cam_Text_Number.gameObject.GetComponent(typeof(Text)))).text = "2";
				((Text)(Cable_Cam_Text_Discription.gameObject.GetComponent(typeof(Text)))).text = "Fly to your next position and press A";
				Cable_Cam_Set_GUI.gameObject.SetActive(false);
			}
		}else if(Solo_Vehicle.GetComponent<Solo_Behavior>().Cable_cam_mode && Solo_Vehicle.GetComponent<Solo_Behavior>().Cable_Cam_Pos_1_set && Solo_Vehicle.GetComponent<Solo_Behavior>().Cable_Cam_Pos_2_set){

			Cable_Cam_GUI.gameObject.SetActive(true);
			// The first-position branch left time_once set: this restamps once for the second
			// position and clears it. Leaving cable cam mode clears it too.
			if(time_once == true){
				pos_set_time = Time.time;
				time_once = false;
			}
			// Same three-second window, timed from the second stamp; after it the labels are
			// blanked and the slider takes over.
			if(Time.time < pos_set_time+3){
				((Text)(Cable_Cam_Text_Number.gameObject.GetComponent(typeof(Text)))).text = "2";
				((Text)(Cable_Cam_Text_Discription.gameObject.GetComponent(typeof(Text)))).text = "Cable Cam Set";
				Cable_Cam_Set_GUI.gameObject.SetActive(true);
			}else{
				((Text)(Cable_Cam_Text_Number.gameObject.GetComponent(typeof(Text)))).text = string.Empty;
				((Text)(Cable_Cam_Text_Discription.gameObject.GetComponent(typeof(Text)))).text = string.Empty;
				// The slider stays active until cable cam mode ends, because only the final else
				// branch hides it. A Slider clamps the assigned value to its own min and max.
				Cable_Cam_Slider.gameObject.SetActive(true);
				((Slider)(Cable_Cam_Slider.GetComponent(typeof(Slider)))).value = Solo_Vehicle.GetComponent<Solo_Behavior>().postion_point_r;
				
				// A negative roll shows the left dial and right arrow, a positive roll shows the
				// mirror pair, and zero roll shows both dials.
				if(Solo_Vehicle.GetComponent<Solo_Behavior>().joy_in_roll < 0){
					CC_LA.gameObject.SetActive(false);
					CC_LD.gameObject.SetActive(true);
					CC_RD.gameObject.SetActive(false);
					CC_RA.gameObject.SetActive(true);
				}else
				if(Solo_Vehicle.GetComponent<Solo_Behavior>().joy_in_roll > 0){
					CC_LA.gameObject.SetActive(true);
					CC_LD.gameObject.SetActive(false);
					CC_RD.gameObject.SetActive(true);
					CC_RA.gameObject.SetActive(false);
				}else{
					CC_LA.gameObject.SetActive(false);
					CC_LD.gameObject.SetActive(true);
					CC_RD.gameObject.SetActive(true);
					CC_RA.gameObject.SetActive(false);
				}
				Cable_Cam_Set_GUI.gameObject.SetActive(false);
			}
		}else{
			Cable_Cam_GUI.gameObject.SetActive(false);
			Cable_Cam_Set_GUI.gameObject.SetActive(false);
			Cable_Cam_Slider.gameObject.SetActive(false);
			time_once = false;
		}
	}
	
	public virtual void record_video() {
		// The button's active state, not Record_video, decides the direction of the toggle, so the
		// two must stay in step when either is changed elsewhere.
		Rec_Time_S = Time.time;
		if(camera_video_button.gameObject.activeSelf){
			Rec_Time_S = Time.time;
			Record_video = true;
			camera_video_button.gameObject.SetActive(false);
			camera_video_button_rec.gameObject.SetActive(true);
			camera_video_icon.gameObject.SetActive(false);
			camera_rec_text.gameObject.SetActive(true);
		}else{
			Record_video = false;
			camera_video_button.gameObject.SetActive(true);
			camera_video_button_rec.gameObject.SetActive(false);
			camera_video_icon.gameObject.SetActive(true);
			camera_rec_text.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Only flips the flag; LateUpdate performs the eased movement over the following frames.
	/// </summary>
	public virtual void toggle_telemetry() {
		toggle_tele = !toggle_tele;
	}

	public virtual void Main() {
	}

}
