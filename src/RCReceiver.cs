using UnityEngine;
using System;
using System.Net;
using System.Net.Sockets;

/// <summary>
/// RC receiver.
/// 
/// no_signal_alert_int_in_sec - after this period without data
/// the user is alerted that there is no signal.
/// </summary>
public class RCReceiver : MonoBehaviour
{
    public event NoSignalAlertHandler no_signal_alert;

    private UdpClient client;
    private IPEndPoint remoteSender;
    public int port = 5005;

    private float last_signal_time;
    private float current_time;
    public int no_signal_alert_int_in_sec = 2;

    public string time_stamp = string.Empty;
    public string seq = string.Empty;
    public string channel_0 = string.Empty;
    public string channel_1 = string.Empty;
    public string channel_2 = string.Empty;
    public string channel_3 = string.Empty;
    public string channel_4 = string.Empty;
    public string channel_5 = string.Empty;
    public string channel_6 = string.Empty;
    public string channel_7 = string.Empty;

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
        // Used as the expected sender: any host and any source port are accepted.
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
            // Only one receive is pending at a time. DataReceived re-arms it after each datagram.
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
    /// Alert the user every period of no-signal.
    /// </summary>
    void FixedUpdate ()
    {
        current_time = Time.time;

        //no signal.
        if (current_time - last_signal_time > no_signal_alert_int_in_sec)
        {
            NoSignalAlert();
        }
    }

    /// <summary>
    /// Events subscribed by other classes.
    /// </summary>
    protected void NoSignalAlert()
    {
        if (no_signal_alert != null)
        {
            // Sender and arguments are both null, so handlers must not rely on them.
            no_signal_alert(null, null);
        }

        //update connection status
        status.update_status(false, typeof(RCReceiver));
    }

    /// <summary>
    /// Occurs when data received.
    /// 
    /// Parse data as per protocol.
    /// </summary>
    /// <param name="ar">Ar.</param>
    void DataReceived(IAsyncResult ar)
    {
        //update connection status
        status.update_status(true, typeof(RCReceiver));

        // Time.time is only read in FixedUpdate, so this callback records the latest value
        // captured there. Any datagram counts as signal, even one rejected by the host/port check
        // below.
        last_signal_time = current_time;

        UdpClient c = ((UdpState)ar.AsyncState).u;
        IPEndPoint wantedIpEndPoint = ((UdpState)ar.AsyncState).e;
        IPEndPoint receivedIpEndPoint = new IPEndPoint(IPAddress.Any, 0);
        // EndReceive fills receivedIpEndPoint with the actual sender.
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
            // Re-arm the receive. Without this, no further datagrams are read.
            c.BeginReceive(new AsyncCallback(DataReceived), ar.AsyncState);
        }
        catch (Exception e)
        {
            log("UDP Exception - " + e.Message);
        }
    }

    /// <summary>
    /// Decodes the fixed 26-byte layout below into the public string fields.
    /// </summary>
    private void unpack(Byte[] dataBytes)
    {
        int dLength = dataBytes.Length;

        /*
             * Data - 
             * Time_Stamp - 8 Unsigned long long - byte 0—7
             * Sequence - Unsigned Short - byte 8 & 9 
             * C1 - Unsigned Short - byte 10 & 11 
             * C2 - Unsigned Short - byte 12 & 13 
             * C3 - Unsigned Short - byte 14 & 15 
             * C4 - Unsigned Short - byte 16 & 17 
             * C5 - Unsigned Short - byte 18 & 19 
             * C6 - Unsigned Short - byte 20 & 21 
             * C7 - Unsigned Short - byte 22 & 23 
             * C8 - Unsigned Short - byte 24 & 25 
             */
        if (dLength >= 26)
        {
            time_stamp = string.Empty;
            time_stamp = Convert.ToString(BitConverter.ToUInt64(dataBytes, 0));

            seq = Convert.ToString(BitConverter.ToUInt16(dataBytes, 8));

            channel_0 = Convert.ToString(BitConverter.ToUInt16(dataBytes, 10));
            channel_1 = Convert.ToString(BitConverter.ToUInt16(dataBytes, 12));
            channel_2 = Convert.ToString(BitConverter.ToUInt16(dataBytes, 14));
            channel_3 = Convert.ToString(BitConverter.ToUInt16(dataBytes, 16));

            channel_4 = Convert.ToString(BitConverter.ToUInt16(dataBytes, 18));
            channel_5 = Convert.ToString(BitConverter.ToUInt16(dataBytes, 20));
            channel_6 = Convert.ToString(BitConverter.ToUInt16(dataBytes, 22));
            channel_7 = Convert.ToString(BitConverter.ToUInt16(dataBytes, 24));
        }
    }

    /// <summary>
    /// Destroy this instance.
    /// </summary>
    void OnDestroy ()
    {
        // client stays null if the UdpClient constructor threw in setup.
        if (client != null)
            client.Close();
    }

    /// <summary>
    /// Handy method to create log for important events.
    /// </summary>
    /// <param name="msg">Message.</param>
    private void log(string msg)
    {
        // Messages are dropped unless enable_log is set.
        if(enable_log)
        logger.log(" Sticks  - " + msg);
    }
}

/// <summary>
/// Store information about the state of socket during communication.
/// Used to send data through callbacks.
/// </summary>
public class UdpState
{
    public IPEndPoint e;
    public UdpClient u;

    public UdpState(UdpClient client, IPEndPoint remoteSender)
    {
        u = client;
        e = remoteSender;
    }
}
