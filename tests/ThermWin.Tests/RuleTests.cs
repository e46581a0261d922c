/*
 * These tests check the program's rules one at a time, mostly on the static ThermostatData,
 * Parameters, FirmwareImage and LogImage without a screen. One test opens the basic settings
 * screen to check how the temperature fields limit each other. FirmwareUpdate is tested through
 * Serve, which points the HomeUrl setting at a listener that answers a single request with a
 * prepared reply and hands back the path asked for. ThermostatData is shared static state, so the
 * data tests begin with ThermostatData.Init or by assigning the fields they rely on.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace ThermWin.Tests
{
    /// <summary>
    /// The rules that the jobs rest on.
    /// </summary>
    public class RuleTests
    {
        /// <summary>
        /// The checksum sits in bytes 0 and 1, low byte first, so 0x1234 would be stored as 0x34,
        /// 0x12.
        /// </summary>
        [Fact]
        public void ParametersGoToBytesAndBackWithTheirChecksum()
        {
            ThermostatData.Init();
            Parameters p = ThermostatData.Parameters;
            p.ComfortTemp = 21.5M;
            p.RestTemp = 16.0M;
            p.AntiFrostTemp = 6.5M;
            p.MaxTemp = 28.0M;
            p.ComfortTime = 9;
            p.SwitchOnPIR = true;
            // Past the first working firmware version the deactivation hours are byte 12, which
            // the checksum covers.
            ThermostatData.FirmwareImage = new FirmwareImage();
            p.WeekClockDeactHours = 72;
            ThermostatData.ParametersToBytes();
            byte[] bytes = ThermostatData.ParameterBytes;
            Assert.Equal(72, bytes[12]);
            Assert.Equal(ThermostatData.CalculateChecksum(), bytes[0] + bytes[1] * 256);
            // CalendarToBytes sets byte 20 and brings the checksum up to date again, as the
            // repeated assert shows.
            ThermostatData.CalendarToBytes();
            Assert.Equal(43, bytes[20]);
            Assert.Equal(ThermostatData.CalculateChecksum(), bytes[0] + bytes[1] * 256);

            // A fresh Parameters object makes the values below come from the bytes rather than
            // from the old object.
            ThermostatData.Parameters = new Parameters();
            ThermostatData.BytesToParametersAndCalendar();
            Assert.Equal(21.5M, ThermostatData.Parameters.ComfortTemp);
            Assert.Equal(6.5M, ThermostatData.Parameters.AntiFrostTemp);
            Assert.Equal(9, ThermostatData.Parameters.ComfortTime);
            Assert.True(ThermostatData.Parameters.SwitchOnPIR);

            // A wrong checksum keeps the values the program holds.
            ThermostatData.PutParameterByte(20, 50);
            ThermostatData.BytesToParametersAndCalendar();
            Assert.Equal(21.5M, ThermostatData.Parameters.ComfortTemp);
        }

        /// <summary>
        /// Week entries and the day clock's single start time are written from offset 26 of the
        /// parameter bytes, and reading them back restores the list and the clock kind.
        /// </summary>
        [Fact]
        public void WeekAndDayCalendarsHaveTheirOwnEncodings()
        {
            ThermostatData.Init();
            ThermostatData.CalenderList.Add(new CalendarEntry(TimeSlotType.Comfort, 450));
            ThermostatData.CalenderList.Add(new CalendarEntry(TimeSlotType.Rest, 3 * 1440 + 1320));
            ThermostatData.CalenderList.Add(new CalendarEntry(TimeSlotType.AntiFrost, 6 * 1440));
            ThermostatData.CalendarToBytes();
            byte[] bytes = ThermostatData.ParameterBytes;
            // The three week entries and the byte after them take the seven bytes from offset 26.
            Assert.Equal(new byte[] { 0x81, 0xC2, 0x56, 0x08, 0x21, 0xC0, 0xFF }, new ArraySegment<byte>(bytes, 26, 7));
            ThermostatData.BytesToParametersAndCalendar();
            Assert.Equal(3, ThermostatData.CalenderList.Count);
            Assert.Equal(TimeSlotType.AntiFrost, ThermostatData.CalenderList[2].PeriodType);
            Assert.Equal(6 * 1440, ThermostatData.CalenderList[2].Minutes);

            // The day clock keeps one start time as hours and minutes; switching clears the list.
            ThermostatData.UsingDayClock = true;
            Assert.Empty(ThermostatData.CalenderList);
            ThermostatData.CalenderList.Add(new CalendarEntry(TimeSlotType.Comfort, 450));
            ThermostatData.CalendarToBytes();
            Assert.Equal(new byte[] { 0xC7, 0x1E, 0xFF }, new ArraySegment<byte>(bytes, 26, 3));
            // Set to false before the read, so the true that follows can only come from the bytes.
            ThermostatData.UsingDayClock = false;
            ThermostatData.BytesToParametersAndCalendar();
            Assert.True(ThermostatData.UsingDayClock);
            Assert.Equal(450, ThermostatData.CalenderList[0].Minutes);
        }

        [Fact]
        public void CalendarEntriesRoundToTenMinutes()
        {
            // Minutes round to the nearest ten with halves up: 454 gives 450, 455 gives 460, and
            // 1445 gives 1450, which is past 1440 and so falls on day 1.
            Assert.Equal(450, new CalendarEntry(TimeSlotType.Rest, 454).Minutes);
            Assert.Equal(460, new CalendarEntry(TimeSlotType.Rest, 455).Minutes);
            Assert.Equal(1, new CalendarEntry(TimeSlotType.Rest, 1445).Day);
        }

        [Fact]
        public void WeekClockDeactivationKeepsWholeDaysOnly()
        {
            // 72 hours is three whole days and is kept; 100 is not a multiple of 24 and becomes 0
            // rather than 96.
            Parameters p = new Parameters();
            p.WeekClockDeactHours = 72;
            Assert.Equal(72, p.WeekClockDeactHours);
            p.WeekClockDeactHours = 100;
            Assert.Equal(0, p.WeekClockDeactHours);
        }

        [Fact]
        public void BasicSettingsKeepTheTemperaturesInOrder()
        {
            using (MainForm form = StandIns.StartProgram())
            {
                // Validating is raised when focus leaves a field, which value changes from code do
                // not cause, so each handler is called by hand after the change.
                form.ShowScreen(Screens.BasicSettings);
                ScreenControl screen = StandIns.Screen(form);
                NumericUpDown at = (NumericUpDown)StandIns.Get(screen, "field_AT");
                NumericUpDown rt = (NumericUpDown)StandIns.Get(screen, "field_RT");
                NumericUpDown ct = (NumericUpDown)StandIns.Get(screen, "field_CT");
                NumericUpDown mt = (NumericUpDown)StandIns.Get(screen, "field_MT");
                NumericUpDown cp = (NumericUpDown)StandIns.Get(screen, "field_CP");
                Parameters p = ThermostatData.Parameters;

                // Half degrees and ten-minute comfort periods.
                ct.Value = 20.3M;
                // 20.3 is stored as 20.5, on the half degree grid.
                Assert.Equal(20.5M, p.ComfortTemp);
                cp.Value = 125;
                // The comfort period is kept in ten-minute units: 125 is stored as 12 and the
                // field then shows 120.
                Assert.Equal(12, p.ComfortTime);
                Assert.Equal(120, cp.Value);

                // AT raised above the others pushes them up.
                at.Value = 25;
                StandIns.Call(screen, "field_AT_Validating", at, new System.ComponentModel.CancelEventArgs());
                Assert.Equal(25, rt.Value);
                Assert.Equal(25, ct.Value);
                Assert.True(mt.Value >= 25);

                // MT lowered below CT and RT caps them, and never goes below AT.
                at.Value = 10;
                mt.Value = 18;
                StandIns.Call(screen, "field_MT_Validating", mt, new System.ComponentModel.CancelEventArgs());
                Assert.Equal(18, ct.Value);
                Assert.Equal(18, rt.Value);
                mt.Value = 8;
                StandIns.Call(screen, "field_MT_Validating", mt, new System.ComponentModel.CancelEventArgs());
                Assert.Equal(10, mt.Value);

                // RT stays between AT and CT, CT between AT and MT.
                mt.Value = 30;
                ct.Value = 20;
                rt.Value = 22;
                StandIns.Call(screen, "field_RT_Validating", rt, new System.ComponentModel.CancelEventArgs());
                Assert.Equal(20, rt.Value);
                ct.Value = 9;
                StandIns.Call(screen, "field_CT_Validating", ct, new System.ComponentModel.CancelEventArgs());
                Assert.Equal(10, ct.Value);
                Assert.Equal(10M, p.ComfortTemp);
                // CT lowered below RT takes RT down with it.
                Assert.Equal(10, rt.Value);
            }
        }

        /// <summary>
        /// The image is 0x6000 = 24576 bytes; byte 0 is the version, shown in decimal on screen
        /// ("26") and in hex for the server ("1A"), byte 1 the language, bytes 2 and 3 the stored
        /// CRC low byte first.
        /// </summary>
        [Fact]
        public void FirmwareImageIdentifiesItselfFromItsFirstBytes()
        {
            FirmwareImage image = new FirmwareImage();
            Assert.Equal(0x6000, image.FirmwareImageBytes.Length);
            image.FirmwareImageBytes[0] = 0x1A;
            image.FirmwareImageBytes[1] = 49;
            image.FirmwareImageBytes[2] = 0x34;
            image.FirmwareImageBytes[3] = 0x12;
            Assert.Equal(26, image.FirmwareVersion);
            Assert.Equal("26", image.FirmwareVersionScreen);
            Assert.Equal("1A", image.FirmwareVersionInternet);
            Assert.Equal(49, image.LanguageVersion);
            Assert.Equal(0x1234, image.StoredCRC);
        }

        /// <summary>
        /// A record of four 0xFF bytes ends the log and does not move FirstEmptyByte; a log running
        /// up to the end of the EEPROM counts as loaded too.
        /// </summary>
        [Fact]
        public void LogEndsAtTheFirstErasedRecordOrTheEndOfTheEeprom()
        {
            LogImage.Init();
            LogImage.AddMsgToBuffer(0, new byte[] { 1, 2, 3, 4 });
            Assert.Equal(4, LogImage.FirstEmptyByte);
            Assert.False(LogImage.LoggingLoaded());
            LogImage.AddMsgToBuffer(4, new byte[] { 0xFF, 0xFF, 0xFF, 0xFF });
            Assert.True(LogImage.LoggingLoaded());
            Assert.Equal(4, LogImage.FirstEmptyByte);

            LogImage.Init();
            // This record at the last four bytes is not fully erased, yet the log counts as loaded
            // because it reaches the end of the EEPROM.
            LogImage.AddMsgToBuffer(LogImage.EepromSize - 4, new byte[] { 0xFF, 0, 0xFF, 0xFF });
            Assert.True(LogImage.LoggingLoaded());
        }

        /// <summary>
        /// Runs the request against an update server that gives one prepared reply, and returns
        /// the path it was asked for.
        /// </summary>
        static string Serve(int status, string contentType, string body, Action request)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:38252/");
            listener.Start();
            string path = null;
            // The thread takes exactly one request and answers it with the given status, content
            // type and body.
            Thread server = new Thread(() =>
            {
                HttpListenerContext context = listener.GetContext();
                path = context.Request.Url.AbsolutePath;
                byte[] bytes = Encoding.ASCII.GetBytes(body);
                context.Response.StatusCode = status;
                context.Response.ContentType = contentType;
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            });
            server.Start();
            StandIns.ProgramSettingsFiles();
            // Pointing HomeUrl at the listener makes FirmwareUpdate send its requests here.
            Properties.Settings.Default["HomeUrl"] = "http://127.0.0.1:38252/";
            try
            {
                request();
                // Join waits until the reply has been written, so path is set when it is returned.
                server.Join();
                return path;
            }
            finally
            {
                // Closing the listener frees the prefix for the next call of Serve.
                listener.Close();
            }
        }

        /// <summary>
        /// The request path is built from hardware 101, bootloader 105 and the firmware version as
        /// two hex digits; only a 200 text/plain reply of at most two hex digits gives a version.
        /// </summary>
        [Fact]
        public void FirmwareUpdateChecksTheServersReply()
        {
            ThermostatData.FirmwareImage = new FirmwareImage();
            ThermostatData.FirmwareImage.FirmwareImageBytes[0] = 3;
            ThermostatData.FirmwareImage.FirmwareImageBytes[1] = 49;
            ThermostatData.HardwareVersion = 101;
            ThermostatData.BootloaderVersion = 105;
            int version = -1;

            // A damaged image (stored CRC differs from the calculated one) asks as version "00".
            ThermostatData.FirmwareImage.CalculatedCRC = 1;
            Assert.Equal("/de/firmware/check-for-update/ICY3825TT/101/105/00/10",
                Serve(200, "text/plain", "1A", () => version = FirmwareUpdate.CheckWebForFirmwareUpdate()));
            Assert.Equal(26, version);
            ThermostatData.FirmwareImage.CalculatedCRC = 0;
            Assert.Equal("/de/firmware/check-for-update/ICY3825TT/101/105/03/10",
                Serve(200, "text/plain", "4", () => version = FirmwareUpdate.CheckWebForFirmwareUpdate()));
            Assert.Equal(4, version);

            // A wrong content type, a reply longer than two digits and 404 give no version.
            Serve(200, "text/html", "4", () => version = FirmwareUpdate.CheckWebForFirmwareUpdate());
            Assert.Equal(0, version);
            Serve(200, "text/plain", "123", () => version = FirmwareUpdate.CheckWebForFirmwareUpdate());
            Assert.Equal(0, version);
            Serve(404, "text/plain", "4", () => version = FirmwareUpdate.CheckWebForFirmwareUpdate());
            Assert.Equal(0, version);

            string news = null;
            // The news uses the same path segments after get-news; a reply that is not text/plain,
            // or a 404, gives an empty string.
            Assert.Equal("/de/firmware/get-news/ICY3825TT/101/105/03/10",
                Serve(200, "text/html", "Neu", () => news = FirmwareUpdate.CheckWebForUpdateString()));
            Assert.Equal("", news);
            Serve(404, "text/plain", "Neu", () => news = FirmwareUpdate.CheckWebForUpdateString());
            Assert.Equal("", news);
        }
    }
}
