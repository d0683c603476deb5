using UnityEngine;
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;

/// <summary>
/// Button receiver.
/// 
/// Reads the controller's "Button,Event" reports, which it repeats every 0.1 s.
/// no_signal_alert_int_in_sec - after this period without data
/// the button link counts as lost.
/// </summary>
public class BtnReceiver : MonoBehaviour
{
    private UdpClient client;
    private IPEndPoint remoteSender;
    public int port = 5016;

    private float last_signal_time;
    private float current_time;
    public int no_signal_alert_int_in_sec = 2;

    public string button_name = string.Empty;
    public string event_name = string.Empty;

    private Logger logger;
    private ConnectionStatus status;
    public bool enable_log;

    /// <summary>
    /// Start this instance.
    /// </summary>
    void Start ()
    {
        //init
        logger = transform.gameObject.GetComponent<Logger>();
        status = transform.gameObject.GetComponent<ConnectionStatus>();
        // The expected sender, checked in DataReceived as RCReceiver does.
        remoteSender = new IPEndPoint (IPAddress.Any, 0);

        setup();
    }

    /// <summary>
    /// Start reading the socket.
    /// </summary>
    void setup()
    {
        try
        {
            client = new UdpClient(port);
            UdpState state = new UdpState(client, remoteSender);
            client.BeginReceive(new AsyncCallback(DataReceived), state);
        }
        catch (Exception e)
        {
            log("UDP Exception - " + e.Message);
        }
    }

    /// <summary>
    /// Called once per fixed frame.
    /// 
    /// Marks the button link lost after a period of no-signal.
    /// </summary>
    void FixedUpdate ()
    {
        current_time = Time.time;

        //no signal.
        if (current_time - last_signal_time > no_signal_alert_int_in_sec)
        {
            status.update_status(false, typeof(BtnReceiver));
        }
    }

    /// <summary>
    /// Occurs when data received.
    /// </summary>
    void DataReceived(IAsyncResult ar)
    {
        //update connection status
        status.update_status(true, typeof(BtnReceiver));

        last_signal_time = current_time;

        UdpClient c = ((UdpState)ar.AsyncState).u;
        IPEndPoint wantedIpEndPoint = ((UdpState)ar.AsyncState).e;
        IPEndPoint receivedIpEndPoint = new IPEndPoint(IPAddress.Any, 0);
        Byte[] dataBytes;
        try
        {
            dataBytes = c.EndReceive(ar, ref receivedIpEndPoint);
        }
        catch (Exception e)
        {
            // A failed receive gives no data, and the receive below is re-armed; once OnDestroy
            // has closed the client, that fails too and reading ends.
            log("UDP Exception - " + e.Message);
            dataBytes = new Byte[0];
        }

        bool isRightHost = (wantedIpEndPoint.Address.Equals(receivedIpEndPoint.Address)) || (wantedIpEndPoint.Address.Equals(IPAddress.Any));
        bool isRightPort = (wantedIpEndPoint.Port == receivedIpEndPoint.Port) || (wantedIpEndPoint.Port == 0);

        if (isRightHost && isRightPort)
            unpack(dataBytes);

        try
        {
            c.BeginReceive(new AsyncCallback(DataReceived), ar.AsyncState);
        }
        catch (Exception e)
        {
            log("UDP Exception - " + e.Message);
        }
    }

    /// <summary>
    /// Data - ASCII "Button,Event", e.g. "Fly,LongHold". Anything that is not two
    /// comma-separated parts changes nothing.
    /// </summary>
    private void unpack(Byte[] dataBytes)
    {
        string[] parts = Encoding.ASCII.GetString(dataBytes).Split(',');

        if (parts.Length == 2)
        {
            button_name = parts[0];
            event_name = parts[1];
        }
    }

    /// <summary>
    /// Destroy this instance.
    /// </summary>
    void OnDestroy ()
    {
        if (client != null)
            client.Close();
    }

    /// <summary>
    /// Handy method to create log for important events.
    /// </summary>
    private void log(string msg)
    {
        if(enable_log)
        logger.log(" Buttons - " + msg);
    }
}
