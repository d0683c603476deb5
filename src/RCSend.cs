/*
 * Builds MAVLink messages and streams them to a ground station over UDP from a Unity component.
 * Start parses Ip and port into the target endpoint and launches a coroutine that visits the seven
 * message fields in a fixed order. It sends each field that is not null and pauses 0.1 s after
 * every slot. Each message is wrapped in a packet with system and component ID 1, encoded, framed
 * according to headerType and sent. Static getters build the message objects that callers assign
 * to those fields.
 */
using UnityEngine;
using System.Net.Sockets;
using System.Net;
using System;
using MavLink;
using System.Collections;
using System.IO;
using System.Collections.Generic;

/// <summary>
/// RC out - 
/// 
/// Periodically sends the assigned MAVLink messages to GCS over UDP.
/// </summary>
public class RCSend : MonoBehaviour
{
    #region Initialise
    /// <summary>
    /// SLIP framing bytes: END opens and closes a frame, and any END or ESC inside the data is
    /// replaced by ESC followed by ESC_END or ESC_ESC.
    /// </summary>
    const byte END = 0xC0;
    const byte ESC = 0xDB;
    const byte ESC_END = 0xDC;
    const byte ESC_ESC = 0xDD;
    /// <summary>
    /// Written as the second byte of every SLIP frame, right after the opening END.
    /// </summary>
    const byte ARTOO_MAVLINK_ID=4;
    const byte NONE=0;

    /// <summary>
    /// Selects the framing in sendPacket: Link prepends a zeroed header, Slip wraps the bytes in a
    /// SLIP frame, and any other value sends the raw MAVLink bytes.
    /// </summary>
    public HeaderType headerType = HeaderType.Link;

    /// <summary>
    /// When true, sendPacket stores the hex of each framed packet in messageSent, so messageSent
    /// shows the last one sent.
    /// </summary>
    public bool showSentMessage = false;
    public string messageSent;

    //the artoo's heart
    public MavLink.Msg_heartbeat heartBeat;
    /// <summary>
    /// The coroutine sends each of these fields once per cycle when it is not null, and skips it
    /// when it is null.
    /// </summary>
    public MavLink.Msg_vfr_hud vfrHud;
    public MavLink.Msg_gps_raw_int gpsRaw;
    public MavLink.Msg_sys_status sysStatus;
    public MavLink.Msg_ekf_status_report EKFrep;
    public MavLink.Msg_mission_item missionItem;
    public MavLink.Msg_global_position_int globalPositionInt;

    /// <summary>
    /// Parsed once in Start; a value IPAddress.Parse rejects makes Start throw before the coroutine
    /// starts, so nothing is sent.
    /// </summary>
    public string Ip = "10.1.1.1";
    public int port = 14550;
    IPEndPoint GCSIP;
    /// <summary>
    /// Static, so every RCSend instance encodes through this one Mavlink object and sends through
    /// one UdpClient created without a local port.
    /// </summary>
    private static Mavlink mav = new Mavlink();
    private static UdpClient udpClient = new UdpClient();
    private string saveTextFilePath = @"W:\MavlinkData.txt";

    private Logger logger;

    #endregion

    void Start ()
    {
        GCSIP = new IPEndPoint(IPAddress.Parse(Ip), port);

        logger = transform.gameObject.GetComponent<Logger>();

        // The loop never ends by itself; StopAllCoroutines in OnDestroy stops it.
        StartCoroutine("send_rc_messages");
    }
		
    void OnDestroy()
    {
        StopAllCoroutines();
    }

    #region Send

