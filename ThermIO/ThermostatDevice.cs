/*
 * Drives a USB HID thermostat through bootloader-style command reports, moving a block of
 * parameter and calendar bytes, the real-time clock bytes and a firmware image between the device
 * and the static ThermostatData store. Writes run synchronously: each SendCommand_* call packs one
 * report from writeAddress and sets bytesWritten, and the calling loop advances until nothing is
 * left or a send fails. Reads run asynchronously: one GET_DATA request goes out, and each reply
 * handled in ProcessInputReport stores its bytes and requests the next chunk. After the last chunk
 * it reads a single byte at 0x108 and then starts the bootloader ID query chain. The read fields
 * and the write fields are shared progress state between these methods; a nonzero writeAddress
 * marks a write in progress, and IsFlashingNewFirmware blocks most other commands while a flash
 * runs.
 */
using System;
using System.Windows.Forms;

namespace ThermWin
{
    /// <summary>
    /// Overrides the HIDDevice members for creating input reports and for handling received and
    /// written reports, and uses the base Write and FindDevice.
    /// </summary>
    public class ThermostatDevice : HIDDevice
    {
        /// <summary>
        /// Vendor and product IDs that GetInstance matches when searching for the device.
        /// </summary>
        public const int VID = 0x1EEF;
        public const int PID = 0x3825;
        /// <summary>
        /// Next device address to request and bytes still to read; SendCommand_GetData does nothing
        /// while either is zero.
        /// </summary>
        private int readAddress;
        private int bytesToRead;
        /// <summary>
        /// Next device address to write; nonzero means a write is running, and every write method
        /// sets it back to 0 when done.
        /// </summary>
        private int writeAddress;
        private int bytesToWrite;
        /// <summary>
        /// Bytes placed in the last report by a SendCommand_* call, or 0 after a failed send, which
        /// ends the calling write loop.
        /// </summary>
        private int bytesWritten;
        /// <summary>
        /// When true, reading keeps the calculated-CRC query, never flags a required firmware
        /// update, and dumps versions and CRCs to a file and a message box.
        /// </summary>
        private bool icytest;
        /// <summary>
        /// Set only for the duration of WriteNewFirmware; most read and command methods return
        /// early while it is true.
        /// </summary>
        private bool isFlashingNewFirmware;

        public bool Icytest
        {
            get { return icytest; }
            set { icytest = value; }
        }

        public bool IsFlashingNewFirmware
        {
            get { return isFlashingNewFirmware; }
            set { isFlashingNewFirmware = value; }
        }



        public ThermostatDevice()
        {
            // ThermostatData is static, so constructing a device clears the shared byte store for
            // all its users.
            ThermostatData.ClearBytes();
        }



        public event ThermDataReceivedEventHandler OnDataReceived;

        public event ThermDataWrittenEventHandler OnDataWritten;



        public override InputReport CreateInputReport()
        {
            // Returning the thermostat subtype lets HandleDataReceived cast every incoming report
            // to ThermostatInputReport.
            return new ThermostatInputReport(this);
        }



        public bool WriteInProgress()
        {
            if (writeAddress == 0)
                return false;
            else
                return true;
        }



        /// <summary>
        /// Starts an 86-byte read at StartAddressData by sending only the first request; later
        /// chunks are requested from ProcessInputReport as replies arrive, so this returns before
        /// any data is in.
        /// </summary>
        public void ReadParametersAndCalendar()
        {
            if (IsFlashingNewFirmware) return;

            readAddress = ThermostatData.StartAddressData;
            bytesToRead = 86;
            SendCommand_GetData();
        }



