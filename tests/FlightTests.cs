/*
 * Drives whole flights through the simulated engine with xUnit: each test starts from Sim.Load or
 * Sim.TakeOff, sends Sim.Button events and Sim.Sticks channel strings (1500 centred, 1000 and 2000
 * the ends), and advances with Sim.Run or a single Player.Step frame. Assertions read the
 * controller fields on Sim.Solo, the drone's position and on-screen texts, and expect sm_mode to
 * be 5 on takeoff, 1 in loiter, 4 on return home, 6 on landing and 7 in cable cam.
 */
using UnityEngine;
using Xunit;

public class FlightTests
{
    /// <summary>
    /// Distance in the x-z plane only, so (3, 10, 4) and (0, 0, 0) give 5 whatever the heights.
    /// </summary>
    static float Horizontal(Vector3 a, Vector3 b) { return Vector3.Distance(new Vector3(a.x, 0, a.z), new Vector3(b.x, 0, b.z)); }

    static string Warning { get { return Sim.Text("Warning"); } }

    [Fact]
    public void Arms_on_fly_hold_and_disarms_on_throttle_down_buttons_or_five_seconds_on_ground()
    {
        Sim.Load();
        Sim.Button("Fly", "LongHold");
        Assert.True(Sim.Solo.CSC_on);
        // Throttle at its bottom for one frame, right after arming on the ground, must be enough
        // to disarm.
        Sim.Sticks.channel_0 = "1000";
        Player.Step();
        Assert.False(Sim.Solo.CSC_on);

        Sim.Sticks.channel_0 = "1500";
        Sim.Button("Fly", "Release");
        Sim.Button("Fly", "LongHold");
        Assert.True(Sim.Solo.CSC_on);
        Sim.Button("A", "Press");
        Sim.Button("B", "Press");
        Assert.True(Sim.Solo.CSC_on);
        Sim.Button("Loiter", "Press");
        Assert.False(Sim.Solo.CSC_on);

        Sim.Button("Fly", "Release");
        Sim.Button("Fly", "LongHold");
        // Still armed at 4.5 s and disarmed by 5.5 s puts the ground timeout from the test's name
        // between those two times.
        Sim.Run(4.5f);
        Assert.True(Sim.Solo.CSC_on);
        Sim.Run(1);
        Assert.False(Sim.Solo.CSC_on);
        Assert.True(Sim.Solo.on_ground);
    }

    [Fact]
    public void Second_fly_hold_takes_off_past_two_metres_into_loiter()
    {
        Sim.Load();
        Sim.Button("Fly", "LongHold");
        Sim.Button("Fly", "Release");
        Sim.Button("Fly", "LongHold");
        Assert.Equal(5, Sim.Solo.sm_mode);
        Assert.False(Sim.Solo.on_ground);
        Sim.Run(4);
        Assert.Equal(1, Sim.Solo.sm_mode);
        Assert.True(Sim.Drone.position.y > 2);
    }

    [Fact]
    public void Sticks_climb_hold_height_fly_forward_and_stop_at_the_ceiling()
    {
        Sim.TakeOff();
        float start = Sim.Drone.position.y;
        Sim.Sticks.channel_0 = "2000";
        Sim.Run(2);
        Assert.True(Sim.Drone.position.y > start + 2);
        Sim.Sticks.channel_0 = "1500";
        Sim.Run(3);
        float held = Sim.Drone.position.y;
        Sim.Run(3);
        // After 3 s to settle, the height may wander at most 0.3 m either way over the next 3 s.
        Assert.InRange(Sim.Drone.position.y, held - 0.3f, held + 0.3f);

        Sim.Sticks.channel_2 = "1000";
        Sim.Run(3);
        Assert.True(Sim.Drone.position.z > 5);
        Sim.Sticks.channel_2 = "1500";

        // Placed at 118, with full throttle for 8 s, the drone must end between 120 and 124, so
        // the ceiling allows at most 4 m of overshoot.
        Sim.Drone.position = new Vector3(Sim.Drone.position.x, 118, Sim.Drone.position.z);
        Sim.Sticks.channel_0 = "2000";
        Sim.Run(8);
        Assert.InRange(Sim.Drone.position.y, 120, 124);
        Assert.Contains("Maximum Altitude Reached", Warning);
    }