    void sendPacket(MavLink.MavlinkMessage message)
    {
        try
        {
            MavLink.MavlinkPacket packetToSend = new MavLink.MavlinkPacket
            {
                SystemId = 1,
                ComponentId = 1,
                Message = message
            };

            byte[] bytes = mav.Send(packetToSend);

            if (headerType == HeaderType.Link)
            {
                // Example: a 20-byte MAVLink packet goes out as 76 bytes, 56 zeros followed by the
                // packet.
                byte[] linkPacket = addLinkPacketHeader(bytes);
                udpClient.Send(linkPacket, linkPacket.Length, GCSIP);
                if (showSentMessage)
                {
                    messageSent = ByteArrayToString(linkPacket);
                }
            }
            else if (headerType == HeaderType.Slip)
            {
                byte[] slipPacket = convertToSlipPacket(bytes);
                udpClient.Send(slipPacket, slipPacket.Length, GCSIP);
                if (showSentMessage)
                {
                    messageSent = ByteArrayToString(slipPacket);
                }
            }
            else
            {
                udpClient.Send(bytes, bytes.Length, GCSIP);
                if (showSentMessage)
                {
                    messageSent = ByteArrayToString(bytes);
                }
            }
        }
        catch (Exception e)
        {
            // Catching here keeps a failed encode or send from ending the coroutine, which would
            // stop every later message.
            log("Exception " + e.ToString());
        }
    }

    /// <summary>
    /// One cycle sends up to seven messages with a 0.1 s wait after each slot, so each message goes
    /// out about every 0.7 s, with empty slots still taking their wait.
    /// </summary>
    IEnumerator send_rc_messages()
    {
        while (true)
        {
            if (heartBeat != null)
            {
                sendPacket(heartBeat);
            }

            yield return new WaitForSeconds(0.1f);

            if (missionItem != null)
            {
                sendPacket(missionItem);
            }
            else
            {
                // Only missionItem reports its absence, through the Unity console, once per cycle.
                Debug.Log("Null_Packet");
            }

            yield return new WaitForSeconds(0.1f);

            if (globalPositionInt != null)
            {
                sendPacket(globalPositionInt);
            }
			
            yield return new WaitForSeconds(0.1f);

            if (gpsRaw != null)
            {
                sendPacket(gpsRaw);
            }

            yield return new WaitForSeconds(0.1f);

            if (sysStatus != null)
            {
                sendPacket(sysStatus);
            }

            yield return new WaitForSeconds(0.1f);

            if (EKFrep != null)
            {
                sendPacket(EKFrep);
            }

            yield return new WaitForSeconds(0.1f);

            if (vfrHud != null)
            {
                sendPacket(vfrHud);
            }

            yield return new WaitForSeconds(0.1f);
        }
    }
    #endregion

    #region messageFormat
    /// <summary>
    /// Hex without separators: the bytes 0x0A and 0xFF give "0AFF".
    /// </summary>
    public string ByteArrayToString(byte[] ba)
    {
        string hex = BitConverter.ToString(ba);
        return hex.Replace("-", "");
    }

    /// <summary>
    /// Prepends 56 zero bytes to the MAVLink bytes and returns a new array; the input is not
    /// changed.
    /// </summary>
    byte[] addLinkPacketHeader(byte[] data){

        List<byte> sendInfo = new List<byte>();
        // ===== Adding LINK Packet Header - First 56 byte  =====================
        for (int i = 1; i <= 56; i++)
        {
            sendInfo.Add(0);
        }

        sendInfo.AddRange(data);             //Adding packat to send

        return sendInfo.ToArray();  
    }

    /// <summary>
    /// Example: data 01 C0 DB becomes C0 04 01 DB DC DB DD C0, that is the opening END and port
    /// byte, the escaped data, then the closing END.
    /// </summary>
    byte[] convertToSlipPacket(byte[] data){

        List<byte> slipPacket = new List<byte>();

        slipPacket.Add(END);
        slipPacket.Add(ARTOO_MAVLINK_ID);    //Adding SLIP Port

        foreach (byte d in data)
        {
            switch (d)
            {
                case END:
                    slipPacket.Add(ESC);
                    slipPacket.Add(ESC_END);
                    break;
                case ESC:
                    slipPacket.Add(ESC);
                    slipPacket.Add(ESC_ESC);
                    break;
                default:
                    slipPacket.Add(d);
                    break;
            }
        }
        slipPacket.Add(END);

        return slipPacket.ToArray();  
    }
    #endregion

    #region Writers
    /// <summary>
    /// Appends the text and then an empty line to the file; an I/O failure is only logged.
    /// </summary>
    void writeToFile(string str)
    {
        try
        {
            using (StreamWriter sw = new StreamWriter(saveTextFilePath, true))
            {
                sw.WriteLine(str);
                sw.WriteLine(string.Empty);
            }
        }
        catch (Exception ex)
        {
            log("Excpetion while writing to file " + ex.Message);
        }
    }

