/*
 * Serializes EKF_STATUS_REPORT into a 22-byte payload: five floats (4 bytes each) make 20, plus 2
 * for flags. Mavlink.Send adds 8 bytes of framing, giving a 30-byte frame that is checked with CRC
 * extra 71.
 */
using System.IO;

namespace MavLink
{
    /// <summary>
    /// EKF_STATUS_REPORT: message 193, fields in wire order.
    /// </summary>
    public class Msg_ekf_status_report : MavlinkMessage
    {
        public float velocity_variance;

        public float pos_horiz_variance;

        public float pos_vert_variance;

        public float compass_variance;

        public float terrain_alt_variance;

        public ushort flags;

        public Msg_ekf_status_report() : base(193, 71)
        {
        }

        internal override void Serialize(BinaryWriter writer)
        {
            writer.Write(velocity_variance);
            writer.Write(pos_horiz_variance);
            writer.Write(pos_vert_variance);
            writer.Write(compass_variance);
            writer.Write(terrain_alt_variance);
            writer.Write(flags);
        }
    }
}
