/*
 * Event data carrying a packet that failed its checksum, and the offset given with it.
 */
namespace MavLink
{
    public class PacketCRCFailEventArgs : System.EventArgs
    {
        public byte[] BadPacket;
        public int Offset;

        public PacketCRCFailEventArgs(byte[] badPacket, int offset)
        {
            BadPacket = badPacket;
            Offset = offset;
        }
    }

}
