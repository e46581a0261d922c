/*
 * Declares the handler type for thermostat data-written events.
 */
namespace ThermWin
{
    #region events
    public delegate void ThermDataWrittenEventHandler(object sender, ThermDataWrittenEventArgs args);
    #endregion
}
