/*
 * Simulates a quadcopter as a Unity rigidbody, driven each physics step by stick channels from an
 * RCReceiver and button events from a BtnReceiver on the "Controller_Link" object. FixedUpdate
 * first hands RCSend telemetry built from the craft's pose, then turns the channels into stick
 * values and steps a tutorial stage counter. It then applies button-driven changes to sm_mode,
 * derives pitch, roll, yaw and throttle commands from the active mode, and turns them into four
 * prop forces and a yaw torque. LateUpdate reads the motor values FixedUpdate left to spin and
 * fade the props, set rotor sound, force return home out of range, write the warning text and
 * reload the level on low energy, water or a hard collision. CSC_on gates all motor output, while
 * on_ground and sm_mode choose which control branch runs.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

[System.Serializable] 
public class Solo_Behavior : MonoBehaviour {
	
	
	/// <summary>
	/// Stick models on the controller; FixedUpdate tilts each by 30 degrees per unit of its raw
	/// stick value.
	/// </summary>
	public Transform joy_LV;
	public Transform joy_LH;
	public Transform joy_RV;
	public Transform joy_RH;
	
	/// <summary>
	/// Commands fed to the motor mix: in_throttle is forced to 0 whenever CSC_on is false, and
	/// in_pitch and in_roll are turned into target tilt at 35 degrees per unit.
	/// </summary>
	public float in_throttle = 0f;
	public float in_pitch;
	public float in_roll;
	public float in_yaw;
	public float control_senstivity = 0.007f;
	public float control_senstive_yaw = 0.007f;
	public Transform joystick_left;
	public Transform joystick_right;
	
	
	
	/// <summary>
	/// Stick values from channel strings as value/500 - 3, so 1000 gives -1, 1500 gives 0 and 2000
	/// gives +1; joyy_in_throttle is the raw throttle, joy_in_throttle the one used after brake and
	/// mode overrides.
	/// </summary>
	public float joyy_in_throttle;
	public float joy_in_throttle;
	public float joy_in_pitch;
	public float joy_in_roll;
	public float joy_in_yaw;
	
	/// <summary>
	/// Copies taken before the altitude cap, dead zone and mode overrides, used only to pose the
	/// stick models.
	/// </summary>
	public float joyy_in_throttle_v;
	public float joy_in_pitch_v;
	public float joy_in_roll_v;
	public float joy_in_yaw_v;
	
	/// <summary>
	/// Grows by the sum of the four motor values times delta time each step; telemetry reports 100
	/// - Energy_used/18, so 900 reads 50 and 1800 reads 0.
	/// </summary>
	public float Energy_used = 0f;
	
	public Transform artoo_controller;
	// Quadcopter
	float 	ang_drag = 0; // Drag relative to angular velocity
	float 	aero_Drag = 0.3f; // aerodynamic drag
	
	//Balance Power
	private float pitch_balance;
	/// <summary>
	/// Absolute roll and pitch in degrees; each degree adds 0.006 to the throttle so a tilted craft
	/// keeps its lift.
	/// </summary>
	private float roll_balance;
	
	//Control
	public float torque_multiplier = 0.446f;
	private float motor_torque_calibrate;
	/// <summary>
	/// Upward force of each prop, applied at the prop's position; set to 0.1 each on the ground
	/// with CSC_on and to 0 with CSC_on false, and read by LateUpdate for visuals and sound.
	/// </summary>
	public float motor_torque_front_left;
	public float motor_torque_front_right;
	public float motor_torque_rear_left;
	public float motor_torque_rear_right;
	/// <summary>
	/// Target height of the vertical hold; takeoff, land, return home and low energy move it at
	/// fixed rates, and a value below -1 counts as touchdown for land and return home.
	/// </summary>
	public float level_flight; //Flight Level position for manaul flight
	public bool going_down;
	/// <summary>
	/// Height error level_flight minus y, weighted 0.6 in the throttle; kept at 0 while the
	/// throttle stick is off centre.
	/// </summary>
	public float vertical_hold;
	public float auto_stabilize_senstivity = 0.0002f;
	public float Stabilize_roll;
	public float Stabilize_pitch;
	public float Left_Hor_Joy;
	public float Left_Ver_Joy;
	public float Right_Hor_Joy;
	public float Right_Ver_Joy;
	public float pitch_multiplier;
	public float volume_multiplier;
	/// <summary>
	/// Factor of 1 or 0 on every prop force, the yaw torque and rotor volume; a contact faster than
	/// 5 or dropping below -1.68 sets it to 0, which cuts thrust and starts a 2 s restart timer.
	/// </summary>
	public int high_speed_collision;
	public float vertical_velocity;
	/// <summary>
	/// Set in LateUpdate, so FixedUpdate reads the previous frame's value; controller_distance
	/// beyond max_range forces return home and also drives tutorial stages.
	/// </summary>
	public float	controller_distance;
	public float	home_distance_hor;
	private string[] controller;
	private int controller_int;
	private float[] Axis_ = new float[11];
	private int enable_controller;
	private int controller_l_h_int;
	private int controller_l_v_int;
	private int controller_r_h_int;
	private int controller_r_v_int;
	private int controller_l_h_i_int = 1;
	private int controller_l_v_i_int = 1;
	private int controller_r_h_i_int = 1;
	private int controller_r_v_i_int = 1;
	public Transform	controller_location;
	public int   max_range;
	public Transform	warning_display;
	public Transform	underwater;
	public Transform	seawater;
	/// <summary>
	/// Length of a downward ray of up to 20 units that ignores layer 11; it keeps its last value
	/// when the ray hits nothing, and it chooses the shadow distance.
	/// </summary>
	public float distanceToGround;
	/// <summary>
	/// Home marker; each step it is lifted to the craft's height and turned to face the craft, so
	/// return home can steer by its heading.
	/// </summary>
	public Transform	home_loc_point;
	/// <summary>
	/// FixedUpdate sets this to 1 each step before choosing between the assisted and the direct
	/// control branch.
	/// </summary>
	public int   smart_mode = 0;
	public int sm_mode = 0;//0 = stabilize 1 = loiter 2 = alt hold 3 = auto 4 = return 5 = takeoff 6 = land 7 = Cable-CAM
	/// <summary>
	/// Attitude in degrees: pitch and roll are wrapped into -180..180, yaw stays 0..360; they are
	/// updated after the control laws, so those laws read the previous step's angles.
	/// </summary>
	public float pitch;
	public float roll;
	public float yaw;
	public float angle_move;
	public float angle_move_cal;
	public float return_home_angle;
	/// <summary>
	/// Target of the position-hold loop; its yaw follows the craft, and stick input, settling,
	/// cable cam and return home each move it.
	/// </summary>
	public Transform GPS_hold;
	/// <summary>
	/// Craft position recorded while settling; GPS_hold jumps to it when settling ends.
	/// </summary>
	public Transform hold_new;
	/// <summary>
	/// Edge latches: each button acts once per event and re-arms when the event name changes.
	/// </summary>
	public bool button_fly_once = false;
	public bool button_RTL_once = false;
	public bool button_A_once = false;
	public bool button_Loiter_once = false;
	float Reset_Time_Begin;
	bool reset_time_once = false;
	
	
	/// <summary>
	/// Motors give no thrust while false; a Fly long hold sets it, and throttle below -0.75 on the
	/// ground, 5 s on the ground, A, B and Loiter pressed together, Energy_used above 2000 or a
	/// completed return home clear it.
	/// </summary>
	public bool CSC_on = false;
	/// <summary>
	/// With value 2 the craft leaves the ground from a target of -1 and the target rises 0.5 per
	/// second up to 10; Start sets it to 0.
	/// </summary>
	public int fly_mode;
	public bool CSC_once = false;
	public bool CSC_time_once;
	public float CSC_time;
	public float gps_lock_time;
	
	/// <summary>
	/// True while landed; cleared by takeoff stick, Fly long hold or fly_mode 2, and set again by
	/// the landing timer, land mode, return home touchdown or low energy.
	/// </summary>
	public bool on_ground = true;
	public bool on_ground_time_once = true;
	public float on_ground_time;
	public bool once_going_down;
	public float wait_time;
	public bool return_home_activate;
	public bool ground_touch;
	/// <summary>
	/// Settling state: once_gps_lock_time marks that gps_lock_time was taken, once_gps_lock that
	/// settling has ended; any stick input clears both.
	/// </summary>
	public bool once_gps_lock;
	public bool once_gps_lock_time;
	private int Disable_Balance_Throttle = 0;
	
	/// <summary>
	/// Overwritten with 10 each step that settling runs.
	/// </summary>
	public float gps_settle_time = 5;
	public Transform Quit_Button_T;
	public Transform Cancel_Button_T;
	/// <summary>
	/// Eight text lines joined by text_print: slot 1 holds the mode banner, 3 the splash, 6 the
	/// altitude note and 7 the battery warning; the other slots stay null, which string
	/// concatenation treats as empty.
	/// </summary>
	string[] 	text_display = new string[8];
	private bool show_UI; 	
	/// <summary>
	/// 1/(torque_multiplier*10), about 0.224 with 0.446; it scales motor values for prop spin, fade
	/// and sound.
	/// </summary>
	private float 	torque_mult_vfx;
	public Transform[] quads = new Transform[3];
	private int quad_selected = 0;//Change quad or engine
	private int input_mode = 0;//1:joystick 2:keyborad 3:accelerometer
	private int scene_selected = 0;
	/// <summary>
	/// Home distance from the previous step; its drop since then is the closing speed per step that
	/// damps return home.
	/// </summary>
	private float pre_home_distance;
	private float pre_return_D;
	/// <summary>
	/// Latches so level_flight is captured once when the throttle stick centres (countii) and once
	/// more when vertical speed falls inside ±0.2 (counti).
	/// </summary>
	public int counti = 0;
	public int countii = 0;
	public bool once_rh = false;
	
	public Transform Camera_Angle_T;
	public Transform Cable_Cam_Pos_1;
	public Transform Cable_Cam_Pos_2;
	public bool Cable_Cam_Pos_1_set = false;
	public bool Cable_Cam_Pos_2_set = false;
	public bool Cable_cam_mode = false;


	
	
	//props
	public Transform prop_front_left;
	/// <summary>
	/// Prop transforms: forces act at their positions, and LateUpdate uses their two materials and
	/// their AudioSource.
	/// </summary>
	public Transform prop_front_right;
	public Transform prop_rear_left;
	public Transform prop_rear_right;
	
	
	//PID for Roll & Pitch
	public float Kp_as_pitch;
	public float Ki_as_pitch;
	/// <summary>
	/// Overwritten each airborne step with the angle's rate, its change in degrees per second since
	/// the last airborne step.
	/// </summary>
	public float Kd_as_pitch;
	/// <summary>
	/// The current angle; error_last_as_* keep it from the end of the last airborne step.
	/// </summary>
	public float error_as_pitch;
	public float error_last_as_pitch;
	
	public float Kp_as_roll;
	public float Ki_as_roll;
	public float Kd_as_roll;
	public float error_as_roll;
	public float error_last_as_roll;
	
	public float Kp_as_yaw;
	public float Ki_as_yaw;
	public float Kd_as_yaw;
	public float error_as_yaw;
	public float error_last_as_yaw;
	
	public float Kp_gps_hold;
	public float Ki_gps_hold;
	public float Kd_gps_hold;
	public float error_d_gps_hold;
	public float error_d_gps_hold_last;
	public float error_i_gps_hold;
	
	//GPS Lon & Lat
	public long target_longitude;
	public long target_lattitude;
	public byte target_position;
	
	//GPS hold
	public float gps_err_roll;
	public float gps_err_roll_old;
	public float gps_roll_D;
	public float gps_roll_I;
	public float gps_err_pitch;
	public float gps_err_pitch_old;
	public float gps_pitch_D;
	public float gps_pitch_I;
	
	public float command_gps_roll;
	public float command_gps_pitch;
	
	public bool gps_record_time_once = true;
	public float gps_time;
	public float gps_position_time;
	
	
	//GPS Control parameter
	public float GPS_roll_multi;
	/// <summary>
	/// Stick pitch and roll added to the hold-loop output; copied from the sticks only in loiter,
	/// and in other modes they keep their last values.
	/// </summary>
	public float move_pitch;
	public float move_roll;
	/// <summary>
	/// World x and z offsets of the craft from GPS_hold.
	/// </summary>
	public float Lon_diff = 0;
	public float Lat_diff = 0;
	
	public float GEOG_CORRECTION_FACTOR;
	/// <summary>
	/// Position-hold gains; Start sets KD to 15 and KI to 0.02, then FixedUpdate sets KI to 0.1 in
	/// cable cam and to 0.01 in every other mode.
	/// </summary>
	public float KP_GPS_ROLL = 0.35f;
	public float KD_GPS_ROLL = 0.1f;
	public float KI_GPS_ROLL = 0.002f;
	public float KP_GPS_PITCH = 0.35f;
	public float KD_GPS_PITCH = 0.1f;
	public float KI_GPS_PITCH = 0.002f;
	
	
	
	//Tutorial mode
	public  int tutorial_mode = 0;
	public  bool tutorial_return = false;
	public Transform Cam_Record;
	/// <summary>
	/// Time the current tutorial stage began; timed stages compare Time.time against it.
	/// </summary>
	float Tut_Wait_Time;
	/// <summary>
	/// Height reference taken on entering stage 4; its default is the origin until then.
	/// </summary>
	Vector3 Tut_Pos;
	/// <summary>
	/// channel_5 value taken on entering stage 10; a change of more than 200 either way moves on to
	/// stage 11.
	/// </summary>
	int gimbal_position;
	
	
	//fly_home_destination
	public float hor_vel = 0;
	public bool bring_back = false;
	/// <summary>
	/// Cable cam fraction along the line: 0 at Cable_Cam_Pos_2, 1 at Cable_Cam_Pos_1; reset to 0
	/// outside sm_mode 7.
	/// </summary>
	public float postion_point_r = 0;
	/// <summary>
	/// Set on a Press of A, B or Loiter and cleared together by any Release; all three set at once
	/// clears CSC_on.
	/// </summary>
	public bool button_A_active = false;
	public bool button_B_active = false;
	public bool button_P_active = false;
	private bool CSC_auto_off_once = false;
	private float CSC_on_time;
	public MavlinkData Mavdata;
	public Transform artoo_mavlink;
	/// <summary>
	/// Set by a Loiter press; zeroes the sticks for 1.5 s, timed from the step it is first seen,
	/// then clears itself.
	/// </summary>
	public bool brake = false;
	public float brake_time;
	public bool brake_once = false;
	
	public Text UI_warning_text;
	
	public RCSend rcSend;

    // Use this for initialization
    void Start()
    {
		
		// Keeps the device display on during flight.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		// GameObject.Find returns null for an unknown name, so Start throws here if no object
		// named "Controller_Link" exists; FixedUpdate reads its RCReceiver and BtnReceiver every
		// step.
		artoo_controller = GameObject.Find ("Controller_Link").transform;
		// RCSend must be on this same GameObject, since FixedUpdate writes its packet fields every
		// step.
		rcSend = (RCSend) gameObject.transform.gameObject.GetComponent (typeof(RCSend));

		// These assignments replace any inspector values, so tuning these fields has to happen in
		// this method.
		in_throttle = 0;
		control_senstivity = 0.05f;
		control_senstive_yaw = 0.03f;
		torque_multiplier = 0.446f;
		fly_mode = 0;
		// Flight starts in loiter.
		sm_mode = 1;
		underwater.gameObject.SetActive(false);
		reset_time_once = false; 

		show_UI = false;

		//Auto height control params    
		auto_stabilize_senstivity = 0.001f;

		//Drone speed
		pitch_multiplier = 10;
		volume_multiplier = 1.5f;
		
		//Collision
		high_speed_collision = 1;

		//calculate Torque var to control "prop" and "motor" animation
		torque_mult_vfx = 1/(torque_multiplier*10);


		// Beyond 800 units from controller_location, LateUpdate forces return home.
		max_range = 800;
		bring_back = false;

		controller_l_h_i_int = 1;
		controller_l_v_i_int = 1;
		controller_r_h_i_int = 1;
		controller_r_v_i_int = 1;

		// The D term uses the raw change in error per step rather than per second, so KD 15 with a
		// change of 0.01 in one step adds 0.15.
		KP_GPS_ROLL = 0.35f;
		KD_GPS_ROLL = 15;
		KI_GPS_ROLL = 0.02f;
		KP_GPS_PITCH = 0.35f;
		KD_GPS_PITCH = 15;
		KI_GPS_PITCH = 0.02f;

		tutorial_mode = 0;
		tutorial_return = false;
	}

	/// <summary>
	/// Order matters: sticks are read and overridden before the mode logic, the mode logic sets the
	/// in_* commands before the motor mix, and the attitude angles are refreshed only afterwards.
	/// </summary>
	void  FixedUpdate ()
    {
        // Heartbeat mode and state: 3 and 16 when landed with CSC_on false, 3 and 128 when landed
        // with CSC_on, 4 and 128 in the air.
        int mode = 0;
        int state = 0;

        if (on_ground == true && CSC_on == false)
        {
            mode = 3;
            state = 16;
        } else if (on_ground == true && CSC_on == true)
        {
            mode = 3;
            state = 128;
        } else if (on_ground == false)
        {
            mode = 4;
            state = 128;
        }
        rcSend.heartBeat = RCSend.getHeartBeat (2, 0, (byte) state, 5, (byte) mode, 3);

        // World z/111030 and x/85390 are applied to fixed base values and scaled by 10^7 into
        // integers; height goes in centimetres and time in microseconds since start.
        rcSend.gpsRaw = RCSend.getGPSRawInt((uint)(Time.time * 1000000), 3, 19, (int) ((40.69062f + this.transform.position.z / 111030f) * (float) Math.Pow(10, 7)), (int) (-(74.04555f - this.transform.position.x / 85390f) * (float)Math.Pow(10, 7)), (int)(this.transform.position.y * 100), 9999, 0, 0, 0);
        // For example, 900 energy used gives 50 and 1800 gives 0.
        rcSend.sysStatus = RCSend.getSysStatus((sbyte) (100 - Energy_used / 18));
        // The last argument maps throttle 0..+1 to 0..50; descent reads as 0. The source is the raw
        // stick value taken before the altitude cap and the dead zone.
        rcSend.vfrHud = RCSend.getVFRHud(hor_vel, this.transform.position.y, GetComponent<Rigidbody>().velocity.y, hor_vel, (short) yaw, (ushort) Math.Max(0, joyy_in_throttle / 2 * 100));
        rcSend.EKFrep = RCSend.getEKFRep(528, 0.4f, 0.4f, 0, 0, 0);
        // Home is converted the same way as the craft, without the 10^7 scaling.
        rcSend.missionItem = RCSend.getmissionItem(0, 16, 1, 0, 0, 0, 0, 0, 0, 1, 1, (40.69062f + home_loc_point.transform.position.z / 111030f), (-(74.04555f - home_loc_point.transform.position.x / 85390f)), 0);
        // Heights go in millimetres, velocities in centimetres per second and time in
        // milliseconds.
        rcSend.globalPositionInt = RCSend.getGlobalPositionInt((int) (transform.position.y * 1000), (ushort) transform.eulerAngles.y, (int)((40.69062f + this.transform.position.z / 111030f) * (float)Math.Pow(10, 7)), (int)(-(74.04555f - transform.position.x / 85390f) * (float)Math.Pow(10, 7)), (int) (transform.position.y * 1000), (uint)(Time.time * 1000), (short)(GetComponent<Rigidbody>().velocity.z * 100), (short) (GetComponent<Rigidbody>().velocity.x * 100), (short) (GetComponent<Rigidbody>().velocity.y * 100));

		smart_mode = 1;

        // move objects
        Vector3 joy_ang_LV = joy_LV.localEulerAngles;
        // The throttle and pitch models are negated so the model tilts the same way as the stick.
        joy_ang_LV.x = -joyy_in_throttle_v * 30;
        joy_LV.localEulerAngles = joy_ang_LV;
        
        Vector3 joy_ang_LH = joy_LH.localEulerAngles;
        joy_ang_LH.y = -joy_in_yaw_v * 30;
        joy_LH.localEulerAngles = joy_ang_LH;
        
        Vector3 joy_ang_RV = joy_RV.localEulerAngles;
        joy_ang_RV.x = -joy_in_pitch_v * 30;
        joy_RV.localEulerAngles = joy_ang_RV;
        
        Vector3 joy_ang_RH = joy_RH.localEulerAngles;
        joy_ang_RH.y = joy_in_roll_v * 30;
        joy_RH.localEulerAngles = joy_ang_RH;
        
        
        
 
		// Vertical speed read before this step's forces are added.
		vertical_velocity = rigidbody.velocity.y;
		
		///////////////////////////
		///RC control setup values        
		joyy_in_throttle = float.Parse(artoo_controller.GetComponent<RCReceiver>().channel_0 != string.Empty ? artoo_controller.GetComponent<RCReceiver>().channel_0 : "1500" )/500-3;
		joy_in_roll = -(float.Parse(artoo_controller.GetComponent<RCReceiver>().channel_1 != string.Empty ? artoo_controller.GetComponent<RCReceiver>().channel_1 : "1500" )/500-3);
		joy_in_pitch = -(float.Parse(artoo_controller.GetComponent<RCReceiver>().channel_2 != string.Empty ? artoo_controller.GetComponent<RCReceiver>().channel_2 : "1500" )/500-3);
        joy_in_yaw = float.Parse(artoo_controller.GetComponent<RCReceiver>().channel_3 != string.Empty ? artoo_controller.GetComponent<RCReceiver>().channel_3 : "1500" )/500-3;

		// Taken before the altitude cap, the dead zone and the tutorial, brake and mode overrides
		// below.
		joyy_in_throttle_v = joyy_in_throttle;
		joy_in_roll_v = joy_in_roll;
		joy_in_pitch_v = joy_in_pitch;
		joy_in_yaw_v = joy_in_yaw;

		// Above height 122 upward throttle is dropped, so climbing stops while descending still
		// works.
		if (rigidbody.position.y > 122 && joyy_in_throttle > 0)
		{
             joyy_in_throttle = 0;
		}
        /////////////////////////////
		
		if(on_ground == true)
		{
			// Landing resets the tutorial to stage 0, so it starts over on the next flight.
			tutorial_mode = 0;
		}
		
		// Stage 1 begins once the craft is taking off or airborne with CSC_on.
		if(sm_mode == 5 || on_ground == false)
		{
		  if(tutorial_mode == 0 && CSC_on == true)	
		  {
			  tutorial_mode = 1;
		  }
		}
		
		// In loiter, stage 1 moves on to stage 6 and starts its timer.
		if(sm_mode == 1 && tutorial_mode == 1)
		{
		   tutorial_mode = 6;
		   Tut_Wait_Time = Time.time;
		}
		

		
		// Stage 2 advances when the craft faces between 90 and 270 degrees of yaw.
		if(sm_mode == 1 && tutorial_mode == 2 && yaw > 90 && yaw < 270 && tutorial_mode == 2)
		{
		    tutorial_mode = 3;
		    Tut_Wait_Time = Time.time;
		}
		
		// After 4 s in stage 3 the current position becomes the height reference for stage 4.
		if(tutorial_mode == 3 && Time.time > Tut_Wait_Time+4)
		{
			Tut_Pos = transform.position;
		    tutorial_mode = 4;
		}
		
		// Stages 4 and 5 turn the craft back to yaw 0: yaw is wrapped to -180..180 and the yaw
		// command is -0.01 per degree clamped to ±0.2, with a ±2 degree dead band. Yaw 30 gives
		// -0.2 (clamped from -0.3); yaw 350 wraps to -10 and gives 0.1.
		if(tutorial_mode == 4 || tutorial_mode == 5)
		{
		    float target_yaw;
			if(yaw < 180)
			{
				target_yaw = yaw;
			}else{
				target_yaw = yaw - 360;
			}
			
			if(target_yaw < 2.0f && target_yaw > -2.0f)
			{
				joy_in_yaw = 0;
			}else{
				joy_in_yaw = -Mathf.Clamp(target_yaw * 0.01f, -0.2f, 0.2f);
			}
		}


		
		
		// A height change of more than 0.5 from Tut_Pos moves stage 4 to 5 and starts its timer.
		if(transform.position.y > 0.5f + Tut_Pos.y || transform.position.y < -0.5f + Tut_Pos.y)
		{
			if(tutorial_mode == 4)
			{
				tutorial_mode = 5;
			   Tut_Wait_Time = Time.time;
			}
		}
		
		// After 5 s in stage 5, a height between 2 and 3 ends the stage and starts stage 6.
		if(tutorial_mode == 5 && Time.time > Tut_Wait_Time+5)
		{
		   if(transform.position.y < 3 && transform.position.y > 2)
		   {
			bring_back = false;
		   tutorial_mode = 6;
		   Tut_Wait_Time = Time.time;	
		   }
		}
		
		// Otherwise the throttle steers toward height 2.5 as -(y - 2.5)*0.1 clamped to ±1; y 5
		// gives -0.25.
		if(tutorial_mode == 5 && Time.time > Tut_Wait_Time+5)
		{
		   if(transform.position.y > 3 || transform.position.y < 2)
		   {
		       bring_back = true;
			  joyy_in_throttle = -Mathf.Clamp((transform.position.y - 2.5f)*0.1f,-1,1);
		   }
		}
		
		// Stages 6, 7 and 8 last 15 s, 4 s and 4 s; moving more than 20 units from the controller
		// skips to stage 9.
		if(tutorial_mode == 6 && Time.time > Tut_Wait_Time +15)
		{
			tutorial_mode = 7;
			Tut_Wait_Time = Time.time;
		}
		
		
		if(tutorial_mode == 7 && Time.time > Tut_Wait_Time +4)
		{
			tutorial_mode = 8;
			Tut_Wait_Time = Time.time;
		}
		
		if(tutorial_mode == 8 && Time.time > Tut_Wait_Time +4)
		{
			tutorial_mode = 9;
		}
		
		 // Stage 9 waits until the craft is more than 35 units from the controller.
		 if(tutorial_mode == 9 && controller_distance > 35)
		 {
			tutorial_mode = 10;
			Tut_Wait_Time = Time.time;
			// An empty channel_5 (no data yet) reads as the centre, 1500, as the sticks do.
			gimbal_position = int.Parse(artoo_controller.GetComponent<RCReceiver>().channel_5 != string.Empty ? artoo_controller.GetComponent<RCReceiver>().channel_5 : "1500");
		}
		
		if(tutorial_mode == 10)
		{
		   // The stored value is compared with the live channel each step; stored 1500 and live
		   // 1750 move on.
		   if(gimbal_position > int.Parse(artoo_controller.GetComponent<RCReceiver>().channel_5 != string.Empty ? artoo_controller.GetComponent<RCReceiver>().channel_5 : "1500")+200 ||
		     gimbal_position < int.Parse(artoo_controller.GetComponent<RCReceiver>().channel_5 != string.Empty ? artoo_controller.GetComponent<RCReceiver>().channel_5 : "1500")-200)
		   {
			    tutorial_mode = 11;
		        Tut_Wait_Time = Time.time;
		   }
		}
		
		// Stages 10 and 12 give up after 10 s and skip to 15, timed from their own entry.
		if(tutorial_mode == 10 && Time.time > Tut_Wait_Time + 10)
		{
			 tutorial_mode = 15;
		}
		
		
		if(tutorial_mode == 11 && Time.time > Tut_Wait_Time +4 && controller_distance > 35) 
		{
			tutorial_mode = 12;
		    Tut_Wait_Time = Time.time;
		}
		
		
		// Stage 12 waits for recording to start on Cam_Record's New_UI_Disply component.
		if(tutorial_mode == 12 && Cam_Record.GetComponent<New_UI_Disply>().Record_video == true)
		{
			tutorial_mode = 13;
		    Tut_Wait_Time = Time.time;
		}
		
		if(tutorial_mode == 12 && Time.time > Tut_Wait_Time + 10)
		{
			 tutorial_mode = 15;
		}
		
		if(tutorial_mode == 13 && Time.time > Tut_Wait_Time +4)
		{
			tutorial_mode = 14;
		    Tut_Wait_Time = Time.time;
		}
		
		if(tutorial_mode == 14 && Time.time > Tut_Wait_Time +4)
		{
			tutorial_mode = 15;
		    Tut_Wait_Time = Time.time;
		}
		
		// Cable cam jumps the tutorial straight to its end stage, 15.
		if(Cable_cam_mode == true && tutorial_mode < 15)
		{
			tutorial_mode = 15;
		}
		
		
		if(controller_distance > 20)
		{
		   if(tutorial_mode == 6 || tutorial_mode == 7 || tutorial_mode == 8)
		   {
			tutorial_mode = 9;
		   }
		}
		
		
		// Dead zone: values strictly between -0.04 and 0.04 become 0; a channel at 1510 gives 0.02
		// and is zeroed.
		if(joyy_in_throttle < 0.04f && joyy_in_throttle > -0.04f){ joyy_in_throttle = 0;}
		if(joy_in_roll < 0.04f && joy_in_roll > -0.04f){ joy_in_roll = 0;}
		if(joy_in_pitch < 0.04f && joy_in_pitch > -0.04f){ joy_in_pitch = 0;}
		if(joy_in_yaw < 0.04f && joy_in_yaw > -0.04f){ joy_in_yaw = 0;}
		
		
		
		
		
		// The hold point keeps its own pitch and roll but takes the craft's heading.
		Vector3 target_euler;
		target_euler = GPS_hold.eulerAngles;
		target_euler.y = transform.eulerAngles.y;
		GPS_hold.eulerAngles = target_euler;
		
		
		// Throttle held below -0.75 on the ground clears CSC_on.
		if(on_ground == true && joyy_in_throttle < -0.75f)
		{
			CSC_on = false;
		}
		
		// While braking, all four sticks read as zero, and so do the throttle and yaw in use.
		// in_pitch and in_roll are set by the GPS branch below.
		if(brake == true)
		{
			joyy_in_throttle = 0;
			joy_in_pitch = 0;
			joy_in_roll = 0;
			joy_in_yaw = 0;
			joy_in_throttle = 0;
			in_yaw = 0;
		}else{
		   // joy_in_throttle feeds the throttle formula further down; in_throttle itself is set
		   // there.
		   joy_in_throttle = joyy_in_throttle;
		   in_pitch = joy_in_pitch;
		   in_roll = joy_in_roll;
		   in_yaw = joy_in_yaw;
		}
		
		
		// This holds |vertical velocity|. hor_vel is the horizontal speed, found by removing it
		// from the total. For example, a velocity of (3, 4, 0) gives 3.
		float vert_vel_rigidbody;
        vert_vel_rigidbody = rigidbody.velocity.y;
        if(vert_vel_rigidbody < 0 )
        {
         vert_vel_rigidbody = -vert_vel_rigidbody;
        }
        hor_vel = Mathf.Sqrt(rigidbody.velocity.magnitude*rigidbody.velocity.magnitude - vert_vel_rigidbody*vert_vel_rigidbody);
		 

		//CSC operation
		if(on_ground == true && joyy_in_throttle > 0.1f && CSC_on == true)
		{
			on_ground = false;
		}
		
		//CSC Auto close if "on_ground"
		 if(on_ground == true && CSC_on == true)
		 {
			 if(CSC_auto_off_once == false){
			   CSC_auto_off_once = true;
				CSC_on_time =  Time.time;
			 }else{
			   if(Time.time >  CSC_on_time + 5)
			   {
				  CSC_on = false; 
			   }
			 }
		 }else{
			CSC_auto_off_once = false; 
		 }
		
		//If solo is in the air and try to goes down to the on_ground.
		if(on_ground == false && joyy_in_throttle < -0.8f)
		{
			if(rigidbody.velocity.y > -0.002f && sm_mode != 4)
			{
			    if(on_ground_time_once == false)
		         {
				  on_ground_time_once = true;
				  on_ground_time = Time.time;
		         }
				
				if(Time.time > on_ground_time + 1)
				{
					on_ground_time_once = false;
				  on_ground = true;
				}
			}else{
			   on_ground_time_once = false;
			}
		}else{
			on_ground_time_once = false;
		}
		
		
		// Home is kept at the craft's height, so distances to it are horizontal.
		Vector3 home_value;
		home_value = home_loc_point.position;
		home_value.y = transform.position.y;
		home_loc_point.position = home_value;
		// Home turns to face the craft: return-home steers by its heading.
		Vector3 home_to_craft = transform.position - home_loc_point.position;
		// Atan2(x, z) gives the heading measured from +z toward +x; a craft 10 along +x and 10
		// along +z from home gives 45 degrees.
		home_loc_point.eulerAngles = new Vector3(0, Mathf.Atan2(home_to_craft.x, home_to_craft.z) * Mathf.Rad2Deg, 0);
		
		// going_down resets outside return home, so each return starts with its climb.
		if(sm_mode != 4)
		{
			going_down = false;
		}
		
		// BtnReceiver holds the latest button_name and event_name, and every block below tests
		// them each step; the once latches keep an action from repeating while an event stays the
		// same.
		if(artoo_controller.GetComponent<BtnReceiver>().button_name == "Fly")
		{
			// A Fly press during return home cancels it to loiter.
			if(artoo_controller.GetComponent<BtnReceiver>().event_name == "Press" && on_ground == false && CSC_on == true && sm_mode == 4)
			{
				sm_mode = 1;
			}
			
			// One action per long hold: in the air it lands, on the ground with CSC_on it takes
			// off, and with CSC_on false it only sets CSC_on, so a second hold is needed to take
			// off.
			if(artoo_controller.GetComponent<BtnReceiver>().event_name == "LongHold")
			{
				  if(button_fly_once == false)
				  {
					  button_fly_once = true;
					  if(on_ground == false && CSC_on == true)
					  {
						  sm_mode = 6;
					  }

					  if(on_ground == true && CSC_on == true)
					  {
						 on_ground = false;
						 sm_mode = 5;
					  }
					  
					  if(CSC_on == false)
					  {
						 CSC_on = true; 
					  }
				  }
			}else{
				button_fly_once = false;
			}
		}
		
		
		
		// An RTL press in the air with CSC_on starts return home.
		if(artoo_controller.GetComponent<BtnReceiver>().button_name == "RTL")
		{
			  if(artoo_controller.GetComponent<BtnReceiver>().event_name == "Press")
			  {
				 if(button_RTL_once == false)
				 {
					 button_RTL_once = true;
					 if(on_ground == false && CSC_on == true)
					 {
					    sm_mode = 4;	
					 }
				}
			 }else{
				 button_RTL_once = false;
			 }
		}
		
		
		// A Loiter press ends return home and, in any mode, starts the 1.5 s brake.
		if(artoo_controller.GetComponent<BtnReceiver>().button_name == "Loiter")
		{
			  if(artoo_controller.GetComponent<BtnReceiver>().event_name == "Press")
			  {
				 if(button_Loiter_once == false)
				 {
					 button_Loiter_once = true;
					  if(on_ground == false && CSC_on == true && sm_mode == 4)
					  {
						 sm_mode = 1; 
					  }
					 
					brake = true;
				 }
			 }else{
				 button_Loiter_once = false;
			 }
		}
		

		// A presses in the air: the first turns cable cam on, the next two set its end points and
		// start flying the line (sm_mode 7).
		if(artoo_controller.GetComponent<BtnReceiver>().button_name == "A")
		{
			  if(artoo_controller.GetComponent<BtnReceiver>().event_name == "Press")
			  {
				 if(button_A_once == false)
				 {
					 button_A_once = true;
					 if(on_ground == false && CSC_on == true)
					 {
						 if(Cable_cam_mode == false)
						 {
							 Cable_cam_mode = true;
							 Cable_Cam_Pos_1_set = false;
							 Cable_Cam_Pos_2_set = false;
						 }else if(Cable_Cam_Pos_1_set == false)
						 {
							 Cable_Cam_Pos_1.position = transform.position;
							 Cable_Cam_Pos_1_set = true;
						 }else if(Cable_Cam_Pos_2_set == false)
						 {
							 Cable_Cam_Pos_2.position = transform.position;
							 Cable_Cam_Pos_2_set = true;
							 sm_mode = 7;
						 }
					 }
				 }
			 }else{
				 button_A_once = false;
			 }
		}
		

		// The brake timer starts in the same step as the Loiter press, since that block ran just
		// above.
		if(brake == true)
		{
			if(brake_once == false){
				brake_time = Time.time;
				brake_once = true;
			}else{
				if (Time.time > brake_time +1.5f)
				{
					brake=false;
				}
			}
		}else{
			brake_once = false;
		}
		


		if(artoo_controller.GetComponent<BtnReceiver>().button_name == "A")
		{
			if(artoo_controller.GetComponent<BtnReceiver>().event_name == "Press")
			{
				button_A_active = true;
			}
		}

		if(artoo_controller.GetComponent<BtnReceiver>().button_name == "B")
		{
			if(artoo_controller.GetComponent<BtnReceiver>().event_name == "Press")
			{
				button_B_active = true;
			}
		}

		if(artoo_controller.GetComponent<BtnReceiver>().button_name == "Loiter")
		{
			if(artoo_controller.GetComponent<BtnReceiver>().event_name == "Press")
			{
				button_P_active = true;
			}
		}


		// Any Release event clears all three flags; if all three are set in the same step, CSC_on
		// clears below.
		if(artoo_controller.GetComponent<BtnReceiver>().event_name == "Release")
		{
			button_A_active = false;
			button_B_active = false;
			button_P_active = false;
		}

		if(button_A_active == true && button_B_active == true && button_P_active == true)
		{
			CSC_on = false;
		}
		
		
		// fly_mode 2 lifts off from a target of -1 and raises it 0.5 per second up to 10.
		if(fly_mode == 2 && on_ground == true)
		{
		   level_flight = -1;
		   on_ground = false;
		}
		
		if(fly_mode == 2 && level_flight < 10)
		{
		  level_flight = level_flight + 0.5f * Time.deltaTime; 
		}
		
		
		
		
		// field control start
		float wind_dis = Vector3.Distance (transform.position, GPS_hold.position);
		float roll_sim = 0;
		// Assisted control: tilt adds to throttle, the hold loop or mode logic sets in_pitch and
		// in_roll, and the vertical hold sets in_throttle within 0.1..2.4.
		if(smart_mode == 1)
		{
       //Balance Power
       if(roll < 0)
       {
       roll_balance = -roll;
       }else{
       roll_balance = roll;
       }
         if(pitch < 0)
         {
         pitch_balance = -pitch;
         }else{
         pitch_balance = pitch;
         }


			/*
			Assist pilot operation base on configuration : gps hold mode(brake mode) or flight.
			If pitch & roll input is detected, the quad changes to gps hold mode or flight mode 
			until enough wait time to re-set the"gps_hold" position and changes back to pilot operation
			*/
			
			//quad moving mode = loiter, land, auto, rtl mode GPS function operation (except fallback)
			if(sm_mode == 1 ||  sm_mode == 2 || sm_mode == 3 || sm_mode == 4 || sm_mode == 5 || sm_mode == 6 || sm_mode == 6)
			{ 
				// Stick input beyond 0.02 in roll or pitch, or 0.1 in yaw, moves the hold point
				// with the craft and restarts settling.
				if(joy_in_roll >= 0.02f || joy_in_roll <= -0.02f || joy_in_pitch >= 0.02f || joy_in_pitch <= -0.02f 
				   || joy_in_yaw >= 0.1f || joy_in_yaw <= -0.1f )
				{
					GPS_hold.position = transform.position;
					hold_new.position = transform.position;
					once_gps_lock = false;
					once_gps_lock_time = false;
			   }else{
				   // With the sticks released, for 10 s the hold point is drawn toward the craft
				   // by a lerp that is faster with more distance and more wind_force; after that
				   // it jumps to the last recorded position and stays there.
				   if(once_gps_lock == false)
				   {
					 if(once_gps_lock_time == false)
					 {
					  gps_lock_time = Time.time;
					  once_gps_lock_time = true;
					 }
					 gps_settle_time = 10;
					 if(gps_lock_time + gps_settle_time > Time.time)
					 {       
					   GPS_hold.position = Vector3.Lerp(GPS_hold.position, transform.position, Time.deltaTime * wind_dis * 10 + GetComponent<wind> ().wind_force*20);  
					   hold_new.position = transform.position; 
					 }else{
					   once_gps_lock = true;
					   GPS_hold.position = hold_new.position;
					 }
				   }
			   }
				
				//use manual yaw_control during GPS Control mode
				if(sm_mode == 1)
				{
					move_pitch = joy_in_pitch;
					move_roll = joy_in_roll;
				}
				
				// Offsets are turned into the craft's frame by yaw; at yaw 90 with Lon_diff 2 and
				// Lat_diff 0 the roll error is 0 and the pitch error is -2.
				Lon_diff = transform.position.x - GPS_hold.position.x;
		        Lat_diff = transform.position.z - GPS_hold.position.z;
				
                // Each step the hold point is moved to the craft's height.
                Vector3 target_hold;
                target_hold = GPS_hold.position;
                target_hold.y = transform.position.y;
                GPS_hold.position = target_hold;
				
		        gps_err_roll_old = gps_err_roll;
		        gps_err_roll = Lon_diff * Mathf.Cos(Mathf.Deg2Rad*yaw) - Lat_diff * Mathf.Sin(Mathf.Deg2Rad*yaw);
		        gps_roll_D  = gps_err_roll - gps_err_roll_old;
		        gps_roll_I  = gps_roll_I + gps_err_roll * Time.deltaTime;
		        gps_roll_I = Mathf.Clamp(gps_roll_I, -300, 300);
		        in_roll = KP_GPS_ROLL * gps_err_roll + KD_GPS_ROLL * gps_roll_D + KI_GPS_ROLL * gps_roll_I + move_roll;  // remote pitch input(hold pitch)
		        in_roll = Mathf.Clamp(in_roll, -0.7f, 0.7f);
		        
		        gps_err_pitch_old = gps_err_pitch;
		        gps_err_pitch = -Lat_diff * Mathf.Cos(Mathf.Deg2Rad*yaw) - Lon_diff * Mathf.Sin(Mathf.Deg2Rad*yaw);
		        gps_pitch_D  = gps_err_pitch - gps_err_pitch_old;
		        gps_pitch_I  = gps_pitch_I + gps_err_pitch * Time.deltaTime;
		        gps_pitch_I = Mathf.Clamp(gps_pitch_I, -300, 300);
		        in_pitch = KP_GPS_PITCH * gps_err_pitch + KD_GPS_PITCH * gps_pitch_D + KI_GPS_PITCH * gps_pitch_I + move_pitch;
		        in_pitch = Mathf.Clamp(in_pitch, -0.7f, 0.7f);
			}
			
			//Cable Cam mode
			if(!(sm_mode == 7 || sm_mode == 1))
			{
			   Cable_cam_mode = false;
			}
			
			// Cable cam: height comes from the line, so the throttle stick is ignored; the roll
			// stick moves the hold point along the line, and drag is 2 with the stick centred and
			// 0.6 while moving.
			if(sm_mode == 7)
			{ 
			   joy_in_throttle = 0;
			  
			  KI_GPS_ROLL = 0.1f;
			  KI_GPS_PITCH = 0.1f;  
			  
			  if(joy_in_roll == 0 )
			  {
				rigidbody.drag = 2;
			  }else{
				rigidbody.drag = 0.6f;
			  }
			 
			  // Approaching an end within 1 unit raises drag as clamp(2 - d, 0.6, 2); 0.5 from
			  // Pos_1 with positive roll gives 1.5.
			  if(Vector3.Distance(transform.position,Cable_Cam_Pos_1.position) < 1)
			  {
			   if(joy_in_roll > 0)
				rigidbody.drag = Mathf.Clamp(2 - Vector3.Distance(transform.position,Cable_Cam_Pos_1.position),0.6f,2f);
			   else
				 rigidbody.drag = 0.6f;
			  }
			  
			  if(Vector3.Distance(transform.position,Cable_Cam_Pos_2.position) < 1)
			  {
			   if(joy_in_roll < 0)
				rigidbody.drag = Mathf.Clamp(2 - Vector3.Distance(transform.position,Cable_Cam_Pos_2.position),0.6f,2f);
			   else
				 rigidbody.drag = 0.6f;
			  }
			  
			  // A centred stick ends with drag 2 whatever the end checks above set.
			  if(joy_in_roll == 0 )
			  {
				rigidbody.drag = 2;
			  }			  
			  
			  // Near an end, the speed step scales with the hold point's distance from an end
			  // divided by 2; 1 unit from that end gives 0.04.
			  float Add_spd = 0.08f;
			  if(Vector3.Distance(transform.position,Cable_Cam_Pos_1.position) < 2)
			  {
			    if(joy_in_roll > 0)
				Add_spd = Mathf.Clamp(Add_spd * Vector3.Distance(Cable_Cam_Pos_1.position, GPS_hold.position)/2, 0.005f, 0.08f);
			    else
				Add_spd = Mathf.Clamp(Add_spd * Vector3.Distance(Cable_Cam_Pos_2.position, GPS_hold.position)/2, 0.01f, 0.08f);
			  }else if(Vector3.Distance(transform.position,Cable_Cam_Pos_2.position) < 2)
			  {
				if(joy_in_roll < 0)
				Add_spd = Mathf.Clamp(Add_spd * Vector3.Distance(Cable_Cam_Pos_2.position, GPS_hold.position)/2, 0.005f, 0.08f);
			    else
				Add_spd = Mathf.Clamp(Add_spd * Vector3.Distance(Cable_Cam_Pos_1.position, GPS_hold.position)/2, 0.01f, 0.08f);  
			  }
			  
				// Fraction step is stick times speed divided by line length, clamped to 0..1;
				// stick 1, speed 0.08 and a 40-unit line move 0.002 per step.
				postion_point_r = Mathf.Clamp(joy_in_roll * Add_spd / Vector3.Distance(Cable_Cam_Pos_1.position, Cable_Cam_Pos_2.position) + postion_point_r, 0 ,1);
				// Lerp runs from Pos_2 to Pos_1, so r of 1 puts the hold point at Pos_1.
				GPS_hold.position = Vector3.Lerp(Cable_Cam_Pos_2.position, Cable_Cam_Pos_1.position, postion_point_r);
				
				
				
				// Same hold loop as above with ±0.8 limits; here the hold point keeps the line's
				// height, which the vertical hold uses below.
				Lon_diff = transform.position.x - GPS_hold.position.x;
		        Lat_diff = transform.position.z - GPS_hold.position.z;
				
				gps_err_roll_old = gps_err_roll;
		        gps_err_roll = Lon_diff * Mathf.Cos(Mathf.Deg2Rad*yaw) - Lat_diff * Mathf.Sin(Mathf.Deg2Rad*yaw);
		        gps_roll_D  = gps_err_roll - gps_err_roll_old;
		        gps_roll_I  = gps_roll_I + gps_err_roll * Time.deltaTime;
		        gps_roll_I = Mathf.Clamp(gps_roll_I, -300, 300);
		        in_roll = KP_GPS_ROLL * gps_err_roll + KD_GPS_ROLL * gps_roll_D + KI_GPS_ROLL * gps_roll_I + move_roll;  // remote pitch input(hold pitch)
		        in_roll = Mathf.Clamp(in_roll, -0.8f, 0.8f);
		        
		        gps_err_pitch_old = gps_err_pitch;
		        gps_err_pitch = -Lat_diff * Mathf.Cos(Mathf.Deg2Rad*yaw) - Lon_diff * Mathf.Sin(Mathf.Deg2Rad*yaw);
		        gps_pitch_D  = gps_err_pitch - gps_err_pitch_old;
		        gps_pitch_I  = gps_pitch_I + gps_err_pitch * Time.deltaTime;
		        gps_pitch_I = Mathf.Clamp(gps_pitch_I, -300, 300);
		        in_pitch = KP_GPS_PITCH * gps_err_pitch + KD_GPS_PITCH * gps_pitch_D + KI_GPS_PITCH * gps_pitch_I + move_pitch;
		        in_pitch = Mathf.Clamp(in_pitch, -0.8f, 0.8f);
			}else{
				postion_point_r = 0;
			   rigidbody.drag = 0.6f;
				KI_GPS_ROLL = 0.01f;
			  KI_GPS_PITCH = 0.01f; 
			}
			
			//when "Return home mode"
			if(sm_mode == 4)
			{
				if(on_ground == false)
				{
				    // The hold point follows the craft, so leaving return home begins holding from
				    // here; the hold-loop commands above are replaced at the end of this block.
				    GPS_hold.position = transform.position;
			
					joy_in_throttle = 0;
					
					// The target climbs 2 per second until height 20; once going_down is set near
					// home it descends 0.5 per second.
					if(going_down == false){
						if(!(transform.position.y >= 20))
						{
						 level_flight = level_flight + 2 * Time.deltaTime;
						}
					}
					
					if(going_down == true)
					{
						level_flight = level_flight - 0.5f * Time.deltaTime;
						
						if(on_ground == false && CSC_on == true)
						{
						  // During the descent, throttle above 0.7 cancels to loiter.
						  if(joyy_in_throttle > 0.7f) 
						   {sm_mode = 1;}
						}
					}
						
						
					// A target below -1 counts as touchdown: the craft is landed, CSC_on clears
					// and the tutorial resets.
					if(level_flight < -1)
					{
						going_down = false;
						on_ground = true;
						
						sm_mode = 1;
						
						CSC_on = false;
						tutorial_mode = 0;
					}
					
                     angle_move_cal = 180;
					
                     return_home_angle = home_loc_point.eulerAngles.y;

					
					 // Home's heading points from home to the craft, so yaw + 180 minus it is the
					 // direction back to home relative to the craft.
					 angle_move = yaw + angle_move_cal - return_home_angle;
					
					float home_distance = Vector3.Distance(transform.position, home_loc_point.position);
					float fw_speed_track = pre_home_distance - home_distance;

					// Flying starts only when high enough (above 19 while climbing, above 5 while
					// descending). At 10 units away, closing 0.05 per step with no wind, roll_sim
					// is 1.5 - 1.0 = 0.5.
					if((going_down == false && transform.position.y > 19) || (going_down == true && transform.position.y > 5))
					{
					  //+ means back, -means foward
					  roll_sim = 0.15f * home_distance - fw_speed_track * 20  + GetComponent<wind> ().wind_force * 0.8f;
					}

				    // Within 3 units of home: above height 21 it descends at once; below 21 it
				    // waits 15 s, then descends.
				    if(home_distance < 3 && transform.position.y > 21)
				    {
					   going_down = true;
				    }else if(home_distance < 3 && transform.position.y < 21)
				    {
					  going_down = false;
					  if(once_going_down == false)
					  {
						  wait_time = Time.time;
						  once_going_down = true;
					  }
					  if(Time.time > wait_time + 15)
					  {
					   going_down = true;
					  }
				    }else{
					   once_going_down = false; 
				    }


					pre_home_distance = home_distance;
					pre_return_D = fw_speed_track;
					
					
					// Return speed is limited to ±0.8.
					if(roll_sim > 0.8f)
					{
						roll_sim = 0.8f;
					}
					
					if(roll_sim < -0.8f)
					{
						roll_sim = -0.8f;
					}
					
					// Split into pitch and roll by angle_move; angle_move 180 gives in_pitch of
					// -roll_sim and in_roll of 0.
					in_pitch = roll_sim * Mathf.Cos(Mathf.Deg2Rad*angle_move);
					in_roll = roll_sim * Mathf.Sin(Mathf.Deg2Rad*angle_move);

					//Sim auto function end
				}else{
					// On the ground in return home, yaw and throttle are zeroed.
					in_yaw = 0;
					joy_in_throttle = 0;
				}
			}
			
			//when "STABILIZE"
		    else if(sm_mode == 0)
            {
				// Stabilize: the hold point follows the craft and the sticks set tilt directly.
				GPS_hold.position = transform.position;
		            
				in_pitch = joy_in_pitch;
				in_roll = joy_in_roll;
            }else if(sm_mode == 5)
            {
				// Takeoff raises the target 2 per second until height 2, then switches to loiter.
				if(transform.position.y < 2)
				{
				   level_flight = level_flight + 2 * Time.deltaTime;
				}else{
					sm_mode = 1; // Loiter mode after Take Off
				}
				
            }else if(sm_mode == 6)
            {
				// Land lowers the target 0.5 per second; below -1 it marks the craft landed and
				// returns to loiter.
				if(level_flight > -1)
				{
				   level_flight = level_flight - 0.5f * Time.deltaTime;
				}else{
					sm_mode = 1; // Loiter mode after landing
				    on_ground = true;
				}
            }

            
            //Ditect Low Energy and Land
			if(Energy_used > 1800 &&  Energy_used < 2000)
			{
			   joy_in_throttle = 0;
			   level_flight = level_flight - 0.5f * Time.deltaTime;
			   if(level_flight < -1)
			   {on_ground = true;}
			}else if(Energy_used > 2000){
			   CSC_on = false;   
			}
		
		//Vertical control
		//When throttle change use throttle stick, when stop new vertical level will be set.
		if(joy_in_throttle < 0.02f && joy_in_throttle > -0.02f)
		{
			if(countii == 0)
			{
				level_flight = transform.position.y;
				countii = 1;
			}
			
			if(counti == 0 && vertical_velocity < 0.2f && vertical_velocity > -0.2f )
			{
			  level_flight = transform.position.y; 
			  counti = 1;
			}
			
			vertical_hold = level_flight - transform.position.y;
		}else{
			// Off centre, the hold is off and both capture latches re-arm.
			vertical_hold = 0;
			counti = 0;
			countii = 0;
		}
		
		//cordinate by Cable-Cam Mode
		if(sm_mode == 7)
		{
			// Cable cam holds the line's height instead of level_flight.
			vertical_hold = GPS_hold.position.y - transform.position.y;
		}
		
		// Simple Quad calculation
		if(joy_in_throttle >= 0f)
		{
			// The base term is a quarter of the weight divided by torque_multiplier, so four props
			// at in_throttle times torque_multiplier match gravity; the rest adds 0.6 per unit of
			// height error, damps 0.2 per unit of vertical speed, adds tilt compensation, and
			// weights up stick 1.8 against down stick 0.7.
			in_throttle = 9.8f*rigidbody.mass*0.25f/torque_multiplier+vertical_hold*0.6f-vertical_velocity*0.2f + joy_in_throttle * 1.8f + pitch_balance * 0.006f + roll_balance * 0.006f;
            
		}else{
			in_throttle = 9.8f*rigidbody.mass*0.25f/torque_multiplier+vertical_hold*0.6f-vertical_velocity*0.2f + joy_in_throttle * 0.7f + pitch_balance * 0.006f + roll_balance * 0.006f;
           
		}
		
		// Throttle is clamped to 0.1..2.4, so 3.0 becomes 2.4.
		if(in_throttle > 2.4f)
		{
            in_throttle = 2.4f;
        }

        if(in_throttle < 0.1f)
        {
            in_throttle = 0.1f;
        }
		} else {
            // Direct branch: sticks pass straight through with throttle offset by 1.
            in_throttle = joy_in_throttle + 1;
            in_pitch = joy_in_pitch;
            in_roll = joy_in_roll;
            in_yaw = joy_in_yaw;
        }
		// field control end
		
		if(CSC_on == false)
		{
            in_throttle = 0;
        }
		
		
		// Euler angles above 180 wrap to negative: 350 becomes -10.
		if(transform.rotation.eulerAngles.x < 180)
		{
			pitch = transform.rotation.eulerAngles.x;
		}else{
			pitch = transform.rotation.eulerAngles.x - 360;
		}
		
		if(transform.rotation.eulerAngles.z < 180)
		{
			roll = transform.rotation.eulerAngles.z;
		}else{
			roll = transform.rotation.eulerAngles.z - 360;
		}
		
	    yaw = transform.eulerAngles.y;
		
		
		
		// Both stabilize gains are 0.001 from Start.
		Stabilize_pitch = auto_stabilize_senstivity;
		Stabilize_roll = auto_stabilize_senstivity;
		
		
		//horizont recover start
		if(CSC_on == true && on_ground == false)
		{	
        float roll_correction;
        float pitch_correction;

        // Target tilt is 35 degrees per unit of command and the correction is measured minus
        // target; roll 10 with in_roll 0.2 gives 10 - 7 = 3.
        roll_correction = roll - in_roll * 35; //35deg allow for flight

        pitch_correction = pitch - in_pitch * 35; //35deg allow for flight
		
		//Start PD control
		error_as_pitch = pitch;
		// Rates use the angle saved when this block last ran, so the first airborne step after a
		// landing sees the whole change since then.
		Kd_as_pitch = (error_as_pitch - error_last_as_pitch)/Time.deltaTime;
		
		error_as_roll = roll;
		Kd_as_roll = (error_as_roll - error_last_as_roll)/Time.deltaTime;
		
		error_as_yaw = yaw;
		Kd_as_yaw = (error_as_yaw - error_last_as_yaw)/Time.deltaTime;
		
		
		float K_air_friction = 0.02f;
		
		
		
		// Mix: fronts add pitch correction and rears subtract it, lefts add roll correction and
		// rights subtract it, each with a 0.0004 rate-damping term of the same sign;
		// pitch_correction 10 adds 0.01 to both fronts and takes 0.01 from both rears.
		motor_torque_front_left = in_throttle * torque_multiplier + pitch_correction *Stabilize_pitch + roll_correction *Stabilize_roll+ Kd_as_pitch * 0.0004f + Kd_as_roll* 0.0004f;
        motor_torque_front_right = in_throttle * torque_multiplier + pitch_correction *Stabilize_pitch - roll_correction *Stabilize_roll+ Kd_as_pitch * 0.0004f - Kd_as_roll * 0.0004f;
        motor_torque_rear_left = in_throttle * torque_multiplier - pitch_correction * Stabilize_pitch + roll_correction*Stabilize_roll 
			- Kd_as_pitch * 0.0004f+ Kd_as_roll * 0.0004f;
        motor_torque_rear_right = in_throttle * torque_multiplier - pitch_correction * Stabilize_pitch - roll_correction*Stabilize_roll 
			- Kd_as_pitch * 0.0004f - Kd_as_roll * 0.0004f;
		
		
		
		// Yaw torque is the stick times control_senstive_yaw (0.03 from Start) minus 0.02 times
		// the yaw rate as damping.
		rigidbody.AddRelativeTorque(0, (in_yaw * control_senstive_yaw - rigidbody.angularVelocity.y * K_air_friction) * high_speed_collision , 0);
		 
		error_last_as_pitch = error_as_pitch;
		error_last_as_roll = error_as_roll;
		error_last_as_yaw = error_as_yaw;

		// Each force acts along the craft's up axis at its prop, so differences between props tilt
		// the body.
		rigidbody.AddForceAtPosition(transform.up*motor_torque_front_left * high_speed_collision, prop_front_left.position);
		rigidbody.AddForceAtPosition(transform.up*motor_torque_front_right * high_speed_collision, prop_front_right.position);
		rigidbody.AddForceAtPosition(transform.up*motor_torque_rear_left * high_speed_collision, prop_rear_left.position);
		rigidbody.AddForceAtPosition(transform.up*motor_torque_rear_right * high_speed_collision, prop_rear_right.position);
		
		}else if(CSC_on == true && on_ground == true)
		{
		   // Idle values on the ground with CSC_on: no force is applied, but LateUpdate spins the
		   // props and Energy_used still grows.
		   motor_torque_front_left = 0.1f;
		   motor_torque_front_right = 0.1f;
		   motor_torque_rear_left = 0.1f;
		   motor_torque_rear_right = 0.1f;
		}else if(CSC_on == false)
		{
			motor_torque_front_left = 0;
		   motor_torque_front_right = 0;
		   motor_torque_rear_left = 0;
		   motor_torque_rear_right = 0;
		}
		
		//Calculate Ground
		int layer = ~(1 << 11);
		RaycastHit hit;
		//if we hit something set the ground point
		if (Physics.Raycast(transform.position,- Vector3.up, out hit,20,layer))
		{
		   distanceToGround =hit.distance;
		}
		
		//energy consumption calculation
		Energy_used += (motor_torque_front_left+motor_torque_front_right+motor_torque_rear_left+motor_torque_rear_right)*Time.deltaTime;

	}
	
