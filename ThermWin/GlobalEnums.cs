/*
 * Declares shared enums with explicit int values for the menu entries, the screens that can be
 * shown, and an editing mode.
 */
namespace ThermWin
{
    public enum MenuItem : int
    {
        Overview = 0,
        BasicSettings = 1,
        Clock = 2,
        FirmwareUpdate = 3,
        Help = 4
    }

    public enum Screens : int
    {
        None = 0,
        Overview = 1, 
        BasicSettings = 2,
        ClockWeek = 3,
        ClockDay = 4,
        NoDevice = 5,
        NewFirmware = 6
    }

    public enum EditMode : int
    {
        AddOnly = 0,
        MoveOnly = 1,
    }
}
