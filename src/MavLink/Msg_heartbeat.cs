/*
 * Serializes HEARTBEAT into a 9-byte payload: the 4-byte custom_mode first, then five single
 * bytes. Mavlink.Send frames it as 17 bytes and checks it with CRC extra 50.
 */
using System.IO;

namespace MavLink
{
    /// <summary>
    /// HEARTBEAT: message 0, fields in wire order.
    /// </summary>
    public class Msg_heartbeat : MavlinkMessage
    {
        public uint custom_mode;

        public byte type;

        public byte autopilot;

        public byte base_mode;

        public byte system_status;

        public byte mavlink_version;

        public Msg_heartbeat() : base(0, 50)
        {
        }

        internal override void Serialize(BinaryWriter writer)
        {
            writer.Write(custom_mode);
            writer.Write(type);
            writer.Write(autopilot);
            writer.Write(base_mode);
            writer.Write(system_status);
            writer.Write(mavlink_version);
        }
    }
}
