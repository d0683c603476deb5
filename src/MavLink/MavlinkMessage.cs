using System.IO;

namespace MavLink
{
    /// <summary>
    /// A MAVLink 1 message: its id, the CRC extra of its definition, and its payload.
    /// </summary>
    public abstract class MavlinkMessage
    {
        internal readonly byte MessageId;

        internal readonly byte CrcExtra;

        protected MavlinkMessage(byte messageId, byte crcExtra)
        {
            MessageId = messageId;
            CrcExtra = crcExtra;
        }

        /// <summary>
        /// Writes the payload little-endian, fields in the definition's wire order.
        /// </summary>
        internal abstract void Serialize(BinaryWriter writer);
    }
}
