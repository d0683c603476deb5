using System.IO;

namespace MavLink
{
    /// <summary>
    /// Encodes packets as MAVLink 1 frames.
    /// </summary>
    public class Mavlink
    {
        /// <summary>
        /// One up each frame; a byte, so it wraps after 255.
        /// </summary>
        private byte sequence;

        /// <summary>
        /// Stamps the packet's SequenceNumber and returns its frame: 0xFE, payload length, sequence, system id,
        /// component id, message id, payload, then the checksum low byte and high byte.
        /// </summary>
        public byte[] Send(MavlinkPacket packet)
        {
            packet.SequenceNumber = sequence++;

            MemoryStream payload = new MemoryStream();
            packet.Message.Serialize(new BinaryWriter(payload));

            byte[] frame = new byte[payload.Length + 8];
            frame[0] = 0xFE;
            frame[1] = (byte)payload.Length;
            frame[2] = packet.SequenceNumber;
            frame[3] = (byte)packet.SystemId;
            frame[4] = (byte)packet.ComponentId;
            frame[5] = packet.Message.MessageId;
            payload.ToArray().CopyTo(frame, 6);

            // The checksum covers the length byte to the end of the payload, then the message's CRC extra.
            ushort crc = Mavlink_Crc.Calculate(frame, 1, (ushort)(payload.Length + 5));
            crc = Mavlink_Crc.CrcAccumulate(packet.Message.CrcExtra, crc);
            frame[frame.Length - 2] = (byte)(crc & 0xFF);
            frame[frame.Length - 1] = (byte)(crc >> 8);
            return frame;
        }
    }
}
