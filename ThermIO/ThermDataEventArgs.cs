using System;

namespace ThermWin
{
    /// <summary>
    /// Carries a report received from the thermostat; command is the bootloader command it answers.
    /// </summary>
    public class ThermDataReceivedEventArgs : EventArgs
    {
        public readonly BootLoaderCommands command;

        public ThermDataReceivedEventArgs(ThermostatInputReport oInRep)
        {
            command = oInRep.GetCommand();
        }
    }

    /// <summary>
    /// Carries a report written to the thermostat; command is the bootloader command it sent.
    /// </summary>
    public class ThermDataWrittenEventArgs : EventArgs
    {
        public readonly BootLoaderCommands command;

        public ThermDataWrittenEventArgs(OutputReport oOutRep)
        {
            command = (BootLoaderCommands)oOutRep.Buffer[ThermostatPacket.CommandIndex];
        }
    }
}