        /// <summary>
        /// Returns whether every byte reached the thermostat.
        /// </summary>
        public bool WriteParametersAndCalendar()
        {
            if (IsFlashingNewFirmware) return false;
            if (WriteInProgress()) return false;

            // Serializes the current parameters and calendar first, because
            // SendCommand_ProgramDevice copies the outgoing bytes from
            // ThermostatData.ParameterBytes.
            ThermostatData.ParametersToBytes();
            ThermostatData.CalendarToBytes();

            writeAddress = ThermostatData.StartAddressData;
            // With a maxdata of 56, for example, the loop sends 56 bytes, then 30, leaving
            // bytesToWrite at 0.
            bytesToWrite = 86;
            bytesWritten = 0;

            // Each pass sends one report and advances by bytesWritten; a failed send sets it to
            // 0, which ends the loop with bytes left to write.
            do
            {
                SendCommand_ProgramDevice();
                bytesToWrite -= bytesWritten;
                writeAddress += bytesWritten;
            } while (bytesToWrite > 0 && bytesWritten > 0);
            // Success means the whole 86 bytes went out; a failed send stops the loop with
            // bytesToWrite still positive.
            bool written = bytesToWrite <= 0;

            // Only devices on exactly FIRSTWORKINGVERSION also get the single clock-deactivation
            // byte at 0x400108; that send keeps bytesWritten from the last chunk, so success there
            // means the write did not throw.
            if (ThermostatData.FirmwareImage.FirmwareVersion == ThermostatData.FIRSTWORKINGVERSION)
            {
                writeAddress = 0x400108;
                bytesToWrite = 1;
                SendCommand_ProgramDevice();
                written = written && bytesWritten > 0;
            }

            // Clearing writeAddress makes WriteInProgress false again so the next write can start.
            bytesToWrite = 0;
            bytesWritten = 0;
            writeAddress = 0;
            return written;
        }



        public void WriteRTClock()
        {
            // Skipped while ThermostatData.StartingUp holds; the GET_BLID and GET_BLID2 replies
            // clear that flag.
            if (IsFlashingNewFirmware || ThermostatData.StartingUp) return;
            if (WriteInProgress()) return;

            // Fills the clock bytes in ThermostatData before the two-byte write at 0x4001AC; this
            // method reports no result, and a failed send simply ends the loop.
            ThermostatData.RTClockToBytes();

            writeAddress = 0x4001AC;
            bytesToWrite = 2;
            bytesWritten = 0;

            do
            {
                SendCommand_ProgramDevice();
                bytesToWrite -= bytesWritten;
                writeAddress += bytesWritten;
            } while (bytesToWrite > 0 && bytesWritten > 0);

            bytesToWrite = 0;
            bytesWritten = 0;
            writeAddress = 0;
        }



        /// <summary>
        /// Returns whether the whole image reached the thermostat.
        /// </summary>
        public bool WriteNewFirmware()
        {
            if (WriteInProgress()) return false;
            // Set before the loop so GET_DATA, bootloader ID and other commands issued meanwhile
            // return without sending.
            IsFlashingNewFirmware = true;

            writeAddress = 0x2000;
            // The image fills 0x2000..0x7FFF exactly, the range SendCommand_WriteFlash accepts.
            bytesToWrite = FirmwareImage.ImageSize;
            bytesWritten = 0;

            do
            {
                SendCommand_WriteFlash();
                bytesToWrite -= bytesWritten;
                writeAddress += bytesWritten;
            } while (bytesToWrite > 0 && bytesWritten > 0);
            bool flashed = bytesToWrite <= 0;

            bytesToWrite = 0;
            bytesWritten = 0;
            writeAddress = 0;
            IsFlashingNewFirmware = false;
            return flashed;
        }

        /// <summary>
        /// Sends one flash chunk read from FirmwareImageBytes at offset writeAddress minus 0x2000;
        /// an address outside the flash range returns before bytesWritten is touched.
        /// </summary>
        public void SendCommand_WriteFlash()
        {
            Byte[] wfByte = ThermostatData.FirmwareImage.FirmwareImageBytes;

            ThermostatOutputReport ostr = new ThermostatOutputReport(this);
            Byte[] wBuffer = ostr.Buffer;

            // Usable payload is the report length minus the header size taken from
            // HeaderSizeGetDataCommand.
            int maxdata = ostr.BufferLength - ostr.HeaderSizeGetDataCommand;

            if (writeAddress >= 0x2000 && writeAddress <= 0x7FFF)
            {
                ostr.SetCommand(BootLoaderCommands.PROGRAM_DEVICE);
                ostr.SetAddress(writeAddress);
            }
            else
            {
                return;
            }

            int tosend = bytesToWrite;
            if (tosend > maxdata)
            {
                tosend = maxdata;
            }

            ostr.SetLength(tosend);

            int wfindex = writeAddress - 0x2000;
            // The payload is right-aligned in the buffer: with a 65-byte buffer and 20 bytes to
            // send, data fills indexes 45 through 64.
            int destindex = ostr.BufferLength - tosend;
            bytesWritten = 0;
            for (int i = 0; i < tosend; i++)
            {
                wBuffer[i + destindex] = wfByte[i + wfindex];
                bytesWritten++;
            }

            try
            {
                // A failed Write sets bytesWritten to 0 so WriteNewFirmware stops instead of
                // advancing.
                Write(ostr);
            }
            catch (HIDDeviceException)
            {
                bytesWritten = 0;
            }
        }

