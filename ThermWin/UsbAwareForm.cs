using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ThermWin
{
    /// <summary>
    /// A Windows Form class that is aware of USB HID devices
    /// </summary>
    public class UsbAwareForm : Form
    {
        #region Public methods
        /// <summary>
        /// Constructor
        /// </summary>
        public UsbAwareForm()
            : base()
        {
        }

        #endregion


        #region Public events

        #endregion


        #region Protected methods

        /// <summary>
        /// Registers the window for notifications of HID interfaces, without which Windows sends
        /// it no DEVICE_ARRIVED for the thermostat.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            Win32Declarations.DeviceBroadcastInterface oInterfaceIn = new Win32Declarations.DeviceBroadcastInterface();
            oInterfaceIn.Size = Marshal.SizeOf(oInterfaceIn);
            oInterfaceIn.DeviceType = Win32Declarations.DBT_DEVTYP_DEVICEINTERFACE;
            Win32Declarations.HidD_GetHidGuid(out oInterfaceIn.ClassGuid);
            m_hUsbEventHandle = Win32Declarations.RegisterDeviceNotification(Handle, oInterfaceIn, Win32Declarations.DEVICE_NOTIFY_WINDOW_HANDLE);
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            if (m_hUsbEventHandle != IntPtr.Zero)
            {
                Win32Declarations.UnregisterDeviceNotification(m_hUsbEventHandle);
                m_hUsbEventHandle = IntPtr.Zero;
            }
            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// Intercept notifications to USB device changes, and notify the application
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            // Only the DEVICE_ARRIVED code of WM_DEVICECHANGE raises OnDeviceArrived. It fires for
            // any USB device, so overrides must check for themselves whether their device is the
            // one that arrived.
            if (m.Msg == Win32Declarations.WM_DEVICECHANGE)
            {
                // The wParam of WM_DEVICECHANGE carries the event code; all other codes are
                // ignored here.
                switch (m.WParam.ToInt32())
                {
                    // Handle new device arrived messages
                    case Win32Declarations.DEVICE_ARRIVED:
                        // Inform the application
                        this.OnDeviceArrived(new EventArgs());
                        break;
                }
            }

            // Always be sure to pass messages to the base handler too
            base.WndProc(ref m);
        }


        /// <summary>
        /// Override this to handle notifications for when an HID device has arrived.
        /// The default implementation does nothing.
        /// </summary>
        /// <param name="args"></param>
        protected virtual void OnDeviceArrived(EventArgs args)
        {
        }


        #endregion


        #region Private events

        #endregion


        #region Private methods

        #endregion

        // Handle of the device notification registration
        private IntPtr m_hUsbEventHandle = IntPtr.Zero;

    }
}
