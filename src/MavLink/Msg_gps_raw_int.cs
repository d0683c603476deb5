/*
 * Serializes GPS_RAW_INT into a 30-byte payload. The 8-byte time_usec comes first, because MAVLink
 * 1 orders payload fields by size, largest first. Then come three ints (12 bytes), four ushorts
 * (8) and two bytes. Mavlink.Send makes a 38-byte frame from it, using CRC extra 24.
 */
using System.IO;

namespace MavLink
{
    /// <summary>
    /// GPS_RAW_INT: message 24, fields in wire order.
    /// </summary>
    public class Msg_gps_raw_int : MavlinkMessage
    {
        public ulong time_usec;

        public int lat;

        public int lon;

        public int alt;

        public ushort eph;

        public ushort epv;

        public ushort vel;

        public ushort cog;

        public byte fix_type;

        public byte satellites_visible;

        public Msg_gps_raw_int() : base(24, 24)
        {
        }

        internal override void Serialize(BinaryWriter writer)
        {
            writer.Write(time_usec);
            writer.Write(lat);
            writer.Write(lon);
            writer.Write(alt);
            writer.Write(eph);
            writer.Write(epv);
            writer.Write(vel);
            writer.Write(cog);
            writer.Write(fix_type);
            writer.Write(satellites_visible);
        }
    }
}
