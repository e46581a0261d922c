/*
 * Declares the handler type for thermostat data-received events.
 */
namespace ThermWin
{
    #region events
    public delegate void ThermDataReceivedEventHandler(object sender, ThermDataReceivedEventArgs args);
    #endregion
}
