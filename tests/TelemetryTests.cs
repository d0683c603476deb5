/*
 * Checks the MAVLink v1 frames built by `Mavlink.Send` with `RCSend`'s message factories, and the
 * UDP datagrams an `RCSend` component sends. A local X.25 (CRC-16/MCRF4XX) routine recomputes each
 * frame's checksum independently. The routine covers the header and payload after the 0xFE start
 * byte, then the message's CRC_EXTRA byte. The datagram tests bind a loopback socket as ground
 * station, point a fresh `RCSend` at it, step once, and take apart the received link-header or
 * SLIP-framed bytes.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using MavLink;
using UnityEngine;
using Xunit;

public class TelemetryTests
{
    static ushort Checksum(byte[] frame, byte crc_extra)
    {
        ushort crc = 0xFFFF;
        // Skip(1) drops the start byte and Take(Length − 3) leaves out the two trailing checksum
        // bytes; for a 9-byte payload that is 14 of 17 bytes, then crc_extra.
        foreach (byte b in frame.Skip(1).Take(frame.Length - 3).Append(crc_extra))
        {
            byte t = (byte)(b ^ (byte)(crc & 0xFF));
            t ^= (byte)(t << 4);
            crc = (ushort)((crc >> 8) ^ (t << 8) ^ (t << 3) ^ (t >> 4));
        }
        return crc;
    }

    [Fact]
    public void Encoder_gives_the_known_heartbeat_frame_and_counts_the_sequence()
    {
        var mav = new Mavlink();
        var packet = new MavlinkPacket { SystemId = 1, ComponentId = 1, Message = RCSend.getHeartBeat(2, 0, 16, 5, 3, 3) };
        Assert.Equal("FE09000101000500000002001003030 3DA".Replace(" ", ""), BitConverter.ToString(mav.Send(packet)).Replace("-", ""));
        // Each send advances the sequence byte at index 2: the second send carries 1, the loop
        // covers 2..255, and the next send wraps to 0.
        Assert.Equal(1, mav.Send(packet)[2]);
        for (int i = 2; i <= 255; i++)
            mav.Send(packet);
        Assert.Equal(0, mav.Send(packet)[2]);
        Assert.Equal(0, packet.SequenceNumber);
    }

    [Fact]
    public void Every_message_has_its_wire_length_id_and_a_good_checksum()
    {
        var mav = new Mavlink();
        var messages = new (MavlinkMessage message, int length, int id, byte crc_extra)[]
        {
            (RCSend.getSysStatus(50), 31, 1, 124),
            (RCSend.getGPSRawInt(1, 3, 19, 2, 3, 4, 9999, 0, 0, 0), 30, 24, 24),
            (RCSend.getGlobalPositionInt(1, 2, 3, 4, 5, 6, 7, 8, 9), 28, 33, 104),
            (RCSend.getmissionItem(0, 16, 1, 0, 0, 0, 0, 0, 0, 1, 1, 40.7f, -74f, 0), 37, 39, 254),
            (RCSend.getVFRHud(1, 2, 3, 4, 5, 6), 20, 74, 20),
            (RCSend.getEKFRep(528, 0.4f, 0.4f, 0, 0, 0), 22, 193, 71),
        };
        foreach (var m in messages)
        {
            byte[] frame = mav.Send(new MavlinkPacket { SystemId = 1, ComponentId = 1, Message = m.message });
            // v1 framing adds 6 header bytes and a 2-byte checksum to the payload; byte 1 is the
            // payload length and byte 5 the message id.
            Assert.Equal(m.length + 8, frame.Length);
            Assert.Equal(m.length, frame[1]);
            Assert.Equal(m.id, frame[5]);
            Assert.Equal(Checksum(frame, m.crc_extra), BitConverter.ToUInt16(frame, frame.Length - 2));
        }
        // SYS_STATUS: battery_remaining is the last payload byte.
        Assert.Equal(50, mav.Send(new MavlinkPacket { Message = RCSend.getSysStatus(50) })[36]);
    }

    static byte[] SentDatagram(HeaderType header, uint custom_mode)
    {
        using (var gcs = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
        {
            // The 5000 ms timeout makes Receive throw if no datagram arrives, rather than block
            // the test forever.
            gcs.Client.ReceiveTimeout = 5000;
            Player.Start(() =>
            {
                RCSend send = new GameObject("Solo", typeof(Logger), typeof(RCSend)).GetComponent<RCSend>();
                send.Ip = "127.0.0.1";
                send.port = ((IPEndPoint)gcs.Client.LocalEndPoint).Port;
                send.headerType = header;
                send.heartBeat = RCSend.getHeartBeat(2, 0, 16, custom_mode, 3, 3);
            });
            Player.Step();
            IPEndPoint from = null;
            return gcs.Receive(ref from);
        }
    }

    [Fact]
    public void RCSend_sends_the_frame_behind_a_link_header_or_slip_framed()
    {
        byte[] link = SentDatagram(HeaderType.Link, 5);
        // The Link header is 56 zero bytes before the frame; 50 is the HEARTBEAT CRC_EXTRA.
        Assert.All(link.Take(56), b => Assert.Equal(0, b));
        byte[] frame = link.Skip(56).ToArray();
        Assert.Equal(0xFE, frame[0]);
        Assert.Equal(Checksum(frame, 50), BitConverter.ToUInt16(frame, frame.Length - 2));

        // custom_mode 0xDBC0 puts an END and an ESC byte in the payload.
        byte[] slip = SentDatagram(HeaderType.Slip, 0xDBC0);
        // The SLIP datagram opens with END 0xC0 and a 0x04 byte and closes with END, so no END
        // byte may appear inside.
        Assert.Equal(new byte[] { 0xC0, 0x04 }, slip.Take(2));
        Assert.Equal(0xC0, slip.Last());
        byte[] inside = slip.Skip(2).Take(slip.Length - 3).ToArray();
        Assert.DoesNotContain((byte)0xC0, inside);
        string hex = BitConverter.ToString(inside);
        Assert.Contains("DB-DC-DB-DD", hex);
        // Undoing DB-DC before DB-DD matters: an escaped ESC followed by a literal DC would
        // otherwise turn back into an END.
        frame = Convert.FromHexString(hex.Replace("DB-DC", "C0").Replace("DB-DD", "DB").Replace("-", ""));
        Assert.Equal(Checksum(frame, 50), BitConverter.ToUInt16(frame, frame.Length - 2));
    }
}
