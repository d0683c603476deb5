/*
 * Holds one MAVLink message with its system and component IDs, sequence number and time.
 */
using System;

namespace MavLink
{
    public class MavlinkPacket
    {
        public int SystemId;

        public int ComponentId;

        public byte SequenceNumber;

        public DateTime TimeStamp;

        public MavlinkMessage Message;
    }
}