        /// <summary>
        /// Sends one chunk of ParameterBytes, using WRITE_DATA on reports shorter than 65 bytes and
        /// PROGRAM_DEVICE on longer ones.
        /// </summary>
        public void SendCommand_ProgramDevice()
        {
            Byte[] pBytes = ThermostatData.ParameterBytes;

            ThermostatOutputReport ostr = new ThermostatOutputReport(this);
            Byte[] wBuffer = ostr.Buffer;

            int maxdata = 0;

            // Because && binds tighter than ||, the address is accepted when it lies in the data
            // range or equals 0x400108 exactly; anything else returns with bytesWritten unchanged.
            if (writeAddress >= ThermostatData.StartAddressData && writeAddress <= ThermostatData.LastAddressData || writeAddress == 0x400108)
            {
                if (ostr.BufferLength < 65)
                {
                    ostr.SetCommand(BootLoaderCommands.WRITE_DATA);
                }
                else
                {
                    ostr.SetCommand(BootLoaderCommands.PROGRAM_DEVICE);
                }

                maxdata = ostr.BufferLength - ostr.HeaderSizeGetDataCommand;
            }
            else
            {
                return;
            }

            ostr.SetAddress(writeAddress);

            int tosend = bytesToWrite;
            if (tosend > maxdata)
            {
                tosend = maxdata;
            }

            ostr.SetLength(tosend);

            // Offset into ParameterBytes matching the device address, so address StartAddressData
            // + 10 copies from index 10.
            int pbindex = writeAddress - ThermostatData.StartAddressData;
            // Right-aligned like the flash chunk, the same layout the GET_DATA reply handler reads
            // back with rBytes.Length minus the length.
            int destindex = ostr.BufferLength - tosend;

            // The 0x400108 write carries one byte from ParaByteCLOCK_DEACT_SET and leaves
            // bytesWritten as it was unless the write fails, so callers must not loop on it.
            if (writeAddress != 0x400108)
            {
                bytesWritten = 0;
                for (int i = 0; i < tosend; i++)
                {
                    wBuffer[i + destindex] = pBytes[i + pbindex];
                    bytesWritten++;
                }
            }
            else
            {
                wBuffer[destindex] = ThermostatData.ParaByteCLOCK_DEACT_SET;
            }

            try
            {
                Write(ostr);
            }
            catch (HIDDeviceException)
            {
                bytesWritten = 0;
            }
        }

        /// <summary>
        /// Short reports cannot hold the full ID reply, so they start the GET_BLID0 chain that
        /// ProcessInputReport continues; long reports get everything in one GET_BLID reply.
        /// </summary>
        public void SendCommand_GetBootLoader_ID()
        {
            if (IsFlashingNewFirmware) return;
            ThermostatOutputReport ostr = new ThermostatOutputReport(this);

            if (ostr.BufferLength < 65)
            {
                ostr.SetCommand(BootLoaderCommands.GET_BLID0);
            }
            else
            {
                ostr.SetCommand(BootLoaderCommands.GET_BLID);
            }
            try
            {
                Write(ostr);

            }
            catch (HIDDeviceException)
            {
            }
        }

        /// <summary>
        /// Sends a bare command with no address or payload; a failed send is dropped silently.
        /// </summary>
        public void SendCommand(BootLoaderCommands cmd)
        {

            if (IsFlashingNewFirmware) return;
            ThermostatOutputReport ostr = new ThermostatOutputReport(this);
            ostr.SetCommand(cmd);

            try
            {
                Write(ostr);

            }
            catch (HIDDeviceException)
            {
            }
        }

        public void SendCommand_UnlockConfig(bool unlock)
        {
            if (IsFlashingNewFirmware) return;
            ThermostatOutputReport ostr = new ThermostatOutputReport(this);
            ostr.SetCommand(BootLoaderCommands.UNLOCK_CONFIG);
            // Byte 2 carries the flag inverted: 0x00 requests unlock and 0x01 requests lock.
            if (unlock)
            {
                ostr.Buffer[2] = 0x00;
            }
            else
            {
                ostr.Buffer[2] = 0x01;
            }

            try
            {
                Write(ostr);

            }
            catch (HIDDeviceException)
            {
            }
        }

