// Stand-in for the USB thermostat (stubs/): a small program that answers the bootloader commands
// of ThermIO's BootLoaderCommands from its own memory, over TCP on 127.0.0.1, where the stand-in
// for the Windows HID API (stubs/winapi) reaches it. Stopping it is unplugging the thermostat.
//
//   mono Thermostat.exe [--port N] [--report-length N] [--firmware V] [--eeprom FILE]
//
// Memory: the 86-byte parameter block at 0x4001AA, the byte at 0x400108 (read back at 0x108),
// the application flash 0x2000..0x7FFF (byte 0 the firmware version, byte 1 the language, bytes
// 2..3 the stored CRC), the bootloader and hardware versions in BCD and an I2C EEPROM. Reports:
// byte 1 the command, bytes 2..4 the address (low byte first), byte 5 the length, the data
// right-aligned at the end; a GET_EEPROM reply carries its record in bytes 5..8.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace StandIns
{
    public class Thermostat
    {
        const int VID = 0x1EEF;
        const int PID = 0x3825;
        const int ParamStart = 0x4001AA;
        const int ParamEnd = 0x4001FF;
        const int ClockDeactAddress = 0x400108;
        const int FlashStart = 0x2000;
        const int FlashSize = 0x6000;
        const int EepromSize = 0x2000;
        const int HeaderSize = 6;

        readonly byte[] parameters = new byte[ParamEnd - ParamStart + 1];
        byte clockDeact = 0;
        readonly byte[] flash = new byte[FlashSize];
        readonly byte[] eeprom = new byte[EepromSize];
        // Version 1.05 of the bootloader and 1.01 of the hardware, minor byte first.
        readonly byte[] bootloaderBcd = { 0x05, 0x01 };
        readonly byte[] hardwareBcd = { 0x01, 0x01 };
        bool locked = true;
        readonly int reportLength;

        public Thermostat(int reportLength, int firmwareVersion, string eepromFile)
        {
            this.reportLength = reportLength;

            flash[0] = (byte)firmwareVersion;
            flash[1] = 31;
            for (int i = 4; i < FlashSize; i++)
                flash[i] = (byte)(i * 7 + firmwareVersion);
            int crc = FlashCrc.Compute(flash);
            flash[2] = (byte)(crc & 0xFF);
            flash[3] = (byte)(crc >> 8);

            // Light and motion sensitivity normal, radiators, comfort 20, anti-frost 7, maximum
            // 30, rest 17 degrees (stored doubled), comfort 120 minutes, rest 12 hours, no clock.
            byte[] settings = { 4, 5, 0, 0, 0x12, 0x1E, 0, 40, 0, 14, 60, 12, 34, 12, 40, 0 };
            Array.Copy(settings, 0, parameters, 6, settings.Length);
            for (int i = 26; i < parameters.Length; i++)
                parameters[i] = 0xFF;
            int sum = 0x33;
            for (int i = 6; i < parameters.Length; i++)
                sum += parameters[i];
            parameters[0] = (byte)(sum & 0xFF);
            parameters[1] = (byte)(sum >> 8);

            for (int i = 0; i < EepromSize; i++)
                eeprom[i] = 0xFF;
            if (eepromFile != null)
            {
                byte[] content = File.ReadAllBytes(eepromFile);
                Array.Copy(content, eeprom, Math.Min(content.Length, EepromSize));
            }
        }

        public static int Main(string[] args)
        {
            int port = 38250, reportLength = 65, firmware = 1;
            string eepromFile = null;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--port": port = int.Parse(args[i + 1]); break;
                    case "--report-length": reportLength = int.Parse(args[i + 1]); break;
                    case "--firmware": firmware = int.Parse(args[i + 1]); break;
                    case "--eeprom": eepromFile = args[i + 1]; break;
                    default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
                }
            }
            if (reportLength < 9 || reportLength > 65)
            {
                Console.Error.WriteLine("--report-length must lie between 9 and 65");
                return 2;
            }

            Thermostat thermostat = new Thermostat(reportLength, firmware, eepromFile);
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            // A restart, which is plugging in again, must not wait for the old connections.
            listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            listener.Start();
            Console.WriteLine("thermostat stand-in on 127.0.0.1:" + port + ", reports of " + reportLength
                + " bytes, firmware version " + firmware);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                Thread serve = new Thread(() => thermostat.Serve(client));
                serve.IsBackground = true;
                serve.Start();
            }
        }

        /// <summary>
        /// One connection from the HID API stand-in: the greeting (VID, PID, report length), then
        /// one reply for each command that has one, until the connection closes.
        /// </summary>
        void Serve(TcpClient client)
        {
            using (client)
            {
                NetworkStream stream = client.GetStream();
                try
                {
                    stream.Write(new byte[] { VID & 0xFF, VID >> 8, PID & 0xFF, PID >> 8, (byte)reportLength, 0 }, 0, 6);
                    byte[] report = new byte[reportLength];
                    while (ReadReport(stream, report))
                    {
                        byte[] reply;
                        lock (this)
                        {
                            reply = Handle(report);
                        }
                        if (reply != null)
                            stream.Write(reply, 0, reply.Length);
                    }
                }
                catch (IOException)
                {
                }
            }
        }

        static bool ReadReport(Stream stream, byte[] report)
        {
            int got = 0;
            while (got < report.Length)
            {
                int n = stream.Read(report, got, report.Length - got);
                if (n <= 0)
                    return false;
                got += n;
            }
            return true;
        }

        /// <summary>
        /// Carries out one command and returns its reply, or null for a command without one.
        /// </summary>
        public byte[] Handle(byte[] report)
        {
            int command = report[1];
            int address = report[2] | (report[3] << 8) | (report[4] << 16);
            int length = report[5];
            byte[] reply = new byte[reportLength];
            reply[1] = (byte)command;

            switch (command)
            {
                case 0x03: // UNLOCK_CONFIG: byte 2 is 0 to unlock, 1 to lock
                    locked = report[2] != 0;
                    Log("UNLOCK_CONFIG", locked ? "locked" : "unlocked");
                    return null;

                case 0x05: // PROGRAM_DEVICE, also WRITE_FLASH
                case 0x06: // WRITE_DATA
                    Log(command == 0x05 ? "PROGRAM_DEVICE" : "WRITE_DATA", Store(address, report, reportLength - length, length));
                    return null;

                case 0x07: // GET_DATA
                    for (int i = 0; i < length; i++)
                        reply[reportLength - length + i] = Fetch(address + i);
                    Array.Copy(report, 2, reply, 2, 4);
                    Log("GET_DATA", string.Format("0x{0:X6} {1} bytes", address, length));
                    return reply;

                case 0x09: // GET_BLID: versions, calculated CRC and firmware bytes 0..13
                    PutVersions(reply);
                    PutCrc(reply, 8);
                    PutFlash(reply, 10, 0, 14);
                    Log("GET_BLID", Identity());
                    return reply;

                case 0x10: // GET_BLID0
                    PutVersions(reply);
                    Log("GET_BLID0", Identity());
                    return reply;

                case 0x11: // GET_BLID1
                    PutCrc(reply, 2);
                    Log("GET_BLID1", Identity());
                    return reply;

                case 0x12: // GET_BLID2
                    PutFlash(reply, 2, 0, 6);
                    Log("GET_BLID2", Identity());
                    return reply;

                case 0x13: // GET_BLID3
                    PutFlash(reply, 2, 6, 4);
                    Log("GET_BLID3", Identity());
                    return reply;

                case 0x14: // GET_BLID4
                    PutFlash(reply, 2, 12, 2);
                    Log("GET_BLID4", Identity());
                    return reply;

                case 0x20: // WRITE_EEPROM: the record in bytes 5..8
                    if (address + 4 <= EepromSize)
                        Array.Copy(report, 5, eeprom, address, 4);
                    Log("WRITE_EEPROM", string.Format("0x{0:X4}", address));
                    return null;

                case 0x21: // GET_EEPROM: I2C address 0xA0 in byte 5, the record back in bytes 5..8
                    Array.Copy(report, 2, reply, 2, 3);
                    for (int i = 0; i < 4; i++)
                        reply[5 + i] = report[5] == 0xA0 && address + i < EepromSize ? eeprom[address + i] : (byte)0xFF;
                    Log("GET_EEPROM", string.Format("0x{0:X4}: {1}", address, BitConverter.ToString(reply, 5, 4)));
                    return reply;

                default:
                    Log(string.Format("0x{0:X2}", command), "not supported");
                    return null;
            }
        }

        string Store(int address, byte[] report, int from, int length)
        {
            if (address >= FlashStart && address + length <= FlashStart + FlashSize)
            {
                if (locked)
                    return string.Format("0x{0:X6} {1} bytes refused: flash locked", address, length);
                Array.Copy(report, from, flash, address - FlashStart, length);
                return string.Format("0x{0:X6} {1} bytes into flash", address, length);
            }
            for (int i = 0; i < length; i++)
            {
                int a = address + i;
                if (a >= ParamStart && a <= ParamEnd)
                    parameters[a - ParamStart] = report[from + i];
                else if (a == ClockDeactAddress)
                    clockDeact = report[from + i];
            }
            return string.Format("0x{0:X6}: {1}", address, BitConverter.ToString(report, from, length));
        }

        byte Fetch(int address)
        {
            if (address >= ParamStart && address <= ParamEnd)
                return parameters[address - ParamStart];
            if (address == ClockDeactAddress || address == (ClockDeactAddress & 0xFFFF))
                return clockDeact;
            if (address >= FlashStart && address < FlashStart + FlashSize)
                return flash[address - FlashStart];
            return 0xFF;
        }

        void PutVersions(byte[] reply)
        {
            reply[2] = bootloaderBcd[0];
            reply[3] = bootloaderBcd[1];
            reply[4] = hardwareBcd[0];
            reply[5] = hardwareBcd[1];
        }

        void PutCrc(byte[] reply, int index)
        {
            int crc = FlashCrc.Compute(flash);
            reply[index] = (byte)(crc & 0xFF);
            reply[index + 1] = (byte)(crc >> 8);
        }

        void PutFlash(byte[] reply, int index, int from, int count)
        {
            for (int i = 0; i < count && index + i < reply.Length; i++)
                reply[index + i] = flash[from + i];
        }

        string Identity()
        {
            return string.Format("firmware version {0}, language {1}, stored CRC 0x{2:X4}, calculated CRC 0x{3:X4}",
                flash[0], flash[1], flash[2] | (flash[3] << 8), FlashCrc.Compute(flash));
        }

        static void Log(string command, string text)
        {
            Console.WriteLine(command + " " + text);
        }
    }
}
