/*
 * Defines the exception for HID communication errors. GenerateWithWinError appends the last Win32
 * error code recorded by a P/Invoke call, as eight hex digits, to the message.
 */
using System;
using System.Runtime.InteropServices;

namespace ThermWin
{
    /// <summary>
    /// Comms Errors on HID
    /// </summary>
    public class HIDDeviceException : ApplicationException
    {
        public HIDDeviceException(string strMessage)
            : base(strMessage)
        {
        }

        public static HIDDeviceException GenerateWithWinError(string strMessage)
        {
            return new HIDDeviceException(String.Format("Msg:{0} WinEr:{1:X8}",
                 strMessage, Marshal.GetLastWin32Error()));
        }
    }
}