        /// <summary>
        /// Requests one log record from address FirstEmptyByte of the I2C device at 0xA0; the
        /// GET_EEPROM reply calls this again, so records keep coming until LogImage.LoggingLoaded
        /// returns true.
        /// </summary>
        public void SendCommand_GetEeprom()
        {
            if (IsFlashingNewFirmware) return;

            if (LogImage.LoggingLoaded()) return;

            ThermostatOutputReport ostr = new ThermostatOutputReport(this);
            ostr.SetCommand(BootLoaderCommands.GET_EEPROM);
            ostr.SetAddress(LogImage.FirstEmptyByte);

            int contentlen = LogImage.RecordSize;

            int maxdata = ostr.BufferLength - ostr.HeaderSizeGetDataCommand;
            if (contentlen > maxdata)
            {
                contentlen = maxdata;
            }

            ostr.SetI2CAddress(0xA0);

            try
            {
                Write(ostr);
            }
            catch (HIDDeviceException)
            {
            }
        }

       
        /// <summary>
        /// Requests the next read chunk of at most maxdata bytes from readAddress; the reply's
        /// address and length drive where ProcessInputReport stores it.
        /// </summary>
        private void SendCommand_GetData()
        {
            if (IsFlashingNewFirmware) return;
            if (readAddress == 0 || bytesToRead == 0) return;

            ThermostatOutputReport ostr = new ThermostatOutputReport(this);
            ostr.SetCommand(BootLoaderCommands.GET_DATA);
            ostr.SetAddress(readAddress);

            int maxdata = ostr.BufferLength - ostr.HeaderSizeGetDataCommand;
            int tosend = bytesToRead;
            if (tosend > maxdata)
            {
                tosend = maxdata;
            }
            ostr.SetLength(tosend);

            try
            {
                Write(ostr);
            }
            catch (HIDDeviceException)
            {
                ;
            }
        }



        //Find the Thermostat Device only with matching VID/PID and correct type
        public static ThermostatDevice GetInstance()
        {
            return (ThermostatDevice)FindDevice(
                VID, PID, typeof(ThermostatDevice));
        }



        protected override void HandleDataReceived(InputReport oInRep)
        {
            // The cast holds because CreateInputReport always builds ThermostatInputReport.
            ThermostatInputReport oThermIn = (ThermostatInputReport)oInRep;

            // Processing runs before the event so subscribers see ThermostatData already updated
            // by this report.
            ProcessInputReport(oThermIn);

            if (OnDataReceived != null)
                OnDataReceived(this, new ThermDataReceivedEventArgs(oThermIn));
        }

        protected override void HandleDataWritten(OutputReport oOutRep)
        {
            if (OnDataWritten != null)
                OnDataWritten(this, new ThermDataWrittenEventArgs(oOutRep));
        }



        /// <summary>
        /// Pads a single hex digit to two, so "A" becomes "0A"; longer strings pass unchanged.
        /// </summary>
        private string padHex(string sh)
        {
            if 
                (sh.Length == 1)
            {
                return "0" + sh;
            }
            return sh;
        }

        /// <summary>
        /// Formats the low 16 bits as four hex digits, high byte first: 0x1A2B yields bytes 2B and
        /// 1A from BitConverter and returns "1A2B"; higher bytes are dropped.
        /// </summary>
        private string intToHexString(int i)
        {
            byte[] hBytes = BitConverter.GetBytes(i);
            return string.Format("{0}{1}", padHex(hBytes[1].ToString("X")), padHex(hBytes[0].ToString("X")));
        }

