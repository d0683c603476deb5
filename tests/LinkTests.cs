/*
 * Tests the controller link by sending real UDP datagrams over loopback to each receiver's own
 * port and checking the fields the receivers parse and the link flags `ConnectionStatus` keeps.
 * Helpers read a receiver's bound port from its private client field, build stick datagrams, and
 * poll until a background receive shows up. Each test first sends a good datagram, then a
 * malformed one, which still marks the link alive but changes no field. It then steps the player
 * with no traffic until the alert fires or the flag drops.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using UnityEngine;
using Xunit;

public class LinkTests
{
    /// <summary>The port the receiver bound, read off its client.</summary>
    static int Port(Component receiver)
    {
        // The receiver keeps its socket in a private instance field named "client", so reflection
        // is the only way to learn which port it actually bound.
        var client = (UdpClient)receiver.GetType().GetField("client", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(receiver);
        return ((IPEndPoint)client.Client.LocalEndPoint).Port;
    }

    static void Send(Component receiver, byte[] data)
    {
        using (var u = new UdpClient())
            u.Send(data, data.Length, "127.0.0.1", Port(receiver));
    }

    static void WaitFor(Func<bool> done)
    {
        // Polls up to 500 times at 10 ms, about 5 s in all. The final assert evaluates the
        // condition again, so a timeout fails the test instead of passing silently.
        for (int i = 0; i < 500 && !done(); i++)
            Thread.Sleep(10);
        Assert.True(done());
    }

    static byte[] Sticks(ushort seq, ushort first_channel)
    {
        // Layout is an 8-byte timestamp at 0, the sequence at 8, and eight ushort channels at
        // 10..25; with first_channel 1000 the channels read 1000, 1100, …, 1700.
        byte[] d = new byte[26];
        BitConverter.GetBytes(123456789UL).CopyTo(d, 0);
        BitConverter.GetBytes(seq).CopyTo(d, 8);
        for (int i = 0; i < 8; i++)
            BitConverter.GetBytes((ushort)(first_channel + 100 * i)).CopyTo(d, 10 + 2 * i);
        return d;
    }

    static int FreePort()
    {
        // Binding port 0 lets the OS choose a free port; the socket is disposed on return, so the
        // number is handed on unbound.
        using (var u = new UdpClient(0))
            return ((IPEndPoint)u.Client.LocalEndPoint).Port;
    }

    /// <summary>The receivers on one object, each on a port of its own; the test sends from any port.</summary>
    static GameObject Link()
    {
        // The lambda builds the link object, and the single step that follows runs the components
        // with the chosen ports before the object is looked up by name.
        Player.Start(() =>
        {
            GameObject g = new GameObject("Controller_Link", typeof(RCReceiver), typeof(BtnReceiver), typeof(ConnectionStatus), typeof(Logger));
            g.GetComponent<RCReceiver>().port = FreePort();
            g.GetComponent<BtnReceiver>().port = FreePort();
        });
        Player.Step();
        return GameObject.Find("Controller_Link");
    }

    [Fact]
    public void Sticks_datagram_sets_the_channels_a_short_one_changes_none_and_silence_alerts()
    {
        GameObject link = Link();
        RCReceiver rc = link.GetComponent<RCReceiver>();
        ConnectionStatus status = link.GetComponent<ConnectionStatus>();
        bool alerted = false;
        rc.no_signal_alert += (sender, e) => alerted = true;

        Send(rc, Sticks(7, 1000));
        WaitFor(() => rc.channel_7 != string.Empty);
        Assert.Equal("123456789", rc.time_stamp);
        Assert.Equal("7", rc.seq);
        Assert.Equal(new[] { "1000", "1100", "1200", "1300", "1400", "1500", "1600", "1700" },
            new[] { rc.channel_0, rc.channel_1, rc.channel_2, rc.channel_3, rc.channel_4, rc.channel_5, rc.channel_6, rc.channel_7 });
        Assert.True(status.sticks_status);

        // A 20-byte datagram is shorter than the 26-byte layout: it must set the flag again yet
        // leave the channels and sequence as they were.
        status.sticks_status = false;
        Send(rc, new byte[20]);
        WaitFor(() => status.sticks_status);
        Assert.Equal("1000", rc.channel_0);
        Assert.Equal("7", rc.seq);

        Player.Step();
        Assert.False(alerted);
        // Under `Sim.Run`'s 50 steps per second, 110 silent steps are about 2.2 s, long enough for
        // the no-signal alert and for the flag to clear.
        for (int i = 0; i < 110; i++)
            Player.Step();
        Assert.True(alerted);
        Assert.False(status.sticks_status);
    }

    [Fact]
    public void Button_datagram_sets_button_and_event_a_bad_one_changes_neither_and_silence_drops_the_link()
    {
        GameObject link = Link();
        BtnReceiver buttons = link.GetComponent<BtnReceiver>();
        ConnectionStatus status = link.GetComponent<ConnectionStatus>();

        // The button datagram is ASCII text, "button,event", split at the comma.
        Send(buttons, System.Text.Encoding.ASCII.GetBytes("Fly,LongHold"));
        WaitFor(() => buttons.event_name == "LongHold");
        Assert.Equal("Fly", buttons.button_name);
        Assert.True(status.button_status);

        status.button_status = false;
        // With no comma the text is not taken as a button and event, but its arrival still counts
        // as link activity.
        Send(buttons, System.Text.Encoding.ASCII.GetBytes("RTL Press"));
        WaitFor(() => status.button_status);
        Assert.Equal("Fly", buttons.button_name);
        Assert.Equal("LongHold", buttons.event_name);

        for (int i = 0; i < 110; i++)
            Player.Step();
        Assert.False(status.button_status);
    }

    [Fact]
    public void Hud_shows_disconnected_until_both_links_report_then_fly_through_a_short_dropout()
    {
        Sim.Load();
        GameObject link = GameObject.Find("Controller_Link");
        // Port 0 is set before the first step so each receiver binds an ephemeral port, which
        // `Port` then reads back.
        link.GetComponent<RCReceiver>().port = 0;
        link.GetComponent<BtnReceiver>().port = 0;
        Player.Step();
        Assert.Equal("DISCONNECTED", Sim.Text("Status"));
        Assert.True(GameObject.Find("Connect_Prompt").activeInHierarchy);

        ConnectionStatus status = link.GetComponent<ConnectionStatus>();
        Send(link.GetComponent<RCReceiver>(), Sticks(1, 1500));
        // A lone comma is a well-formed button datagram with an empty button and event, enough to
        // raise `button_status`.
        Send(link.GetComponent<BtnReceiver>(), System.Text.Encoding.ASCII.GetBytes(","));
        WaitFor(() => status.sticks_status && status.button_status);
        Player.Step();
        Assert.Null(GameObject.Find("Connect_Prompt"));
        Assert.Equal("FLY", Sim.Text("Status"));

        // 1.5 s after the last datagrams the HUD still reads FLY, and by 2.5 s it has switched
        // back, so the dropout limit falls between the two.
        Sim.Run(1.5f);
        Assert.Equal("FLY", Sim.Text("Status"));
        Sim.Run(1);
        Assert.Equal("DISCONNECTED", Sim.Text("Status"));
    }
}
