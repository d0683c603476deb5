/*
 * Computes a 16-bit checksum: Calculate starts at 0xFFFF and folds each byte of a range in through
 * CrcAccumulate.
 */
namespace MavLink
{
    internal static class Mavlink_Crc
    {
        private const ushort X25_INIT_CRC = 0xFFFF;

        public static ushort CrcAccumulate(byte b, ushort crc)
        {
            var uTmp = (byte)(b ^ (crc & 0xFF));
            uTmp = (byte) (uTmp ^ (uTmp << 4));
            return (ushort) ((crc >> 8) ^ (uTmp << 8) ^ (uTmp << 3) ^ (uTmp >> 4));
        }

        public static ushort Calculate(byte[] buffer, ushort start, ushort length)
        {
            ushort crc = X25_INIT_CRC;

            // With start 2 and length 3 it reads bytes 2, 3 and 4; length 0 returns 0xFFFF.
            for (int i = start; i < length+start; i++)
            {
                crc = CrcAccumulate(buffer[i], crc);
            }
            return crc;

        }
    }

}
