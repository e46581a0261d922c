namespace ThermWin
{
    /// <summary>
    /// The bootloader packet after the report id: byte 1 the command, bytes 2..4 the address
    /// (low byte first), byte 5 the length; the data sits right-aligned at the end of the buffer.
    /// A GET_EEPROM request carries the I2C address in byte 5, and its reply the record in bytes
    /// 5..8.
    /// </summary>
    static class ThermostatPacket
    {
        public const int CommandIndex = 1;
        public const int AddressIndex = 2;
        public const int LengthIndex = 5;
        public const int HeaderSize = 6;

        public static void SetAddress(byte[] arrBuffer, int nAddress)
        {
            arrBuffer[AddressIndex] = (byte)(nAddress & 0xFF);
            arrBuffer[AddressIndex + 1] = (byte)((nAddress >> 8) & 0xFF);
            arrBuffer[AddressIndex + 2] = (byte)((nAddress >> 16) & 0xFF);
        }

        public static int GetAddress(byte[] arrBuffer)
        {
            return arrBuffer[AddressIndex] | (arrBuffer[AddressIndex + 1] << 8) | (arrBuffer[AddressIndex + 2] << 16);
        }
    }

    public class ThermostatInputReport : InputReport
    {
        public ThermostatInputReport(HIDDevice oDev)
            : base(oDev)
        {
        }

        public int HeaderSizeGetDataCommand
        {
            get { return ThermostatPacket.HeaderSize; }
        }

        public BootLoaderCommands GetCommand()
        {
            return (BootLoaderCommands)Buffer[ThermostatPacket.CommandIndex];
        }

        public int GetAddress()
        {
            return ThermostatPacket.GetAddress(Buffer);
        }

        public int GetLength()
        {
            return Buffer[ThermostatPacket.LengthIndex];
        }
    }

    public class ThermostatOutputReport : OutputReport
    {
        public ThermostatOutputReport(HIDDevice oDev)
            : base(oDev)
        {
        }

        public int HeaderSizeGetDataCommand
        {
            get { return ThermostatPacket.HeaderSize; }
        }

        public void SetCommand(BootLoaderCommands cmd)
        {
            Buffer[ThermostatPacket.CommandIndex] = (byte)cmd;
        }

        public void SetAddress(int nAddress)
        {
            ThermostatPacket.SetAddress(Buffer, nAddress);
        }

        public void SetLength(int nLength)
        {
            Buffer[ThermostatPacket.LengthIndex] = (byte)nLength;
        }

        public void SetI2CAddress(int nI2CAddress)
        {
            Buffer[ThermostatPacket.LengthIndex] = (byte)nI2CAddress;
        }
    }
}
