/*
 * Serializes VFR_HUD into a 20-byte payload: four floats (16 bytes), the short heading and the
 * ushort throttle. Mavlink.Send frames it as 28 bytes, checked with CRC extra 20.
 */
using System.IO;

namespace MavLink
{
    /// <summary>
    /// VFR_HUD: message 74, fields in wire order.
    /// </summary>
    public class Msg_vfr_hud : MavlinkMessage
    {
        public float airspeed;

        public float groundspeed;

        public float alt;

        public float climb;

        public short heading;

        public ushort throttle;

        public Msg_vfr_hud() : base(74, 20)
        {
        }

        internal override void Serialize(BinaryWriter writer)
        {
            writer.Write(airspeed);
            writer.Write(groundspeed);
            writer.Write(alt);
            writer.Write(climb);
            writer.Write(heading);
            writer.Write(throttle);
        }
    }
}