    [Fact]
    public void Centred_sticks_hold_position_and_loiter_press_brakes_for_a_second_and_a_half()
    {
        Sim.TakeOff();
        Sim.Run(12);
        Vector3 hold = GameObject.Find("GPS_Hold").transform.position;
        Sim.Run(5);
        Assert.True(Horizontal(Sim.Drone.position, hold) < 1);

        Sim.Button("Loiter", "Press");
        Assert.Contains("BRAKE", Warning);
        // Still braking at 1.4 s and done by 1.6 s pins the brake near a second and a half.
        Sim.Run(1.4f);
        Assert.True(Sim.Solo.brake);
        Sim.Run(0.2f);
        Assert.False(Sim.Solo.brake);
        Assert.DoesNotContain("BRAKE", Warning);

        // A brake while climbing stops the climb too.
        Sim.Button("Loiter", "Release");
        Sim.Sticks.channel_0 = "2000";
        Sim.Run(1);
        Sim.Button("Loiter", "Press");
        float braked_at = Sim.Drone.position.y;
        Sim.Run(1.4f);
        // After climbing 1 s at full throttle, the brake must keep the gain over the next 1.4 s
        // under 1 m.
        Assert.True(Sim.Drone.position.y < braked_at + 1);
    }

    [Fact]
    public void Return_home_climbs_flies_back_lands_and_disarms()
    {
        Sim.TakeOff();
        GameObject.Find("Auto_Reset").GetComponent<Auto_Reset>().enabled = false;
        Sim.Sticks.channel_2 = "1000";
        Sim.Sticks.channel_1 = "1800";
        Sim.Run(6);
        Sim.Sticks.channel_2 = Sim.Sticks.channel_1 = "1500";
        Vector3 home = GameObject.Find("Home").transform.position;
        Assert.True(Horizontal(Sim.Drone.position, home) > 10);

        Sim.Button("RTL", "Press");
        Assert.Equal(4, Sim.Solo.sm_mode);
        Assert.Contains("RETURN HOME", Warning);
        Sim.Run(8);
        Assert.True(Sim.Drone.position.y > 12);
        // Gives the landing up to 150 more runs of 1 each, stopping as soon as the motors disarm.
        for (int i = 0; i < 150 && Sim.Solo.CSC_on; i++)
            Sim.Run(1);
        Assert.False(Sim.Solo.CSC_on);
        Assert.True(Sim.Solo.on_ground);
        Assert.True(Horizontal(Sim.Drone.position, home) < 5);
        Assert.InRange(Sim.Drone.position.y, -0.01f, 0.1f);
    }

    [Fact]
    public void Max_range_forces_return_home()
    {
        Sim.TakeOff();
        // With the range limit cut to 1, a single frame after takeoff must switch to mode 4.
        Sim.Solo.max_range = 1;
        Player.Step();
        Assert.Equal(4, Sim.Solo.sm_mode);
    }

    [Fact]
    public void Fly_hold_in_the_air_lands()
    {
        Sim.TakeOff();
        Sim.Button("Fly", "Release");
        Sim.Button("Fly", "LongHold");
        Assert.Equal(6, Sim.Solo.sm_mode);
        Assert.Contains("LAND", Warning);
        Sim.Run(15);
        Assert.True(Sim.Solo.on_ground);
        Assert.InRange(Sim.Drone.position.y, -0.01f, 0.1f);
    }

    [Fact]
    public void A_presses_set_the_cable_cam_points_and_the_roll_stick_flies_the_line()
    {
        Sim.TakeOff();
        Sim.Button("A", "Press");
        Assert.True(Sim.Solo.Cable_cam_mode);
        Assert.Equal("Fly to first position and press A", Sim.Text("Cable_Cam_Text"));
        Sim.Button("A", "Release");
        Sim.Button("A", "Press");
        Assert.True(Sim.Solo.Cable_Cam_Pos_1_set);
        Assert.Equal("First Position Set", Sim.Text("Cable_Cam_Text"));
        Vector3 first = Sim.Drone.position;

        Sim.Button("A", "Release");
        Sim.Sticks.channel_2 = "1000";
        Sim.Run(3);
        Sim.Sticks.channel_2 = "1500";
        Sim.Run(1);
        Assert.Equal("Fly to your next position and press A", Sim.Text("Cable_Cam_Text"));
        Sim.Button("A", "Press");
        // The third A press, after 3 s of flight, sets the second point and mode 7 more than 5 m
        // from the first.
        Assert.Equal(7, Sim.Solo.sm_mode);
        Assert.True(Sim.Solo.Cable_Cam_Pos_2_set);
        Assert.Equal("Cable Cam Set", Sim.Text("Cable_Cam_Text"));
        float from_first = Horizontal(Sim.Drone.position, first);
        Assert.True(from_first > 5);

        Sim.Sticks.channel_1 = "1000";
        Sim.Run(3);
        // Roll at 1000 for 3 s must move the position on the line above 0, show that same value on
        // the slider, and bring the drone at least 1 m nearer the first point.
        Assert.True(Sim.Solo.postion_point_r > 0);
        Assert.Equal(Sim.Solo.postion_point_r, GameObject.Find("Cable_Cam_Slider").GetComponent<UnityEngine.UI.Slider>().value);
        Assert.True(Horizontal(Sim.Drone.position, first) < from_first - 1);
    }
}
