/*
 * Serializes MISSION_ITEM into a 37-byte payload: seven floats (28 bytes), the two ushorts seq and
 * command (4), then five single bytes. Keep this order when editing, because it is the order the
 * receiver reads. Mavlink.Send makes a 45-byte frame, checked with CRC extra 254.
 */
using System.IO;

namespace MavLink
{
    /// <summary>
    /// MISSION_ITEM: message 39, fields in wire order.
    /// </summary>
    public class Msg_mission_item : MavlinkMessage
    {
        public float param1;

        public float param2;

        public float param3;

        public float param4;

        public float x;

        public float y;

        public float z;

        public ushort seq;

        public ushort command;

        public byte target_system;

        public byte target_component;

        public byte frame;

        public byte current;

        public byte autocontinue;

        public Msg_mission_item() : base(39, 254)
        {
        }

        internal override void Serialize(BinaryWriter writer)
        {
            writer.Write(param1);
            writer.Write(param2);
            writer.Write(param3);
            writer.Write(param4);
            writer.Write(x);
            writer.Write(y);
            writer.Write(z);
            writer.Write(seq);
            writer.Write(command);
            writer.Write(target_system);
            writer.Write(target_component);
            writer.Write(frame);
            writer.Write(current);
            writer.Write(autocontinue);
        }
    }
}