        /// <summary>
        /// Dispatches each reply by its command code and, for the multi-step exchanges, sends the
        /// next request from here.
        /// </summary>
        private void ProcessInputReport(ThermostatInputReport oThermIn)
        {
            Parameters p = null;

            // Copy the buffer from the device (unmanaged) to a local C# byte array (managed).
            byte[] rBytes = oThermIn.Buffer;

            string msgStr;
            string ret = "\r\n";
            BootLoaderCommands cmd = oThermIn.GetCommand();
            switch (cmd)
            {
                case BootLoaderCommands.GET_EEPROM:
                    // Takes the four bytes at indexes 5 to 8 as the record, stores it at the reply
                    // address, then asks for the next record.
                    Byte[] msgBytes = new Byte[LogImage.RecordSize];
                    msgBytes[0] = rBytes[5];
                    msgBytes[1] = rBytes[6];
                    msgBytes[2] = rBytes[7];
                    msgBytes[3] = rBytes[8];
                    LogImage.AddMsgToBuffer(oThermIn.GetAddress(), msgBytes);
                    SendCommand_GetEeprom();
                    break;
                case BootLoaderCommands.GET_DATA:

                    int headersz = oThermIn.HeaderSizeGetDataCommand;

                    // Placement comes from the address the device echoes, made relative to
                    // StartAddressData, not from readAddress.
                    int addr = oThermIn.GetAddress() - ThermostatData.StartAddressData;
                    int csz = oThermIn.GetLength();
                    int dataIndex = rBytes.Length - csz;

                    // The single 0x108 byte goes to ParaByteCLOCK_DEACT_SET; every other chunk
                    // goes into the parameter bytes and advances the read position.
                    if (readAddress != 0x108)
                    {
                        for (int i = 0; i < csz; i++)
                        {
                            ThermostatData.PutParameterByte(addr + i, rBytes[i + dataIndex]);
                        }
                        readAddress += csz;
                        bytesToRead -= csz;

                    }
                    else
                    {
                        ThermostatData.ParaByteCLOCK_DEACT_SET = rBytes[dataIndex];
                    }

                    // Reaching 0x108 ends the read and clears both counters so no further GET_DATA
                    // is sent.
                    if (readAddress == 0x108)
                    {
                        bytesToRead = 0;
                        readAddress = 0;

                        // With UpdateVer28Param set, the read is followed by a write-back and the
                        // flag is cleared so this happens once; otherwise the bytes are parsed and
                        // the ID query starts.
                        if (ThermostatData.UpdateVer28Param == true)
                        {
                            ThermostatData.UpdateVer28Param = false;
                            WriteParametersAndCalendar();
                        }
                        else
                        {
                            ThermostatData.BytesToParametersAndCalendar();
                            // SkipCalcedCRC is the inverse of Icytest; the GET_BLID0 reply uses it
                            // to decide whether to query the calculated CRC.
                            if (Icytest == true)
                            {
                                ThermostatData.SkipCalcedCRC = false;
                            }
                            else
                            {
                                ThermostatData.SkipCalcedCRC = true;
                            }
                            SendCommand_GetBootLoader_ID();

                        }
                    }
                    else
                    {
                        // Once the main block is used up, switches to the one-byte read at 0x108
                        // before sending the next request.
                        if (bytesToRead <= 0)
                        {
                            readAddress = 0x108;
                            bytesToRead = 1;
                        }
                        SendCommand_GetData();
                    }
                    break;

                case BootLoaderCommands.GET_BLID:
                    // The full ID arrives in one reply, so setup finishes here with no follow-up
                    // request.
                    ProcessInputReport_GET_BLID(rBytes);
                    // An update is required only for firmware below FIRSTWORKINGVERSION, and never
                    // in Icytest mode.
                    if (ThermostatData.FirmwareImage.FirmwareVersion < ThermostatData.FIRSTWORKINGVERSION && Icytest == false)
                    {
                        ThermostatData.MustUpdateFirmware = true;
                    }
                    else
                    {
                        ThermostatData.MustUpdateFirmware = false;
                    }
                    p = ThermostatData.Parameters;
                    // Exactly FIRSTWORKINGVERSION keeps this value in the separate byte read from
                    // 0x108; other versions keep it at ParameterBytes[12].
                    if (ThermostatData.FirmwareImage.FirmwareVersion == ThermostatData.FIRSTWORKINGVERSION)
                    {
                        p.WeekClockDeactHours = ThermostatData.ParaByteCLOCK_DEACT_SET;
                    }
                    else
                    {
                        p.WeekClockDeactHours = ThermostatData.ParameterBytes[12];
                    }
                    // Clearing StartingUp lets WriteRTClock run from now on.
                    ThermostatData.StartingUp = false;

                    if (Icytest == true)
                    {
                        msgStr = "Bootloader version " + ThermostatData.BootloaderVersion + ret
                            + "Hardware version   " + ThermostatData.HardwareVersion + ret + ret
                            + "Calc CRC           0x" + intToHexString(ThermostatData.FirmwareImage.CalculatedCRC) + ret + ret
                            + "Firmware version   " + ThermostatData.FirmwareImage.FirmwareVersionScreen + ret
                            + "Language           " + ThermostatData.FirmwareImage.LanguageVersion + ret
                            + "Stored CRC         0x" + intToHexString(ThermostatData.FirmwareImage.StoredCRC) + ret;
                        if (ThermostatData.FirmwareImage.CalculatedCRC != ThermostatData.FirmwareImage.StoredCRC)
                        {
                            // A CRC mismatch is put at the top of the report so it is seen first.
                            msgStr = "CRC's DO NOT MATCH" + ret + ret + msgStr;
                        }
                        // Dump transfer parameters to a file after reading from the thermostat.
                        ThermostatData.DumpParametersToFile(msgStr, "ParamReadFromTT.txt");
                        MessageBox.Show(msgStr);
                    }
                    break;

                case BootLoaderCommands.GET_BLID0:
                    ProcessInputReport_GET_BLID0(rBytes);

                    // Skips the calculated-CRC step when SkipCalcedCRC is set, going straight to
                    // GET_BLID2.
                    if (ThermostatData.SkipCalcedCRC == true)
                    {
                        SendCommand(BootLoaderCommands.GET_BLID2);
                    }
                    else
                    {
                        SendCommand(BootLoaderCommands.GET_BLID1);
                    }
                    break;

                case BootLoaderCommands.GET_BLID1:
                    ProcessInputReport_GET_BLID1(rBytes);

                    SendCommand(BootLoaderCommands.GET_BLID2);
                    break;

                // Last link of the short-report chain; finishes setup the same way GET_BLID does.
                case BootLoaderCommands.GET_BLID2:
                    ProcessInputReport_GET_BLID2(rBytes);
                    if (ThermostatData.FirmwareImage.FirmwareVersion < ThermostatData.FIRSTWORKINGVERSION && Icytest == false)
                    {
                        ThermostatData.MustUpdateFirmware = true;
                    }
                    else
                    {
                        ThermostatData.MustUpdateFirmware = false;
                    }

                    p = ThermostatData.Parameters;

                    if (ThermostatData.FirmwareImage.FirmwareVersion == ThermostatData.FIRSTWORKINGVERSION)
                    {
                        p.WeekClockDeactHours = ThermostatData.ParaByteCLOCK_DEACT_SET;

                    }
                    else
                    {
                        p.WeekClockDeactHours = ThermostatData.ParameterBytes[12];
                    }
                    ThermostatData.StartingUp = false;

                    if (Icytest == true)
                    {
                        msgStr = "Bootloader version " + ThermostatData.BootloaderVersion + ret + "Hardware version   " + ThermostatData.HardwareVersion + ret + ret + "Calc CRC           0x" + intToHexString(ThermostatData.FirmwareImage.CalculatedCRC) + ret + ret + "Firmware version   " + ThermostatData.FirmwareImage.FirmwareVersionScreen + ret + "Language           " + ThermostatData.FirmwareImage.LanguageVersion + ret + "Stored CRC         0x" + intToHexString(ThermostatData.FirmwareImage.StoredCRC) + ret;
                        if (ThermostatData.FirmwareImage.CalculatedCRC != ThermostatData.FirmwareImage.StoredCRC)
                        {
                            msgStr = "CRC's DO NOT MATCH" + ret + ret + msgStr;
                        }
                        // Dump transfer parameters to a file after reading from the thermostat.
                        ThermostatData.DumpParametersToFile(msgStr, "ParamReadFromTT.txt");
                        MessageBox.Show(msgStr);
                    }
                    // Starts another parameter read, whose completion writes the data back because
                    // UpdateVer28Param is still set.
                    if (ThermostatData.UpdateVer28Param == true)
                    {
                        ReadParametersAndCalendar();
                    }
                    break;

                // These replies only store more firmware info bytes and request nothing further.
                case BootLoaderCommands.GET_BLID3:
                    ProcessInputReport_GET_BLID3(rBytes);
                    break;

                case BootLoaderCommands.GET_BLID4:
                    ProcessInputReport_GET_BLID4(rBytes);
                    break;
            }
        }



