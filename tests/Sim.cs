using UnityEngine;
using UnityEngine.UI;

/// <summary>The example's scenes, stepped by the engine stand-in's player.</summary>
static class Sim
{
    /// <summary>The title, then Load_Level: the simulator's objects, not yet started.</summary>
    public static void Load()
    {
        Player.Start(Program.Title, Program.Simulator);
        Player.Command("Load_Level");
        Player.Step();
        // The controller reports every channel: sticks centred.
        RCReceiver r = Sticks;
        r.channel_0 = r.channel_1 = r.channel_2 = r.channel_3 = r.channel_4 = r.channel_5 = r.channel_6 = "1500";
        r.channel_7 = "500";
    }

    public static void Run(float seconds)
    {
        for (int i = 0; i < seconds * 50; i++)
            Player.Step();
    }

    public static Solo_Behavior Solo { get { return GameObject.Find("Solo").GetComponent<Solo_Behavior>(); } }
    public static Transform Drone { get { return GameObject.Find("Solo").transform; } }
    public static RCReceiver Sticks { get { return GameObject.Find("Controller_Link").GetComponent<RCReceiver>(); } }

    public static string Text(string name) { return GameObject.Find(name).GetComponent<Text>().text; }

    public static void Button(string button, string evt)
    {
        BtnReceiver b = GameObject.Find("Controller_Link").GetComponent<BtnReceiver>();
        b.button_name = button;
        b.event_name = evt;
        Player.Step();
    }

    /// <summary>Fly long hold arms; a second one takes off; then loiter at about 2 m or more.</summary>
    public static void TakeOff()
    {
        Load();
        Button("Fly", "LongHold");
        Button("Fly", "Release");
        Button("Fly", "LongHold");
        Run(4);
    }
}