    /// <summary>
    /// Appends each byte as a decimal number followed by a space, then ends the line; the bytes 1
    /// and 255 write "1 255 ".
    /// </summary>
    void writeToFile(byte[] bytes)
    {
        try
        {
            using (StreamWriter sw = new StreamWriter(saveTextFilePath, true))
            {
                foreach (byte b in bytes)
                {
                    sw.Write(b);
                    sw.Write(" ");
                }
                sw.WriteLine(string.Empty);
            }
        }
        catch (Exception ex)
        {
            log("Excpetion while writing to file " + ex.Message);
        }
    }
    #endregion

    /// <summary>
    /// Prefixes every message before passing it to the Logger that Start found on this GameObject.
    /// </summary>
    private void log(string msg)
    {
        logger.log(" Send  - " + msg);
    }

    #region Getters
    /// <summary>
    /// Static factories that copy their arguments into a new message object on each call; nothing
    /// is sent until the result is assigned to the matching field and the coroutine reaches it.
    /// </summary>
    public static Msg_heartbeat getHeartBeat(byte type, byte autopilot, byte base_mode, uint custom_mode, byte system_status, byte mav_version)
    {
        return new Msg_heartbeat
        {
            type = type,
            autopilot = autopilot,
            base_mode = base_mode,
            custom_mode = custom_mode,
            system_status = system_status,
            mavlink_version = mav_version
        };
    }

    public static Msg_gps_raw_int getGPSRawInt(uint time_usec,
        byte fix_type, byte satellites_visible,
        int lat, int lon, int alt, ushort eph, ushort epv, ushort vel, ushort cog)
    {
        return new Msg_gps_raw_int
        {
            time_usec = time_usec,
            fix_type = fix_type,
            satellites_visible = satellites_visible,
            lat = lat,
            lon = lon,
            alt = alt,
            eph = eph,
            epv = epv,
            vel = vel,
            cog = cog
        };
    }

    /// <summary>
    /// Only battery_remaining is set; the other fields keep whatever the message type initialises
    /// them to.
    /// </summary>
    public static Msg_sys_status getSysStatus(sbyte battery_remaining)
    {
        return new Msg_sys_status
        {
            battery_remaining = battery_remaining
        };
    }

    public static Msg_vfr_hud getVFRHud(float airspeed, float alt, float climb, float groundspeed, short heading, ushort throttle)
    {
        return new Msg_vfr_hud
        {
            airspeed = airspeed,
            alt = alt,
            climb = climb,
            groundspeed = groundspeed,
            heading = heading,
            throttle = throttle
        };
    }

    public static Msg_ekf_status_report getEKFRep(ushort flags,
        float velocity_variance, float pos_horiz_variance, float pos_vert_variance, float compass_variance, float terrain_alt_variance)
    {
        return new Msg_ekf_status_report
        {
            flags = flags,
            velocity_variance = velocity_variance,
            pos_horiz_variance = pos_horiz_variance,
            pos_vert_variance = pos_vert_variance,
            compass_variance = compass_variance,
            terrain_alt_variance = terrain_alt_variance

        };
    }

    public static Msg_mission_item getmissionItem(byte autocontinue, ushort command, byte current, byte frame, float param1, float param2, float param3, float param4, ushort seq, byte target_component, byte target_system, float x, float y, float z)
    {
        return new Msg_mission_item
        {
            autocontinue = autocontinue,
            command = command,
            current = current,
            frame = frame,
            param1 = param1,
            param2 = param2,
            param3 = param3,
            param4 = param4,
            seq = seq,
            target_component = target_component,
            target_system = target_system,
            x = x,
            y = y,
            z = z
        };
    }

    public static Msg_global_position_int getGlobalPositionInt(int alt, ushort hdg, int lat, int lon, int relative_alt, uint time_boot_ms, short vx, short vy, short vz)
    {
        return new Msg_global_position_int
        {
            alt = alt,
            hdg = hdg,
            lat = lat,
            lon = lon,
            relative_alt = relative_alt,
            time_boot_ms = time_boot_ms,
            vx = vx,
            vy = vy,
            vz = vz
        };
    }
    #endregion
}
