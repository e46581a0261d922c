namespace ThermWin
{
    /// <summary>
    /// The thermostat's application image, flash 0x2000..0x7FFF. Its first bytes identify it:
    /// byte 0 the firmware version, byte 1 the language (telephone country code), bytes 2..3 the
    /// stored CRC, low byte first; the short-report GET_BLID2 reads bytes 0..5, so all of them lie
    /// there.
    /// </summary>
    public class FirmwareImage
    {
        public const int ImageSize = 0x6000;

        private byte[] firmwareImageBytes = new byte[ImageSize];
        public byte[] FirmwareImageBytes
        {
            get { return firmwareImageBytes; }
            set { firmwareImageBytes = value; }
        }

        private int calculatedCRC = 0;
        /// <summary>
        /// The CRC the thermostat calculated over its flash, from GET_BLID or GET_BLID1.
        /// </summary>
        public int CalculatedCRC
        {
            get { return calculatedCRC; }
            set { calculatedCRC = value; }
        }

        public int FirmwareVersion
        {
            get { return firmwareImageBytes[0]; }
        }

        public int LanguageVersion
        {
            get { return firmwareImageBytes[1]; }
        }

        public int StoredCRC
        {
            get { return firmwareImageBytes[2] + firmwareImageBytes[3] * 256; }
        }

        /// <summary>
        /// The version as the user sees it.
        /// </summary>
        public string FirmwareVersionScreen
        {
            get { return FirmwareVersion.ToString(); }
        }

        /// <summary>
        /// The version as it goes into the update server's URLs: two hex digits.
        /// </summary>
        public string FirmwareVersionInternet
        {
            get { return FirmwareVersion.ToString("X2"); }
        }
    }
}
