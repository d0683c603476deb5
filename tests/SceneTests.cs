using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SceneTests
{
    static Transform Find(string name) { return GameObject.Find(name).transform; }

    [Fact]
    public void Starts_at_the_title_and_Load_Level_opens_the_simulator_with_the_drone_disarmed_on_the_ground()
    {
        // Two steps after Load_Level: the first step handles the command, and the next step finds
        // level 1 loaded.
        Player.Start(Program.Title, Program.Simulator);
        Assert.Equal(0, Application.loadedLevel);
        Assert.NotNull(GameObject.Find("Title").GetComponent<Load_level>());
        Player.Command("Load_Level");
        Player.Step();
        Player.Step();
        Assert.Equal(1, Application.loadedLevel);
        Assert.False(Sim.Solo.CSC_on);
        Assert.True(Sim.Solo.on_ground);
        Assert.Equal(0, Sim.Drone.position.y);
    }

    [Fact]
    public void Battery_sets_percent_image_and_meter_warns_and_resets_to_the_title()
    {
        Sim.Load();
        // In this test 900 units used reads as 50 percent; 1797 must raise the low-battery
        // warning, and 1801 must send the program back to the title.
        Sim.Solo.Energy_used = 900;
        Player.Step();
        Assert.Equal("50", Sim.Text("Battery"));
        New_UI_Disply ui = Find("HUD").GetComponent<New_UI_Disply>();
        // Of the six battery images only index 3 is active at 50 percent, and the meter reports
        // the same level.
        Assert.Equal(new[] { 3 }, Enumerable.Range(0, 6).Where(i => ui.battery_status[i].gameObject.activeSelf));
        Assert.Equal(3, Find("Battery_Meter").GetComponent<Battery_Meter>().battery_meter);
        Assert.False(Find("Battery_Full").renderer.enabled);
        Assert.True(Find("Battery_Low").renderer.enabled);

        Sim.Solo.Energy_used = 1797;
        Sim.Run(0.1f);
        Assert.Contains("battery is too low", Sim.Text("Warning"));
        Assert.Equal(Color.red, Find("Battery_Low").renderer.materials[0].color);
        Sim.Solo.Energy_used = 1801;
        Player.Step();
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void A_hard_landing_stops_the_motors_and_loads_the_title_and_the_sea_shows_splash()
    {
        Sim.Load();
        Player.Step();
        // A drop from 5 m is a hard landing: within 1.5 s the collision counter falls to 0 and the
        // rotor sound is muted, and 2 s later the title loads.
        Sim.Drone.position = new Vector3(0, 5, 0);
        Sim.Run(1.5f);
        Assert.Equal(0, Sim.Solo.high_speed_collision);
        Assert.Equal(0, Find("Prop_Front_Left").audio.volume);
        Sim.Run(2);
        Assert.Equal(0, Application.loadedLevel);

        Sim.Load();
        Player.Step();
        Assert.False(Sim.Solo.underwater.gameObject.activeSelf);
        // At x = 300 the ground is sea, so y = -2 is under water; the wind test uses the same spot
        // for drag.
        Sim.Drone.position = new Vector3(300, -2, 0);
        Player.Step();
        Assert.Contains("Splash", Sim.Text("Warning"));
        Assert.True(GameObject.Find("Underwater").activeSelf);
    }

    [Fact]
    public void A_light_landing_keeps_the_drone()
    {
        Sim.Load();
        Player.Step();
        // From 0.5 m the counter stays at 1 and the simulator stays loaded, unlike the 5 m drop.
        Sim.Drone.position = new Vector3(0, 0.5f, 0);
        Sim.Run(3);
        Assert.Equal(1, Sim.Solo.high_speed_collision);
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void Tutorial_prompts_fly_on_the_ground_then_steps_through_takeoff_and_loiter()
    {
        Sim.Load();
        GameObject link = GameObject.Find("Controller_Link");
        // Disabling the socket receivers keeps them from writing their fields, and setting both
        // link flags by hand lets the HUD treat the controller as connected.
        link.GetComponent<RCReceiver>().enabled = link.GetComponent<BtnReceiver>().enabled = false;
        link.GetComponent<ConnectionStatus>().sticks_status = link.GetComponent<ConnectionStatus>().button_status = true;
        int changes = 0;
        bool shown = false;
        // The Fly button blinks: over 100 steps its visibility must flip between 3 and 5 times.
        for (int i = 0; i < 100; i++)
        {
            Player.Step();
            if ((GameObject.Find("Fly_Button") != null) != shown)
            {
                shown = !shown;
                changes++;
            }
        }
        Assert.InRange(changes, 3, 5);
        Assert.Equal("Ready to takeoff. Press and Hold Fly to Spin Motors", Sim.Text("Tutorial"));

        // Long hold, release, long hold: the first hold arms and the second takes off, as in
        // `Sim.TakeOff`.
        Sim.Button("Fly", "LongHold");
        Sim.Button("Fly", "Release");
        Sim.Button("Fly", "LongHold");
        Player.Step();
        Assert.Equal(1, Sim.Solo.tutorial_mode);
        Sim.Run(4);
        Assert.Equal(6, Sim.Solo.tutorial_mode);
        Assert.StartsWith("Use left stick", Sim.Text("Tutorial"));
        Assert.True(GameObject.Find("Arrow_RU").activeSelf);
        Assert.Null(GameObject.Find("Fly_Button"));

        // Past 20 m from the controller: stage 9; past 35 m, however late: the gimbal step, which
        // waits its own 10 s, also with no gimbal reading yet.
        Sim.Drone.position = new Vector3(0, Sim.Drone.position.y, 25);
        Sim.Run(11);
        Assert.Equal(9, Sim.Solo.tutorial_mode);
        Sim.Sticks.channel_5 = string.Empty;
        Sim.Drone.position = new Vector3(0, Sim.Drone.position.y, 40);
        Sim.Run(9);
        Assert.Equal(10, Sim.Solo.tutorial_mode);
        Sim.Run(2);
        Assert.Equal(15, Sim.Solo.tutorial_mode);
    }

    [Fact]
    public void Hud_shows_distance_altitude_units_wifi_bars_telemetry_bar_and_recording_time()
    {
        Sim.Load();
        Player.Step();
        // Home distance is measured in the horizontal plane: from the origin to x 30, z 40 it is
        // sqrt(900 + 1600) = 50, while altitude is the 40 m height.
        Sim.Drone.position = new Vector3(30, 40, 40);
        Player.Step();
        Assert.Equal("50", Sim.Text("Home_Distance"));
        Assert.StartsWith("4", Sim.Text("Altitude"));
        Assert.Equal("M", Sim.Text("Altitude_Units"));
        New_UI_Disply ui = Find("HUD").GetComponent<New_UI_Disply>();
        Assert.True(ui.range_wifi[6].gameObject.activeSelf);
        ui.unit_imperial = true;
        Sim.Drone.position = new Vector3(30, 40, 40);
        Player.Step();
        // In imperial units 50 m becomes 164 ft (50 × 3.28).
        Assert.Equal("164", Sim.Text("Home_Distance"));
        Assert.Equal("FT", Sim.Text("Home_Distance_Units"));
        // At 400 m only the weakest wifi bar, index 0, stays lit; at 50 m index 6 was active.
        Sim.Drone.position = new Vector3(0, 5, 400);
        Player.Step();
        Assert.Equal(new[] { 0 }, Enumerable.Range(0, 7).Where(i => ui.range_wifi[i].gameObject.activeSelf));

        Player.Command("toggle_telemetry");
        Sim.Run(1);
        // The telemetry bar slides over about a second and settles between y 34 and 35, and the
        // camera view is switched off.
        Assert.InRange(Find("Telemetry_Bar").GetComponent<RectTransform>().anchoredPosition.y, 34, 35);
        Assert.False(Find("Artoo_Camera").camera.enabled);

        // Each Press toggles recording; a Release is sent between the two so the second Press
        // counts as new. After 2.1 s the timer reads 00:02.
        Sim.Button("CameraClick", "Press");
        Assert.True(ui.Record_video);
        Sim.Run(2.1f);
        Assert.Equal("00:02", Sim.Text("Record_Time"));
        Sim.Button("CameraClick", "Release");
        Sim.Button("CameraClick", "Press");
        Assert.False(ui.Record_video);
        Assert.Null(GameObject.Find("Record_Time"));
    }

    [Fact]
    public void Escape_shows_the_quit_dialog_Cancel_Quit_hides_it_and_Quit_Button_ends_the_loop()
    {
        Sim.Load();
        Player.Command("Escape");
        Player.Step();
        Assert.NotNull(GameObject.Find("Quit_Button"));
        Assert.NotNull(GameObject.Find("Cancel_Button"));
        Player.Command("Cancel_Quit");
        Player.Step();
        Assert.Null(GameObject.Find("Quit_Button"));
        Assert.Null(GameObject.Find("Cancel_Button"));
        Player.Command("Quit_Button");
        Player.Step();
        Assert.True(Player.quit);
    }

    [Fact]
    public void Sixty_idle_seconds_load_the_title_and_a_stick_move_restarts_the_count()
    {
        Sim.Load();
        Sim.Run(30);
        Sim.Sticks.channel_3 = "1600";
        Player.Step();
        Sim.Sticks.channel_3 = "1500";
        // The stick move at 30 s restarts the count: 59 s later, 89 s after load, the simulator is
        // still up, and 2 s more reach the 60 s idle limit.
        Sim.Run(59);
        Assert.Equal(1, Application.loadedLevel);
        Sim.Run(2);
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void Touch_on_Menu_and_click_on_reset_load_the_title_and_the_switch_follows_click_and_drag()
    {
        Sim.Load();
        // A touch at (900, 100) lands on the Menu control and a click at (100, 100) on reset, and
        // both return to the title.
        Player.Command("touch 900 100");
        Player.Step();
        Assert.Equal(0, Application.loadedLevel);

        Sim.Load();
        Player.Command("click 100 100");
        Player.Step();
        Assert.Equal(0, Application.loadedLevel);

        Sim.Load();
        Player.Step();
        // The switch rests at 25°, a click at its centre sets it to 0°, and a 30-pixel downward
        // drag brings it back to 25° without leaving the simulator.
        Assert.Equal(25, Find("Switch").eulerAngles.x, 3);
        Player.Command("click 500 500");
        Player.Step();
        Assert.Equal(0, Find("Switch").eulerAngles.x, 3);
        Player.Command("touch 500 500 Began");
        Player.Step();
        Player.Command("touch 500 530 Moved");
        Player.Step();
        Assert.Equal(25, Find("Switch").eulerAngles.x, 3);
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void Camera_viewports_follow_the_size_value_and_the_near_clip_follows_height()
    {
        Sim.Load();
        // A second view set one step to the left keeps its step.
        Find("Artoo_Camera").GetComponent<Artoo_Camera>().offset_move = 2;
        Player.Step();
        // Every rect is checked against the size value 2, with pixel sizes truncated to int the
        // same way as in the expected values.
        float size = 2, w = Screen.width, h = Screen.height;
        Rect artoo = Find("Artoo_Camera").camera.rect;
        // The Artoo view is w / 4.3 pixels square, and with offset_move 2 its x is two widths plus
        // 0.02 gaps from the right edge.
        int pixels = (int)(w / (4 + size * 0.15f));
        Assert.Equal(pixels / w, artoo.width, 5);
        Assert.Equal(pixels / h, artoo.height, 5);
        Assert.Equal(1 - (artoo.width + 0.02f) * 2, artoo.x, 5);
        Rect zoom = Find("Zoom_Camera").camera.rect;
        // The zoom width is 1 / (7 + 1) = 0.125 of the screen, and the view sits at the top edge.
        Assert.Equal(1 / (7 + size * 0.5f), zoom.width, 5);
        Assert.Equal(1 - zoom.height, zoom.y, 5);
        Rect menu = Find("Menu_Camera").camera.rect;
        // The Menu view's x is 0.78 − 1/11, the Switch view's square is w / 6 pixels, the Corner
        // view's height is 1/4, the Text view's square is w / 4.25, and the Radar view, w / 2.8
        // pixels wide, is centred.
        Assert.Equal(0.78f - 1 / (10 + size * 0.5f), menu.x, 5);
        Rect sw = Find("Switch_Camera").camera.rect;
        pixels = (int)(w / (5 + size * 0.5f));
        Assert.Equal(0.9f - pixels / h, sw.y, 5);
        Assert.Equal(1 - pixels / w, sw.x, 5);
        Rect corner = Find("Corner_Camera").camera.rect;
        Assert.Equal(1 / (3 + size * 0.5f), corner.height, 5);
        Assert.Equal(1 - corner.width, corner.x, 5);
        Rect text = Find("Text_Camera").camera.rect;
        pixels = (int)(w / (3.75f + size * 0.25f));
        Assert.Equal(1 - pixels / h, text.y, 5);
        Rect radar = Find("Radar_Camera").camera.rect;
        pixels = (int)(w / (2.5f + size * 0.15f));
        Assert.Equal(0.5f - pixels / w / 2, radar.x, 5);

        // An active corner camera grows to the full screen within a second.
        Find("Corner_Camera").GetComponent<Camera_at_Corner>().cam_active = true;
        Sim.Run(1);
        Assert.Equal(new Rect(0, 0, 1, 1), Find("Corner_Camera").camera.rect);

        Assert.Equal(0.02f, Find("Main_Camera").camera.nearClipPlane);
        // The near clip plane is 0.02 on the ground and 0.2 at 3 m.
        Sim.Drone.position = new Vector3(0, 3, 0);
        Player.Step();
        Assert.Equal(0.2f, Find("Main_Camera").camera.nearClipPlane);
    }

    [Fact]
    public void Gimbal_and_controller_models_follow_their_channels_and_props_and_motors_spin()
    {
        Sim.Load();
        Player.Step();
        // The rotor sound's pitch follows the motor's torque: none while the motors are off.
        Assert.Equal(0, Find("Prop_Front_Left").audio.pitch);
        Sim.TakeOff();
        Sim.Sticks.channel_5 = "2000";
        Sim.Sticks.channel_7 = "1000";
        Sim.Run(2);
        // Gimbal yaw follows channel_5 as 360 − (value / 5.778 − 263): for 2000 this is about 360
        // − 83.1 = 276.9, checked to whole degrees.
        Assert.Equal(360 - (2000 / 5.778f - 263), Find("Gimbal").localEulerAngles.y, 0);
        Assert.Equal(40, Find("Controller_Camera_Model").localEulerAngles.x, 3);
        Assert.Equal(1.1f, Find("Controller_Camera_Model").localScale.x, 5);
        // The attitude indicator takes the drone's x angle on its x and the drone's z angle on its
        // y.
        Assert.Equal(Sim.Drone.eulerAngles.x, Find("Attitude").eulerAngles.x, 1);
        Assert.Equal(Sim.Drone.eulerAngles.z, Find("Attitude").eulerAngles.y, 1);

        float before = Find("Prop_Front_Left").localEulerAngles.z;
        Player.Step();
        Assert.NotEqual(before, Find("Prop_Front_Left").localEulerAngles.z);
        // The motor copies its prop in Update, before the prop turns in LateUpdate.
        Assert.Equal(before, Find("Motor_Front_Left").localEulerAngles.z, 2);
        Solo_Behavior solo = Sim.Solo;
        Assert.True(solo.motor_torque_front_left > 0);
        // The prop's pitch is torque × pitch_multiplier / (torque_multiplier × 10), so it is
        // non-zero only while torque is positive.
        Assert.Equal(solo.motor_torque_front_left * solo.pitch_multiplier / (solo.torque_multiplier * 10), Find("Prop_Front_Left").audio.pitch, 4);
    }

    [Fact]
    public void Wind_pushes_water_drags_the_marker_scales_with_speed_and_boats_move()
    {
        Sim.Load();
        Player.Step();
        Vector3 boat = Find("Boat_1").position, boat4 = Find("Boat_4").position;
        Sim.Run(2);
        // Both boats must have moved more than 0.1 m in 2 s with no input.
        Assert.True(Vector3.Distance(boat, Find("Boat_1").position) > 0.1f);
        Assert.True(Vector3.Distance(boat4, Find("Boat_4").position) > 0.1f);
        Sim.Drone.GetComponent<wind>().wind_force = 5;
        Sim.Drone.position = new Vector3(300, 50, 0);
        // With wind_force 5, half a second must push the drone more than 0.5 m along both x and z.
        Sim.Run(0.5f);
        Assert.True(Sim.Drone.position.x > 300.5f);
        Assert.True(Sim.Drone.position.z > 0.5f);
        // At 50 m the collision marker's y scale is 1.4, and the sun flare stays 40 m above the
        // drone.
        Assert.Equal(1.4f, Find("Collision_Marker").localScale.y);
        Assert.Equal(Sim.Drone.position.y + 40, Find("Sun_Flare").position.y, 3);

        Sim.Drone.position = new Vector3(300, -2, 0);
        Player.Step();
        // Drag in the water rises with depth: 25 at y = -2 and 100 at y = -4.
        Assert.Equal(25, Sim.Drone.rigidbody.drag);
        Sim.Drone.position = new Vector3(300, -4, 0);
        Player.Step();
        Assert.Equal(100, Sim.Drone.rigidbody.drag);

    }
}