        /// <summary>
        /// Reads bootloader and hardware versions as BCD minor/major pairs at 2-3 and 4-5, the CRC
        /// low byte first at 8-9, and bytes 10 to 23 as firmware info 0 to 13; bytes 2=0x05 and
        /// 3=0x01 give version 105.
        /// </summary>
        private static int ProcessInputReport_GET_BLID(byte[] tirRawBytes)
        {
            int ret = 24;

            int min_byte, maj_byte;

            min_byte = BcdToInt(tirRawBytes[2]);
            maj_byte = BcdToInt(tirRawBytes[3]);
            ThermostatData.BootloaderVersion = maj_byte * 100 + min_byte;

            min_byte = BcdToInt(tirRawBytes[4]);
            maj_byte = BcdToInt(tirRawBytes[5]);
            ThermostatData.HardwareVersion = maj_byte * 100 + min_byte;

            min_byte = tirRawBytes[8];
            maj_byte = tirRawBytes[9];
            ThermostatData.FirmwareImage.CalculatedCRC = maj_byte * 256 + min_byte;

            int offset = 10;
            for (int i = 0; i < ret - offset; i++)
            {
                ThermostatData.PutFirmwareByte(i, tirRawBytes[i + offset]);
            }

            return ret;
        }

        /// <summary>
        /// Decodes one packed BCD byte: 0x42 gives 4 * 10 + 2 = 42.
        /// </summary>
        private static int BcdToInt(byte bcdVal)
        {
            return ((bcdVal & 0xF0) >> 4) * 10 + (bcdVal & 0x0F);
        }

