using System;

namespace ThermWin
{
    /// <summary>
    /// The thermostat's EEPROM log, read one 4-byte record per GET_EEPROM from address 0 on. The
    /// log ends at the first erased record (all 0xFF) or at the end of the EEPROM.
    /// </summary>
    public class LogImage
    {
        public const int RecordSize = 4;
        public const int EepromSize = 0x2000;

        static byte[] logBytes = new byte[EepromSize];
        static int firstEmptyByte = 0;
        static bool loaded = false;

        /// <summary>
        /// The EEPROM address to read next.
        /// </summary>
        public static int FirstEmptyByte
        {
            get { return firstEmptyByte; }
        }

        public static void Init()
        {
            for (int i = 0; i < logBytes.Length; i++)
            {
                logBytes[i] = 0xFF;
            }
            firstEmptyByte = 0;
            loaded = false;
        }

        public static bool LoggingLoaded()
        {
            return loaded;
        }

        public static void AddMsgToBuffer(int address, byte[] msgBytes)
        {
            bool erased = true;
            for (int i = 0; i < RecordSize; i++)
            {
                if (msgBytes[i] != 0xFF)
                    erased = false;
            }
            if (erased)
            {
                loaded = true;
                return;
            }
            Array.Copy(msgBytes, 0, logBytes, address, RecordSize);
            firstEmptyByte = address + RecordSize;
            if (firstEmptyByte >= EepromSize)
                loaded = true;
        }

        public static void DumpToFile(string filename)
        {
            System.IO.TextWriter tw = new System.IO.StreamWriter(filename);
            tw.WriteLine("TA  " + ThermostatData.SoftwareVersionMajor + "." + ThermostatData.SoftwareVersionMinor);
            tw.WriteLine(DateTime.Now);
            tw.WriteLine("EEPROM log, " + (firstEmptyByte / RecordSize) + " records");
            tw.WriteLine("");
            for (int address = 0; address < firstEmptyByte; address += RecordSize)
            {
                tw.Write("0x" + address.ToString("X4") + ":");
                for (int i = 0; i < RecordSize; i++)
                {
                    tw.Write(" 0x" + logBytes[address + i].ToString("X2"));
                }
                tw.WriteLine("");
            }
            tw.Close();
        }
    }
}
