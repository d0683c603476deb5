/*
 * Serializes SYS_STATUS into a 31-byte payload: three uints make 12 bytes, then eight ushorts and
 * the short current_battery make 18, and battery_remaining adds one signed byte. Mavlink.Send
 * frames it as 39 bytes, using CRC extra 124.
 */
using System.IO;

namespace MavLink
{
    /// <summary>
    /// SYS_STATUS: message 1, fields in wire order.
    /// </summary>
    public class Msg_sys_status : MavlinkMessage
    {
        public uint onboard_control_sensors_present;

        public uint onboard_control_sensors_enabled;

        public uint onboard_control_sensors_health;

        public ushort load;

        public ushort voltage_battery;

        public short current_battery;

        public ushort drop_rate_comm;

        public ushort errors_comm;

        public ushort errors_count1;

        public ushort errors_count2;

        public ushort errors_count3;

        public ushort errors_count4;

        /// <summary>
        /// Written as a single signed byte, so a value of -1 goes out as 0xFF.
        /// </summary>
        public sbyte battery_remaining;

        public Msg_sys_status() : base(1, 124)
        {
        }

        internal override void Serialize(BinaryWriter writer)
        {
            writer.Write(onboard_control_sensors_present);
            writer.Write(onboard_control_sensors_enabled);
            writer.Write(onboard_control_sensors_health);
            writer.Write(load);
            writer.Write(voltage_battery);
            writer.Write(current_battery);
            writer.Write(drop_rate_comm);
            writer.Write(errors_comm);
            writer.Write(errors_count1);
            writer.Write(errors_count2);
            writer.Write(errors_count3);
            writer.Write(errors_count4);
            writer.Write(battery_remaining);
        }
    }
}