//Late update section
	void  LateUpdate ()
    {
		//Shadow change
	    Shadow_Interactive();
		

		//Rotate prop & motor according to rpm
		prop_front_left.Rotate(0,0,motor_torque_front_left*high_speed_collision*3000*torque_mult_vfx);
		// Spin per frame is motor value times 3000 times torque_mult_vfx degrees, with front-right
		// and rear-left turning the other way; 0.1 on the ground gives about 67 degrees.
		prop_front_right.Rotate(0,0,motor_torque_front_right*high_speed_collision*-3000*torque_mult_vfx);
		prop_rear_left.Rotate(0,0,motor_torque_rear_left*high_speed_collision*-3000*torque_mult_vfx);
		prop_rear_right.Rotate(0,0,motor_torque_rear_right*high_speed_collision*3000*torque_mult_vfx);


		//Show high RPM and LOW RPM
		float Opacity = motor_torque_front_left*15*torque_mult_vfx;
		// Material 0 fades in by motor value times 15 times torque_mult_vfx and material 1 fades
		// out as 1 minus that; 0.1 gives about 0.34 and 0.66.
		Color newColor = prop_front_left.renderer.materials[0].color;
		newColor.a = Opacity;
		prop_front_left.renderer.materials[0].color = newColor;
		
		Opacity = motor_torque_front_right*15*torque_mult_vfx;
		newColor = prop_front_right.renderer.materials[0].color;
		newColor.a = Opacity;
		prop_front_right.renderer.materials[0].color = newColor;
		
		Opacity = motor_torque_rear_left*15*torque_mult_vfx;
		newColor = prop_rear_left.renderer.materials[0].color;
		newColor.a = Opacity;
		prop_rear_left.renderer.materials[0].color = newColor;
		
		Opacity = motor_torque_rear_right*15*torque_mult_vfx;
		newColor = prop_rear_right.renderer.materials[0].color;
		newColor.a = Opacity;
		prop_rear_right.renderer.materials[0].color = newColor;
		
		Opacity = 1-motor_torque_front_left*15*torque_mult_vfx;
		newColor = prop_front_left.renderer.materials[1].color;
		newColor.a = Opacity;
		prop_front_left.renderer.materials[1].color = newColor;
		
		Opacity = 1-motor_torque_front_right*15*torque_mult_vfx;
		newColor = prop_front_right.renderer.materials[1].color;
		newColor.a = Opacity;
		prop_front_right.renderer.materials[1].color = newColor;
		
		Opacity = 1-motor_torque_rear_left*15*torque_mult_vfx;
		newColor = prop_rear_left.renderer.materials[1].color;
		newColor.a = Opacity;
		prop_rear_left.renderer.materials[1].color = newColor;
		
		Opacity = 1-motor_torque_rear_right*15*torque_mult_vfx;
		newColor = prop_rear_right.renderer.materials[1].color;
		newColor.a = Opacity;
		prop_rear_right.renderer.materials[1].color = newColor;
		//end of showing


		//Rotor sound change
		prop_front_left.audio.pitch = motor_torque_front_left*pitch_multiplier*torque_mult_vfx;
		// Rotor pitch is motor value times 10 times torque_mult_vfx, about 0.22 at 0.1; volume
		// also falls to 0 with high_speed_collision.
		prop_front_right.audio.pitch = motor_torque_front_right*pitch_multiplier*torque_mult_vfx;
		prop_rear_left.audio.pitch = motor_torque_rear_left*pitch_multiplier*torque_mult_vfx;
		prop_rear_right.audio.pitch = motor_torque_rear_right*pitch_multiplier*torque_mult_vfx;
		
		prop_front_left.audio.volume = motor_torque_front_left*volume_multiplier*torque_mult_vfx*high_speed_collision;
		prop_front_right.audio.volume = motor_torque_front_right*volume_multiplier*torque_mult_vfx*high_speed_collision;
		prop_rear_left.audio.volume = motor_torque_rear_left*volume_multiplier*torque_mult_vfx*high_speed_collision;
		prop_rear_right.audio.volume = motor_torque_rear_right*volume_multiplier*torque_mult_vfx*high_speed_collision;


		//Check Drone distance form home location
		controller_distance = Vector3.Distance(transform.position,controller_location.position);
		home_distance_hor = Vector3.Distance(transform.position,home_loc_point.position);
		if(controller_distance > max_range)
		{
		  sm_mode = 4;
		}
		
		
		//show warning display
		if(sm_mode == 4)
		{
			// The banner goes in slot 1 and text_print runs every frame through one of these
			// branches.
			UI_warning_text.fontSize = 60;
		  text_display[1] = "RETURN HOME \n";
		  text_print();
		  
		}else if(sm_mode == 6)
		{
			UI_warning_text.fontSize = 60;
		   text_display[1] = "LAND \n";
		   text_print();
		}else if (sm_mode == 1 && brake == true)
		{
			UI_warning_text.fontSize = 60;
		   text_display[1] = "BRAKE \n";
		   text_print();
		}else{
			UI_warning_text.fontSize = 30;
		  text_display[1] =" \n";
		  text_print();
		}
		
		
		// decharging timing and asktorun
		if(Energy_used > 1796)
		{
			// Slot 7 appears at the next text_print call; above 1800 the scene at build index 0 is
			// loaded.
			UI_warning_text.fontSize = 30;
		   text_display[7] = "Solo's battery is too low \n Resseting...";
		}
		if(Energy_used > 1800)
		{
			Application.LoadLevel(0);
		}
		
		
		//diving
		if(rigidbody.position.y < -1.68f)
		{
			// Below -1.68 the craft counts as under water: thrust is cut through
			// high_speed_collision, which also starts the restart timer below, and the sea object
			// is turned to z 180.
			UI_warning_text.fontSize = 30;
			text_display[3] = "Splash.....\n";
			high_speed_collision = 0;
			underwater.gameObject.SetActive(true);
			text_print();
			
		    Vector3 target_seawater;
		    target_seawater = seawater.transform.eulerAngles;
		    target_seawater.z = 180;
		    seawater.transform.eulerAngles = target_seawater;
		}
		
		// Slot 6 is written here and shown by the next text_print.
		if(rigidbody.position.y >120)
		{
			UI_warning_text.fontSize = 30;
			text_display[6] = "Maximum Altitude Reached\n";
		}else{
			text_display[6] = "\n";
	    }
		
		
		// Restart comes 2 s after high_speed_collision is first seen at 0.
		if(high_speed_collision == 0)
		{
			//wait some seconds to reset
			if(!reset_time_once){
			  Reset_Time_Begin = Time.time;
			  reset_time_once = true;
			}
			
			if(Time.time > Reset_Time_Begin + 2)
			{Application.LoadLevel(0);}
		}
		
		//show quit button
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Show_Hide_Quit_UI();
		}
		
	}
	
	/// <summary>
	/// A contact with relative speed above 5 cuts all thrust and starts the restart timer in
	/// LateUpdate.
	/// </summary>
	void  OnCollisionEnter ( Collision collision )
     {	
		//Multiple Drone colllision event
		//disctect drone to drone colliison or ground
		
		if(collision.relativeVelocity.magnitude > 5)
		{
			high_speed_collision = 0;
			
		}
		
		
	}
	
	//print text
	
	public void  text_print (){	
		// Joins the eight slots in order; slots never set are null and add nothing.
		UI_warning_text.text = text_display[0]+ text_display[1]+ text_display[2]+text_display[3]+text_display[4]+text_display[5]+ text_display[6]+ text_display[7];
	}
	
	
	//Interactive contorl start
	
	public void  Drag_Interactive (){
	}
	
	

	
	/// <summary>
	/// Shadow distance is 30 below 2 units of clearance, 100 between 2 and 10, and 400 otherwise,
	/// including exactly 2.
	/// </summary>
	public void Shadow_Interactive(){
       if(distanceToGround < 2)
		{
         QualitySettings.shadowDistance = 30;
		}else if(distanceToGround > 2 && distanceToGround < 10){
			QualitySettings.shadowDistance = 100;
		}else{QualitySettings.shadowDistance = 400;}
    }
	
	public void Quit_Button(){
		Application.Quit();
	}
    
    public void Cancel_Quit(){
		Show_Hide_Quit_UI();
	}
	
	public void Show_Hide_Quit_UI()
	{
		// Escape and Cancel both call this, so each call flips the cursor and both buttons
		// together.
		show_UI = !show_UI;
	    if(show_UI){
			Screen.showCursor = true;
            Quit_Button_T.gameObject.SetActive(true);
			Cancel_Button_T.gameObject.SetActive(true);
        }else{
			Screen.showCursor = false;
			Quit_Button_T.gameObject.SetActive(false);
			Cancel_Button_T.gameObject.SetActive(false);
		}
		
    }
	
}
