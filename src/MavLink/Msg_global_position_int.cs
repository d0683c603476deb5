/*
 * Serializes GLOBAL_POSITION_INT into a 28-byte payload. time_boot_ms and the four position ints
 * take 4 bytes each (20), the three shorts take 6, and hdg takes 2. Mavlink.Send turns this into a
 * 36-byte frame and checks it with CRC extra 104.
 */
using System.IO;

namespace MavLink
{
    /// <summary>
    /// GLOBAL_POSITION_INT: message 33, fields in wire order.
    /// </summary>
    public class Msg_global_position_int : MavlinkMessage
    {
        public uint time_boot_ms;

        public int lat;

        public int lon;

        public int alt;

        public int relative_alt;

        public short vx;

        public short vy;

        public short vz;

        public ushort hdg;

        public Msg_global_position_int() : base(33, 104)
        {
        }

        internal override void Serialize(BinaryWriter writer)
        {
            writer.Write(time_boot_ms);
            writer.Write(lat);
            writer.Write(lon);
            writer.Write(alt);
            writer.Write(relative_alt);
            writer.Write(vx);
            writer.Write(vy);
            writer.Write(vz);
            writer.Write(hdg);
        }
    }
}
