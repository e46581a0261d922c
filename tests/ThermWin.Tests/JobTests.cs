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
                StandIns.WaitFor(() => !StandIns.Screen(form).UseWaitCursor, "the wait cursor to clear");
                Assert.Equal(Screens.Overview, form.ActiveScreen);
                Assert.Equal(20.0M, ThermostatData.Parameters.ComfortTemp);
                Assert.Equal(101, ThermostatData.HardwareVersion);
                Assert.Equal(1, ThermostatData.FirmwareImage.FirmwareVersion);
                Assert.Contains(firstRead, thermostat.Lines);
                Assert.Contains("GET_DATA 0x000108 1 bytes", thermostat.Lines);
                Assert.StartsWith(lastCommand, thermostat.Lines[thermostat.Lines.Count - 1]);
            }
        }
    }
}