        /// <summary>
        /// Same version decoding as GET_BLID, for short reports that carry only the versions.
        /// </summary>
        private static int ProcessInputReport_GET_BLID0(byte[] tirRawBytes)
        {
            int ret = 6;

            int min_byte, maj_byte;

            min_byte = BcdToInt(tirRawBytes[2]);
            maj_byte = BcdToInt(tirRawBytes[3]);
            ThermostatData.BootloaderVersion = maj_byte * 100 + min_byte;

            min_byte = BcdToInt(tirRawBytes[4]);
            maj_byte = BcdToInt(tirRawBytes[5]);
            ThermostatData.HardwareVersion = maj_byte * 100 + min_byte;

            return ret;
        }

        /// <summary>
        /// CRC is little-endian: bytes 0x34 then 0x12 give 0x1234.
        /// </summary>
        private static int ProcessInputReport_GET_BLID1(byte[] tirRawBytes)
        {
            int ret = 2;

            int min_byte = tirRawBytes[2];
            int maj_byte = tirRawBytes[3];
            int crc = maj_byte * 256 + min_byte;
            ThermostatData.FirmwareImage.CalculatedCRC = crc;

            return ret;
        }

        /// <summary>
        /// Copies the six bytes at indexes 2 to 7 into firmware info bytes 0 to 5.
        /// </summary>
        private static int ProcessInputReport_GET_BLID2(byte[] tirRawBytes)
        {
            int ret = 6;
            int offset = 2;

            for (int i = 0; i < ret; i++)
            {
                ThermostatData.PutFirmwareByte(i, tirRawBytes[i + offset]);
            }
            return ret;
        }

        /// <summary>
        /// The loop runs ret minus offset, four times, copying bytes 2 to 5 into firmware info
        /// bytes 6 to 9.
        /// </summary>
        private static int ProcessInputReport_GET_BLID3(byte[] tirRawBytes)
        {
            int ret = 6;
            int offset = 2;

            for (int i = 0; i < (ret - offset); i++)
            {
                ThermostatData.PutFirmwareByte(i + 6, tirRawBytes[i + offset]);
            }
            return ret;
        }

        /// <summary>
        /// Copies two bytes, indexes 2 and 3, into firmware info bytes 12 and 13.
        /// </summary>
        private static int ProcessInputReport_GET_BLID4(byte[] tirRawBytes)
        {
            int ret = 4;
            int offset = 2;

            for (int i = 0; i < (ret - offset); i++)
            {
                ThermostatData.PutFirmwareByte(i + 12, tirRawBytes[i + offset]);
            }

            return ret;
        }
        



        /// <summary>
        /// Holds no resources of its own and passes disposal to the base device.
        /// </summary>
        protected override void Dispose(bool bDisposing)
        {
            base.Dispose(bDisposing);
        }
    }
}
