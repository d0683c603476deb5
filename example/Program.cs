// The start: builds the title (level 0) and the simulator (level 1) in code, as the engine would load them
// from its scene files, and runs the engine stand-in's player from level 0.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        Player.Start(Title, Simulator);
        Player.Run();
    }

    public static void Title()
    {
        // Obj returns the GameObject, not the Text, so the prompt is set through GetComponent on
        // the object that also carries Load_level.
        Obj("Title", null, 0, 0, 0, typeof(Load_level), typeof(Text)).GetComponent<Text>().text = "Solo Simulator - Load_Level to start";
    }

    /// <summary>
    /// Each object is created before any field is pointed at it, so every assignment below receives
    /// a transform that already exists in this level.
    /// </summary>
    public static void Simulator()
    {
        // It is the transform, not the Size_Value component, that is passed to every viewport
        // camera further down. Changing the one size_value on this object therefore affects all of
        // them.
        Transform size = Obj("GUI_Size", null, 0, 0, 0, typeof(Size_Value)).transform;
        size.GetComponent<Size_Value>().size_value = 2;

        // The world: ground under the start point and the controller, the sea around and below it.
        Box("Ground", 0, -0.5f, 0, 400, 1, 400);
        Box("Sea", 0, -20, 0, 4000, 30, 4000);
        // An empty marker at the origin; it is handed to the drone as home_loc_point further down.
        Transform home = Obj("Home", null, 0, 0, 0).transform;
        // Placed at z -3, the same spot as the link and the controller model, and given to the
        // drone as controller_location.
        Transform controller_location = Obj("Controller_Location", null, 0, 0, -3).transform;

        // The hand-held controller: its link and its model (sticks and camera).
        GameObject link = Obj("Controller_Link", null, 0, 0, -3, typeof(RCReceiver), typeof(BtnReceiver), typeof(ConnectionStatus), typeof(Logger));
        // BtnReceiver finds Logger and ConnectionStatus with GetComponent on its own object, so
        // the link above must carry all of them together. The model shares the link's position.
        Transform model = Obj("Controller_Model", null, 0, 0, -3).transform;
        // A child of the model, so its local offset of (0, 0.1, 0.1) is measured from the
        // controller, not from the world.
        Obj("Controller_Camera_Model", model, 0, 0.1f, 0.1f, typeof(Artoo_Camera_Stick_Move));

        // The drone.
        GameObject drone = Obj("Solo", null, 0, 0, 0, typeof(Rigidbody), typeof(Solo_Behavior), typeof(RCSend), typeof(Logger), typeof(wind), typeof(Water_quad_bounce));
        Rigidbody body = drone.GetComponent<Rigidbody>();
        // The drone's physics body. The mass and the equal inertia on each axis are set here by
        // hand.
        body.mass = 0.35f;
        body.inertiaTensor = new Vector3(0.01f, 0.01f, 0.01f);
        // The loopback address, so RCSend sends its frames to a receiver on the same machine.
        drone.GetComponent<RCSend>().Ip = "127.0.0.1";
        drone.GetComponent<wind>().wind_force = 0.02f;
        Transform[] props = new Transform[4];
        // The three arrays are index-aligned. For example, i = 0 is Front_Left at x -0.2, z 0.2,
        // and i = 3 is Rear_Right at x 0.2, z -0.2.
        float[] corner_x = { -0.2f, 0.2f, -0.2f, 0.2f }, corner_z = { 0.2f, 0.2f, -0.2f, -0.2f };
        string[] corner = { "Front_Left", "Front_Right", "Rear_Left", "Rear_Right" };
        for (int i = 0; i < 4; i++)
        {
            // Each prop sits 0.05 above its motor at the same corner. Its index in props is used
            // below to give the drone its four prop fields.
            props[i] = Obj("Prop_" + corner[i], drone.transform, corner_x[i], 0.05f, corner_z[i], typeof(Renderer), typeof(AudioSource)).transform;
            // Each motor is linked to the prop at its own corner, which was just created in the
            // line above.
            Obj("Motor_" + corner[i], drone.transform, corner_x[i], 0, corner_z[i], typeof(Motor_Rotate)).GetComponent<Motor_Rotate>().prop_correspondent = props[i];
        }
        // Both gimbals share one offset below and ahead of the drone, and both follow the drone
        // through Phantom.
        Obj("Gimbal", drone.transform, 0, -0.1f, 0.1f, typeof(Vision_Cam_V)).GetComponent<Vision_Cam_V>().Phantom = drone.transform;
        Obj("Gimbal_H", drone.transform, 0, -0.1f, 0.1f, typeof(Vision_Cam_H)).GetComponent<Vision_Cam_H>().Phantom = drone.transform;
        // A child of the drone, 0.5 above and 2 behind it along -z, so it moves with the drone.
        GameObject main_camera = Obj("Main_Camera", drone.transform, 0, 0.5f, -2, typeof(Camera), typeof(Camera_Near_Change), typeof(Camera_Recording), typeof(Cam_interactive_zoom), typeof(Camera_Change));
        main_camera.GetComponent<Camera_Near_Change>().solo_vehicle = drone.transform;

        // The HUD.
        Transform hud = Obj("HUD", null, 0, 0, 0, typeof(RectTransform), typeof(New_UI_Disply)).transform;
        // The HUD's display component. Every field set below points it at an object that hangs
        // under the HUD.
        New_UI_Disply ui = hud.GetComponent<New_UI_Disply>();
        ui.Solo_Vehicle = drone.transform;
        ui.dist_to_home_text = Label("Home_Distance", hud, "");
        ui.dist_to_home_units_text = Label("Home_Distance_Units", hud, "");
        ui.altitude_text = Label("Altitude", hud, "");
        ui.altitude_units_text = Label("Altitude_Units", hud, "");
        ui.battery_percentage_text = Label("Battery", hud, "");
        // Indexing needs New_UI_Disply to already hold an array of at least 6 entries, because
        // none is created here. The same applies to range_wifi with 7 entries.
        for (int i = 0; i < 6; i++)
            ui.battery_status[i] = Obj("Battery_Image_" + i, hud, 0, 0, 0).transform;
        for (int i = 0; i < 7; i++)
            ui.range_wifi[i] = Obj("Wifi_Image_" + i, hud, 0, 0, 0).transform;
        // The plain video button starts visible and the recording variant starts hidden, so the
        // HUD begins in the not-recording state.
        ui.camera_video_button = Obj("Video_Button", hud, 0, 0, 0).transform;
        ui.camera_video_button_rec = Obj("Video_Button_Rec", hud, 0, 0, 0).transform;
        ui.camera_video_button_rec.gameObject.SetActive(false);
        ui.camera_video_icon = Obj("Video_Icon", hud, 0, 0, 0).transform;
        // The recording time is hidden at start, along with the recording button.
        ui.camera_rec_text = Label("Record_Time", hud, "");
        ui.camera_rec_text.gameObject.SetActive(false);
        ui.connection_GUI_FL = Obj("Connection_Flashing", hud, 0, 0, 0).transform;
        ui.connection_GUI_DC = Obj("Connection_Disconnected", hud, 0, 0, 0).transform;
        ui.connection_GUI_CC = Obj("Connection_Cable_Cam", hud, 0, 0, 0).transform;
        ui.status_button_text = Label("Status", hud, "");
        ui.Cable_Cam_GUI = Obj("Cable_Cam", hud, 0, 0, 0).transform;
        // These two labels are children of the Cable_Cam panel, so they appear and disappear with
        // it.
        ui.Cable_Cam_Text_Number = Label("Cable_Cam_Number", ui.Cable_Cam_GUI, "");
        ui.Cable_Cam_Text_Discription = Label("Cable_Cam_Text", ui.Cable_Cam_GUI, "");
        ui.Cable_Cam_Set_GUI = Obj("Cable_Cam_Set", hud, 0, 0, 0).transform;
        ui.Cable_Cam_Slider = Obj("Cable_Cam_Slider", hud, 0, 0, 0, typeof(Slider)).transform;
        ui.CC_RD = Obj("Cable_Cam_Right_Dial", hud, 0, 0, 0).transform;
        ui.CC_LD = Obj("Cable_Cam_Left_Dial", hud, 0, 0, 0).transform;
        ui.CC_RA = Obj("Cable_Cam_Right_Arrow", hud, 0, 0, 0).transform;
        ui.CC_LA = Obj("Cable_Cam_Left_Arrow", hud, 0, 0, 0).transform;
        ui.telemetry_bar = Obj("Telemetry_Bar", hud, 0, 0, 0, typeof(RectTransform)).transform;
        ui.telemetry_bar_toggle_button = Obj("Telemetry_Toggle", hud, 0, 0, 0, typeof(RectTransform)).transform;
        ui.arrow_panel = Obj("Arrow_Panel", hud, 0, 0, 0, typeof(RectTransform)).transform;
        ui.Connect_Text = Obj("Connect", hud, 0, 0, 0).transform;
        ui.Connect_TextT = Label("Connect_Prompt", ui.Connect_Text, "");

        // The warning line, the quit dialog and the tutorial.
        Transform warning = Label("Warning", hud, "");
        // The dialog's buttons get their captions now and are hidden right away. The drone
        // receives both as Quit_Button_T and Cancel_Button_T.
        Transform quit_button = Label("Quit_Button", hud, "Quit");
        Transform cancel_button = Label("Cancel_Button", hud, "Cancel");
        quit_button.gameObject.SetActive(false);
        cancel_button.gameObject.SetActive(false);
        Transform tutorial_display = Obj("Tutorial_Display", hud, 0, 0, 0, typeof(RectTransform)).transform;
        // The Tutorial component is added to a label's object, so it shares that object with a
        // Text.
        Tutorial tutorial = Label("Tutorial", tutorial_display, "").gameObject.AddComponent<Tutorial>();
        tutorial.solo_vehicle = drone.transform;
        tutorial.Tutorial_Display = tutorial_display;
        tutorial.FlY_Button = Obj("Fly_Button", hud, 0, 0, 0).transform;
        tutorial.ArrowT_LU = Obj("Arrow_LU", hud, 0, 0, 0).transform;
        tutorial.ArrowT_LD = Obj("Arrow_LD", hud, 0, 0, 0).transform;
        tutorial.ArrowT_LL = Obj("Arrow_LL", hud, 0, 0, 0).transform;
        tutorial.ArrowT_LR = Obj("Arrow_LR", hud, 0, 0, 0).transform;
        tutorial.ArrowT_RU = Obj("Arrow_RU", hud, 0, 0, 0).transform;
        tutorial.ArrowT_RD = Obj("Arrow_RD", hud, 0, 0, 0).transform;
        tutorial.ArrowT_RL = Obj("Arrow_RL", hud, 0, 0, 0).transform;
        tutorial.ArrowT_RR = Obj("Arrow_RR", hud, 0, 0, 0).transform;

        Solo_Behavior solo = drone.GetComponent<Solo_Behavior>();
        // The stick transforms are children of the controller model. The left pair is at x -0.1
        // and the right pair at x 0.1, and each vertical and horizontal pair shares one point.
        solo.joy_LV = Obj("Stick_LV", model, -0.1f, 0.1f, 0).transform;
        solo.joy_LH = Obj("Stick_LH", model, -0.1f, 0.1f, 0).transform;
        solo.joy_RV = Obj("Stick_RV", model, 0.1f, 0.1f, 0).transform;
        solo.joy_RH = Obj("Stick_RH", model, 0.1f, 0.1f, 0).transform;
        solo.controller_location = controller_location;
        solo.underwater = Obj("Underwater", null, 0, 0, 0).transform;
        // Placed at y -1.68, close to the boats' height of -1.6.
        solo.seawater = Obj("Seawater", null, 0, -1.68f, 0).transform;
        solo.home_loc_point = home;
        solo.GPS_hold = Obj("GPS_Hold", null, 0, 0, 0).transform;
        solo.hold_new = Obj("Hold_New", null, 0, 0, 0).transform;
        solo.Quit_Button_T = quit_button;
        solo.Cancel_Button_T = cancel_button;
        // The drone's Cam_Record points at the HUD root, not at a camera.
        solo.Cam_Record = hud;
        // Both cable-cam positions start at the origin.
        solo.Cable_Cam_Pos_1 = Obj("Cable_Cam_Pos_1", null, 0, 0, 0).transform;
        solo.Cable_Cam_Pos_2 = Obj("Cable_Cam_Pos_2", null, 0, 0, 0).transform;
        // Props are taken by their index from the corner order above: 0 front left, 1 front right,
        // 2 rear left, 3 rear right.
        solo.prop_front_left = props[0];
        solo.prop_front_right = props[1];
        solo.prop_rear_left = props[2];
        solo.prop_rear_right = props[3];
        // Label always adds a Text, so GetComponent finds one here.
        solo.UI_warning_text = warning.GetComponent<Text>();

        // The camera viewports, all sized by one Size_Value.
        ui.artoo_camera = Obj("Artoo_Camera", null, 0, 0, 0, typeof(Camera), typeof(Artoo_Camera)).transform;
        ui.artoo_camera.GetComponent<Artoo_Camera>().GUI_size_value = size;
        Obj("Zoom_Camera", null, 0, 0, 0, typeof(Camera), typeof(Cam_Zoom)).GetComponent<Cam_Zoom>().GUI_size_value = size;
        Obj("Menu_Camera", null, 0, 0, 0, typeof(Camera), typeof(Camera_Menu)).GetComponent<Camera_Menu>().GUI_size_value = size;
        Camera_Switch switch_camera = Obj("Switch_Camera", null, 0, 0, 0, typeof(Camera), typeof(Camera_Switch)).GetComponent<Camera_Switch>();
        switch_camera.GUI_size_value = size;
        // The switch camera starts on its right-hand setting.
        switch_camera.is_switch_cam_right = true;
        Obj("Corner_Camera", null, 0, 0, 0, typeof(Camera), typeof(Camera_at_Corner)).GetComponent<Camera_at_Corner>().GUI_size_value = size;
        // The same size transform is passed here, but through the field GUI_size_increment.
        Obj("Text_Camera", null, 0, 0, 0, typeof(Camera), typeof(Text_Camera)).GetComponent<Text_Camera>().GUI_size_increment = size;
        Obj("Radar_Camera", null, 0, 0, 0, typeof(Camera), typeof(radar_Camera)).GetComponent<radar_Camera>().GUI_size_value = size;

        // The touch controls, seen by one camera far from the flying field: the Menu sensor, the reset sensor
        // and the three-way switch.
        GameObject touch = Obj("Touch_Camera", null, 1000, 1000, 0, typeof(Camera), typeof(Menu_Button), typeof(reset), typeof(GUI_Object_Button));
        // The touch camera sits far from the flying field at (1000, 1000, 0). Its three sensor
        // boxes are each 2 wide, lie in the plane z 5, and are spaced 4 apart in x so that they do
        // not overlap.
        touch.GetComponent<Menu_Button>().touch_sensor = Box("Menu", 1009, 1001, 5, 2, 2, 1);
        touch.GetComponent<reset>().reset_touch_sensor = Box("Reset_Sensor", 1001, 1001, 5, 2, 2, 1);
        touch.GetComponent<GUI_Object_Button>().touch_sensor = Box("Switch_Sensor", 1005, 1005, 5, 2, 2, 1);
        // The switch is one unit nearer the camera (z 4) than its sensor box (z 5).
        touch.GetComponent<GUI_Object_Button>().switch_s = Obj("Switch", null, 1005, 1005, 4).transform;

        Obj("Auto_Reset", null, 0, 0, 0, typeof(Auto_Reset));

        // Displays: attitude, battery meter, collision marker, sun flare.
        Obj("Attitude", null, 0, 0, 0, typeof(Atti)).GetComponent<Atti>().Phantom_Atti = drone.transform;
        Battery_Meter meter = Obj("Battery_Meter", null, 0, 0, 0, typeof(Renderer), typeof(Battery_Meter)).GetComponent<Battery_Meter>();
        meter.Phantom_Main = drone.transform;
        // The three battery bars are stacked under the meter: low at y 0, mid at 0.1 and full at
        // 0.2.
        meter.Battery_full = Obj("Battery_Full", meter.transform, 0, 0.2f, 0, typeof(Renderer)).transform;
        meter.Battery_mid = Obj("Battery_Mid", meter.transform, 0, 0.1f, 0, typeof(Renderer)).transform;
        meter.Battery_low = Obj("Battery_Low", meter.transform, 0, 0, 0, typeof(Renderer)).transform;
        Obj("Collision_Marker", null, 0, 0, 0, typeof(collision)).GetComponent<collision>().target = drone.transform;
        Obj("Sun_Flare", null, 0, 40, 100, typeof(Sun_Flare_Follow)).GetComponent<Sun_Flare_Follow>().quad = drone.transform;

        // Boats on the sea.
        Boat_Control boats = Obj("Boats", null, 0, 0, 0, typeof(Boat_Control)).GetComponent<Boat_Control>();
        // One boat is placed in each quadrant, 300 out on both x and z. Three of them are steered
        // by Boat_Control.
        boats.Boat_1 = Boat("Boat_1", 300, 300).transform;
        boats.Boat_2 = Boat("Boat_2", -300, 300).transform;
        boats.Boat_3 = Boat("Boat_3", 300, -300).transform;
        // The fourth boat moves on its own, through Boat_move.
        Boat_move boat_move = Boat("Boat_4", -300, -300).AddComponent<Boat_move>();
        boat_move.speed_forward = 5000;
        boat_move.speed_turn = 20;
    }

    /// <summary>
    /// Every type in components is added when the object is created. The parent is set before
    /// localPosition, so x, y and z are measured from the parent, or from the world when parent is
    /// null.
    /// </summary>
    static GameObject Obj(string name, Transform parent, float x, float y, float z, params Type[] components)
    {
        GameObject g = new GameObject(name, components);
        g.transform.parent = parent;
        g.transform.localPosition = new Vector3(x, y, z);
        return g;
    }

    /// <summary>
    /// Adds a RectTransform and a Text, so every label can be reached through
    /// GetComponent&lt;Text&gt;.
    /// </summary>
    static Transform Label(string name, Transform parent, string text)
    {
        Transform t = Obj(name, parent, 0, 0, 0, typeof(RectTransform), typeof(Text)).transform;
        t.GetComponent<Text>().text = text;
        return t;
    }

    /// <summary>
    /// A box is always placed at the root of the scene. Its size comes only from localScale,
    /// applied to an object that carries a Collider.
    /// </summary>
    static Transform Box(string name, float x, float y, float z, float width, float height, float depth)
    {
        Transform t = Obj(name, null, x, y, z, typeof(Collider)).transform;
        t.localScale = new Vector3(width, height, depth);
        return t;
    }

    /// <summary>
    /// Boats float at y -1.6 with gravity off, so nothing pulls them down. Mass 1000, drag, angular
    /// drag and a large inertia make them slow to push and to turn.
    /// </summary>
    static GameObject Boat(string name, float x, float z)
    {
        GameObject boat = Obj(name, null, x, -1.6f, z, typeof(Rigidbody));
        Rigidbody body = boat.GetComponent<Rigidbody>();
        body.mass = 1000;
        body.drag = 1;
        body.angularDrag = 1;
        body.useGravity = false;
        body.inertiaTensor = new Vector3(5000, 5000, 5000);
        return boat;
    }
}
