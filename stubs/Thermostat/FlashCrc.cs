// Part of the thermostat stand-in (stubs/): the CRC that it reports over its application flash,
// and that an image stores in its bytes 2..3; the update server stand-in's images carry one
// computed the same way.
namespace StandIns
{
    public static class FlashCrc
    {
        /// <summary>
        /// CRC-16/CCITT (polynomial 0x1021, start 0xFFFF) over the image, its own two CRC bytes
        /// (2 and 3) left out.
        /// </summary>
        public static int Compute(byte[] image)
        {
            int crc = 0xFFFF;
            for (int i = 0; i < image.Length; i++)
            {
                if (i == 2 || i == 3)
                    continue;
                crc ^= image[i] << 8;
                for (int bit = 0; bit < 8; bit++)
                    crc = (crc & 0x8000) != 0 ? ((crc << 1) ^ 0x1021) & 0xFFFF : (crc << 1) & 0xFFFF;
            }
            return crc;
        }
    }
}
