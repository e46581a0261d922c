using System;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ThermWin.Tests
{
    /// <summary>
    /// One test for each job of the program, through MainForm against the stand-ins.
    /// </summary>
    public class JobTests
    {
        [Fact]
        public void StartsWithoutThermostatOnTheNotConnectedScreen()
        {
            using (MainForm form = StandIns.StartProgram())
            {
                Assert.Equal(Screens.NoDevice, form.ActiveScreen);
                ScreenControl screen = StandIns.Screen(form);
                Assert.Equal("Sluit de thermostaat aan", ((LinkLabel)StandIns.Get(screen, "label_Message")).Text);
                Assert.False(((LinkLabel)StandIns.Get(screen, "labelBasicSettings")).Enabled);
                Assert.False(((LinkLabel)StandIns.Get(screen, "labelClockSettings")).Enabled);
            }
        }

        [Theory]
        [InlineData(65, "GET_DATA 0x4001AA 59 bytes", "GET_BLID ")]
        [InlineData(17, "GET_DATA 0x4001AA 11 bytes", "GET_BLID2 ")]
        public void StartsWithThermostatAndReadsIt(int reportLength, string firstRead, string lastCommand)
        {
            using (StandIn thermostat = StandIns.Thermostat("--report-length", reportLength.ToString()))
            using (MainForm form = StandIns.StartProgram())
            {
                // The wait cursor clearing is taken as the end of the start-up read, so the data
                // asserts below only run after it.
                StandIns.WaitFor(() => !StandIns.Screen(form).UseWaitCursor, "the wait cursor to clear");
                Assert.Equal(Screens.Overview, form.ActiveScreen);
                Assert.Equal(20.0M, ThermostatData.Parameters.ComfortTemp);
                Assert.Equal(101, ThermostatData.HardwareVersion);
                Assert.Equal(1, ThermostatData.FirmwareImage.FirmwareVersion);
                // These asserts check that the reads themselves took place at the device, not only
                // that values arrived in ThermostatData.
                Assert.Contains(firstRead, thermostat.Lines);
                Assert.Contains("GET_DATA 0x000108 1 bytes", thermostat.Lines);
                Assert.StartsWith(lastCommand, thermostat.Lines[thermostat.Lines.Count - 1]);
            }
        }

        [Fact]
        public void OverviewFetchesTheNewsWhenTickedAndKeepsTheChoice()
        {
            using (StandIns.UpdateServer())
            using (StandIns.Thermostat())
            using (MainForm form = StandIns.StartProgram())
            {
                // The map of the program's settings files, which SavedAutoUpdate opens to see what
                // was written.
                ExeConfigurationFileMap files = StandIns.ProgramSettingsFiles();
                ScreenControl screen = StandIns.Screen(form);
                ((CheckBox)StandIns.Get(screen, "cbAutomatischUpdate")).Checked = true;
                Label news = (Label)StandIns.Get(screen, "label_news");
                Assert.True(news.Visible);
                Assert.Equal(File.ReadAllText(Path.Combine(StandIns.Root, "stubs/UpdateServer/news/nl.txt")), news.Text);
                Assert.Equal("True", SavedAutoUpdate(files));
                ((CheckBox)StandIns.Get(screen, "cbAutomatischUpdate")).Checked = false;
                Assert.Equal("False", SavedAutoUpdate(files));
            }
        }

        /// <summary>
        /// AutoUpdate as the next start reads it: the saved user settings over the defaults.
        /// </summary>
        static string SavedAutoUpdate(ExeConfigurationFileMap files)
        {
            // PerUserRoamingAndLocal merges the local and roaming user files over the
            // application's defaults, which is the value the program would see on its next start.
            Configuration config = ConfigurationManager.OpenMappedExeConfiguration(files, ConfigurationUserLevel.PerUserRoamingAndLocal);
            ClientSettingsSection section = (ClientSettingsSection)config.GetSection("userSettings/ThermWin.Properties.Settings");
            // A user setting's value is kept as XML, so the text inside its element is read,
            // "True" or "False" for this bool.
            return section.Settings.Get("AutoUpdate").Value.ValueXml.InnerText;
        }

        [Fact]
        public void BasicSettingsAreSavedToTheThermostat()
        {
            using (StandIn thermostat = StandIns.Thermostat())
            {
                using (MainForm form = StandIns.StartProgram())
                {
                    form.ShowScreen(Screens.BasicSettings);
                    ScreenControl screen = StandIns.Screen(form);
                    ((NumericUpDown)StandIns.Get(screen, "field_CT")).Value = 21.5M;
                    ComboBox profile = (ComboBox)StandIns.Get(screen, "cbVerwarmingsprofiel");
                    profile.SelectedIndex = 3;
                    // Setting SelectedIndex from code does not raise SelectionChangeCommitted,
                    // which WinForms raises only for a user's choice, so the handler is called by
                    // hand.
                    StandIns.Call(screen, "cbVerwarmingsprofiel_SelectionChangeCommitted", profile, EventArgs.Empty);
                    ((CheckBox)StandIns.Get(screen, "cbInschakelenOpBeweging")).Checked = true;
                    form.SaveSettings();
                }
                using (MainForm form = StandIns.StartProgram())
                {
                    Parameters p = ThermostatData.Parameters;
                    Assert.Equal(21.5M, p.ComfortTemp);
                    Assert.Equal(Parameters.HEATERON_VLOERVERWARMING, p.HeaterOnMin);
                    Assert.True(p.SwitchOnPIR);
                    // While the device is attached, SaveSettings reports success, and the same
                    // call after unplugging must return false.
                    Assert.True(form.SaveSettings());

                    // A thermostat unplugged before the removal is handled fails the write.
                    thermostat.Dispose();
                    System.Threading.Thread.Sleep(500);
                    Assert.False(form.SaveSettings());
                    StandIns.WaitFor(() => form.ActiveScreen == Screens.NoDevice, "the not-connected screen");
                }
            }
        }

        /// <summary>
        /// Drags with the real pointer, as a user does, while this thread pumps the messages.
        /// Mono's X11 drag and drop now and then misses a drop that the pointer makes; the drag
        /// is then made again, as a user would.
        /// </summary>
        static void Drag(Control from, Point to, Func<bool> dropped)
        {
            // At most three attempts, and none at all once dropped() holds, so a drop that comes
            // late after an attempt does not start another drag.
            for (int attempt = 0; attempt < 3 && !dropped(); attempt++)
            {
                // The drag starts at the middle of the source control, converted to screen
                // coordinates because xdotool moves the screen pointer.
                Point start = from.PointToScreen(new Point(from.Width / 2, from.Height / 2));
                // Eight moves with 50 ms pauses, each a straight-line share of the way in integer
                // division: from (100, 100) to (180, 20) the first is (110, 90) and the eighth
                // (180, 20).
                string steps = string.Join(" ", Enumerable.Range(1, 8).Select(i => string.Format("mousemove {0} {1} sleep 0.05",
                    start.X + (to.X - start.X) * i / 8, start.Y + (to.Y - start.Y) * i / 8)));
                // Press, the eight steps, a move one pixel right of the target and then onto it,
                // each with a pause, then release.
                System.Diagnostics.Process xdotool = System.Diagnostics.Process.Start("xdotool",
                    string.Format("mousemove {0} {1} sleep 0.2 mousedown 1 sleep 0.2 {2} sleep 0.2 mousemove {3} {4} sleep 0.3 mousemove {5} {6} sleep 0.3 mouseup 1",
                        start.X, start.Y, steps, to.X + 1, to.Y, to.X, to.Y));
                // xdotool runs as its own process, so this only waits for it to exit, and the drop
                // is handled by this thread's message loop below.
                StandIns.WaitFor(() => xdotool.HasExited, "the drag");
                System.Diagnostics.Stopwatch watch = System.Diagnostics.Stopwatch.StartNew();
                // Up to two seconds of DoEvents, so that the program can process the drag messages
                // on this thread and the drop can become visible to dropped().
                while (!dropped() && watch.ElapsedMilliseconds < 2000)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(10);
                }
            }
            // Reached with dropped() still false only after three attempts, which fails the test.
            Assert.True(dropped(), "the drop");
        }

        /// <summary>
        /// Clicks by calling the calendar's OnClick: x is one pixel past the given minute, y five
        /// pixels into the row of the day; with Height 350 and 7 days, day 2 gives 350*2/7+5 = 105.
        /// </summary>
        static void ClickCalendar(ScreenControl screen, int day, int minutes)
        {
            ClockCalendarControl calendar = (ClockCalendarControl)StandIns.Get(screen, "calendarControl");
            Point at = new Point(calendar.MinutesToPixelsX(minutes) + 1, calendar.Height * day / calendar.NumberOfDays + 5);
            StandIns.Call(calendar, "OnClick", new MouseEventArgs(MouseButtons.Left, 1, at.X, at.Y, 0));
        }

        /// <summary>
        /// Markers are named by their minutes since the start of the week, so day 2 at 22:00 is
        /// 2*1440+22*60 = 4200; Single throws unless exactly one control has that name.
        /// </summary>
        static TimeSlotControl Marker(ScreenControl screen, int minutes)
        {
            return (TimeSlotControl)screen.Controls.Find(minutes.ToString(), false).Single();
        }

        /// <summary>
        /// Each point takes the type of the link clicked before it; the first, added with no link
        /// clicked, is read back as Comfort by the asserts at the end.
        /// </summary>
        [Fact]
        public void WeekClockPointsAreAddedMovedDeletedAndSaved()
        {
            using (StandIns.Thermostat())
            {
                using (MainForm form = StandIns.StartProgram())
                {
                    StandIns.Call(StandIns.Screen(form), "labelClockSettings_LinkClicked", null, null);
                    Assert.Equal(Screens.ClockWeek, form.ActiveScreen);
                    ScreenControl screen = StandIns.Screen(form);
                    ClickCalendar(screen, 0, 7 * 60);
                    StandIns.Call(StandIns.Get(screen, "labelRest"), "OnClick", EventArgs.Empty);
                    ClickCalendar(screen, 2, 22 * 60);
                    StandIns.Call(StandIns.Get(screen, "labelAntiFrost"), "OnClick", EventArgs.Empty);
                    ClickCalendar(screen, 6, 12 * 60);
                    // Three points leave 27 free, and deleting one below gives 28.
                    Assert.Equal("27", ((LinkLabel)StandIns.Get(screen, "field_remaining")).Text);

                    ClockCalendarControl calendar = (ClockCalendarControl)StandIns.Get(screen, "calendarControl");
                    TimeSlotControl moved = Marker(screen, 2 * 1440 + 22 * 60);
                    // The target is 09:00 in the row of day 4, ten pixels below its top; the
                    // marker being visible with Day 4 shows it was placed there.
                    Drag(moved, calendar.PointToScreen(new Point(calendar.MinutesToPixelsX(9 * 60), calendar.Height * 4 / 7 + 10)),
                        () => moved.Visible && moved.CalendarItem.Day == 4);
                    TimeSlotControl deleted = Marker(screen, 6 * 1440 + 12 * 60);
                    // A drop on the trash can removes the marker from the screen, seen as its
                    // Parent becoming null.
                    Drag(deleted, ((Control)StandIns.Get(screen, "trashCanControl")).PointToScreen(new Point(30, 30)), () => deleted.Parent == null);
                    Assert.Equal("28", ((LinkLabel)StandIns.Get(screen, "field_remaining")).Text);
                    form.SaveSettings();
                }
                using (MainForm form = StandIns.StartProgram())
                {
                    CalendarList points = ThermostatData.CalenderList;
                    Assert.False(ThermostatData.UsingDayClock);
                    Assert.Equal(2, points.Count);
                    Assert.Equal(TimeSlotType.Comfort, points[0].PeriodType);
                    Assert.Equal(7 * 60, points[0].Minutes);
                    Assert.Equal(TimeSlotType.Rest, points[1].PeriodType);
                    // The moved point's time comes from a pointer position in pixels, so 30
                    // minutes either way around day 4 09:00 are accepted.
                    Assert.InRange(points[1].Minutes, 4 * 1440 + 9 * 60 - 30, 4 * 1440 + 9 * 60 + 30);
                }
            }
        }

        /// <summary>
        /// Choosing the second entry of the clock kind box switches to the day clock screen, and
        /// after saving and restarting both the overview and the clock link show the day clock.
        /// </summary>
        [Fact]
        public void DayClockIsChosenSavedAndShownAsDayClock()
        {
            using (StandIns.Thermostat())
            {
                using (MainForm form = StandIns.StartProgram())
                {
                    form.ShowScreen(Screens.ClockWeek);
                    ComboBox choice = (ComboBox)StandIns.Get(StandIns.Screen(form), "combo_keuzeKlok");
                    // As in the basic settings test, the commit handler is called by hand after
                    // setting the index.
                    choice.SelectedIndex = 1;
                    StandIns.Call(StandIns.Screen(form), "combo_keuzeKlok_SelectionChangeCommitted", choice, EventArgs.Empty);
                    Assert.Equal(Screens.ClockDay, form.ActiveScreen);
                    ScreenControl screen = StandIns.Screen(form);
                    ClickCalendar(screen, 0, 6 * 60 + 30);
                    ClickCalendar(screen, 0, 18 * 60);
                    // Two clicks leave one entry, and the restart shows it is the first one,
                    // 06:30, since the day clock keeps a single start time.
                    Assert.Single(ThermostatData.CalenderList);
                    form.SaveSettings();
                }
                using (MainForm form = StandIns.StartProgram())
                {
                    Assert.True(ThermostatData.UsingDayClock);
                    Assert.Equal(6 * 60 + 30, ThermostatData.CalenderList.Single().Minutes);
                    Assert.Equal("Dag", ((Label)StandIns.Get(StandIns.Screen(form), "field_ClockType")).Text);
                    StandIns.Call(StandIns.Screen(form), "labelClockSettings_LinkClicked", null, null);
                    Assert.Equal(Screens.ClockDay, form.ActiveScreen);
                    Assert.Equal("dagklok", ((ComboBox)StandIns.Get(StandIns.Screen(form), "combo_keuzeKlok")).Text);
                }
            }
        }

        [Theory]
        [InlineData(65)]
        [InlineData(17)]
        public void FirmwareBelowVersionOneIsUpdatedFromTheServer(int reportLength)
        {
            using (StandIns.UpdateServer())
            using (StandIn thermostat = StandIns.Thermostat("--firmware", "0", "--report-length", reportLength.ToString()))
            using (MainForm form = StandIns.StartProgram())
            {
                // A required update leaves the program on the not-connected screen with the update
                // prompt and the overview link disabled.
                StandIns.WaitFor(() => form.ActiveScreen == Screens.NoDevice, "the update to be required");
                ScreenControl screen = StandIns.Screen(form);
                Assert.Equal("Verbeter uw thermostaat", ((LinkLabel)StandIns.Get(screen, "label_Message")).Text);
                Assert.False(((LinkLabel)StandIns.Get(screen, "labelOverview")).Enabled);

                StandIns.Call(screen, "labelFirmwareUpdate_LinkClicked", null, null);
                screen = StandIns.Screen(form);
                Assert.Equal(Screens.NewFirmware, form.ActiveScreen);
                Button update = (Button)StandIns.Get(screen, "button_update");
                Assert.True(update.Visible);
                update.PerformClick();
                Label message = (Label)StandIns.Get(screen, "label_message");
                // The flash runs in the background, and the message naming version 2 marks its
                // end.
                StandIns.WaitFor(() => message.Text.Contains("verbeterd naar versie 2"), "the update to end");

                Assert.Equal(2, ThermostatData.FirmwareImage.FirmwareVersion);
                Assert.False(ThermostatData.MustUpdateFirmware);
                Assert.True(((LinkLabel)StandIns.Get(screen, "labelOverview")).Enabled);
                Assert.Contains("UNLOCK_CONFIG locked", thermostat.Lines);
                Assert.Contains(thermostat.Lines, l => l.Contains("firmware version 2, language 31, stored CRC 0xFCCD, calculated CRC 0xFCCD"));
                // The parameters survive the flash: ComfortTemp still reads 20.0 as before it.
                Assert.Equal(20.0M, ThermostatData.Parameters.ComfortTemp);

                // A thermostat unplugged before the removal is handled fails the flash, and says so.
                thermostat.Dispose();
                System.Threading.Thread.Sleep(500);
                // The handler is called directly; the failure message is already set when it
                // returns, as the next assert checks, and the button stays visible for another
                // try.
                StandIns.Call(screen, "button_update_Click", update, EventArgs.Empty);
                Assert.Equal("Het verbeteren van de thermostaat is mislukt.", message.Text);
                Assert.True(update.Visible);
                StandIns.WaitFor(() => form.ActiveScreen == Screens.NoDevice, "the not-connected screen");
            }
        }

        [Fact]
        public void ClockIsWrittenEveryTenSeconds()
        {
            using (StandIn thermostat = StandIns.Thermostat())
            using (MainForm form = StandIns.StartProgram())
            {
                Timer timer = (Timer)StandIns.Get(form, "timerUpdateClock");
                Assert.True(timer.Enabled);
                Assert.Equal(10000, timer.Interval);
                StandIns.Call(form, "timerUpdateClock_Tick", timer, EventArgs.Empty);
                DateTime now = DateTime.Now;
                // Minutes since Monday 00:00: DayOfWeek has Sunday as 0, so +6 mod 7 makes Monday
                // 0 and Sunday 6; Wednesday 14:05 gives 2*1440+840+5 = 3725 = 0x0E8D, expected as
                // "0E-8D", high byte first.
                int minutes = ((int)now.DayOfWeek + 6) % 7 * 1440 + now.Hour * 60 + now.Minute;
                StandIns.WaitFor(() => thermostat.Lines.Contains(string.Format("PROGRAM_DEVICE 0x4001AC: {0:X2}-{1:X2}", minutes >> 8, minutes & 0xFF)), "the clock write");
            }
        }

        [Fact]
        public void ClosingTheWindowWritesTheSettings()
        {
            using (StandIn thermostat = StandIns.Thermostat())
            {
                // Not in a using, because the form is closed as a user closes the window; RestTemp
                // is changed only in ThermostatData, so the write shows that closing writes what
                // the data holds.
                MainForm form = StandIns.StartProgram();
                ThermostatData.Parameters.RestTemp = 16.5M;
                form.Close();
                StandIns.WaitFor(() => thermostat.Lines.Any(l => l.StartsWith("PROGRAM_DEVICE 0x4001AA:") && l.Contains("-21-0C-28-")), "the settings write");
            }
        }

        [Fact]
        public void UnpluggingAndPluggingInSwitchTheScreen()
        {
            // Not in a using, because disposing it halfway acts as unplugging the thermostat.
            StandIn thermostat = StandIns.Thermostat();
            using (MainForm form = StandIns.StartProgram())
            {
                thermostat.Dispose();
                StandIns.WaitFor(() => form.ActiveScreen == Screens.NoDevice, "the not-connected screen");
                Assert.Null(form.ThermDevice);

                using (StandIns.Thermostat())
                {
                    // StartingUp turning false marks the read of the newly plugged device as
                    // finished.
                    StandIns.WaitFor(() => form.ThermDevice != null && !ThermostatData.StartingUp, "the thermostat to be read");
                    Assert.Equal(Screens.Overview, form.ActiveScreen);
                }
            }
        }

        [Fact]
        public void ServiceModeShowsIdentityAndDumpsTheEeprom()
        {
            // Twelve known bytes as EEPROM content, expected back at the end as three records of
            // four bytes at addresses 0, 4 and 8.
            string eeprom = Path.GetTempFileName();
            File.WriteAllBytes(eeprom, new byte[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12 });
            // Old dump files are removed so that the waits below see only files written in this
            // run; File.Delete does nothing for a file that is not there.
            File.Delete("ParamReadFromTT.txt");
            File.Delete("eepromdump.txt");
            using (StandIns.Thermostat("--eeprom", eeprom))
            using (MainForm form = StandIns.StartProgram(true))
            {
                Assert.EndsWith(" Nordvale", form.Text);
                StandIns.WaitFor(() => File.Exists("ParamReadFromTT.txt"), "the parameter dump");
                Form dialog = null;
                // The identity dialog is taken as any open form other than the main one, handed
                // out of the lambda by the assignment.
                StandIns.WaitFor(() => (dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form)) != null, "the identity dialog");
                // Invoke runs Close on the thread that created the dialog.
                dialog.Invoke(new MethodInvoker(dialog.Close));
                string identity = File.ReadAllText("ParamReadFromTT.txt");
                Assert.Contains("Bootloader version 105", identity);
                Assert.Contains("Hardware version   101", identity);
                Assert.Contains("Calc CRC           0xCBAF", identity);
                Assert.Contains("Stored CRC         0xCBAF", identity);
                Assert.Contains("checksum ok", identity);

                Button getEeprom = (Button)StandIns.Get(StandIns.Screen(form), "cmdGetEeprom");
                Assert.True(getEeprom.Visible);
                getEeprom.PerformClick();
                // The button text becoming "done" marks the end of the dump.
                StandIns.WaitFor(() => getEeprom.Text == "done", "the EEPROM dump");
                string[] records = File.ReadAllLines("eepromdump.txt").Where(l => l.StartsWith("0x")).ToArray();
                Assert.Equal(new[] { "0x0000: 0x01 0x02 0x03 0x04", "0x0004: 0x05 0x06 0x07 0x08", "0x0008: 0x09 0x0A 0x0B 0x0C" }, records);
            }
        }

        /// <summary>
        /// Mono hands the address to the system as a command looked up on PATH before it asks
        /// xdg-open, so a catcher at that place in a folder put first on PATH receives it.
        /// </summary>
        [Fact]
        public void HelpOpensTheOnlineManual()
        {
            const string manual = "http://dl1.vendor.example/files/assistant_manual_win.pdf";
            string bin = Path.Combine(Path.GetTempPath(), "thermwin-open");
            string opened = Path.Combine(bin, "opened.txt");
            // Replacing the double slash turns the address into a chain of folders under bin, with
            // the catcher as the last part, so a lookup of the address as a command under bin
            // lands on it.
            string catcher = bin + "/" + manual.Replace("//", "/");
            Directory.CreateDirectory(Path.GetDirectoryName(catcher));
            File.Delete(opened);
            // The script writes $0, the path it was started as, into opened.txt.
            File.WriteAllText(catcher, "#!/bin/sh\necho \"$0\" > " + opened + "\n");
            System.Diagnostics.Process.Start("chmod", "+x " + catcher).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            // bin goes first on PATH so that the lookup of the address finds the catcher before
            // any other match.
            Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
            try
            {
                using (MainForm form = StandIns.StartProgram())
                {
                    StandIns.Call(StandIns.Screen(form), "labelHelp_LinkClicked", null, null);
                    StandIns.WaitFor(() => File.Exists(opened) && File.ReadAllText(opened).Length > 0, "the browser to be asked");
                    // $0 holds bin, a slash and the address with its double slash, the name the
                    // lookup used, though the file was written under the single slash path; the
                    // file system treats both the same.
                    Assert.Equal(bin + "/" + manual, File.ReadAllText(opened).Trim());
                }
            }
            finally
            {
                // PATH is restored even on failure, so later tests in this process see it
                // unchanged.
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }
    }
}
