using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace ThermWin
{
    /// <summary>
    /// Base class for a USB HID device: finds it, writes output reports and hands every input
    /// report that a background reader receives to HandleDataReceived.
    /// </summary>
    public abstract class HIDDevice : IDisposable
    {
        /// <summary>
        /// Raised once, from the reader thread, when the device has gone.
        /// </summary>
        public event EventHandler OnDeviceRemoved;

        // Reads and writes use separate handles, so that a blocking read does not hold up a
        // write on the same synchronous handle.
        private IntPtr m_hReadHandle = IntPtr.Zero;
        private IntPtr m_hWriteHandle = IntPtr.Zero;
        private int m_nInputReportLength;
        private int m_nOutputReportLength;
        private Thread m_oReader;
        private volatile bool m_bClosed;

        public int InputReportLength
        {
            get { return m_nInputReportLength; }
        }

        public int OutputReportLength
        {
            get { return m_nOutputReportLength; }
        }

        /// <summary>
        /// Opens the device at the given path, takes its report lengths and starts the reader.
        /// </summary>
        private void Initialise(string strPath)
        {
            m_hReadHandle = Open(strPath, Win32Declarations.GENERIC_READ);
            m_hWriteHandle = Open(strPath, Win32Declarations.GENERIC_WRITE);

            IntPtr lpData;
            if (!Win32Declarations.HidD_GetPreparsedData(m_hReadHandle, out lpData))
            {
                HIDDeviceException ex = HIDDeviceException.GenerateWithWinError("GetPreparsedData failed");
                Close();
                throw ex;
            }
            try
            {
                Win32Declarations.HidCaps oCaps;
                if (Win32Declarations.HidP_GetCaps(lpData, out oCaps) != Win32Declarations.HIDP_STATUS_SUCCESS)
                {
                    Close();
                    throw new HIDDeviceException("GetCaps failed");
                }
                m_nInputReportLength = oCaps.InputReportByteLength;
                m_nOutputReportLength = oCaps.OutputReportByteLength;
            }
            finally
            {
                Win32Declarations.HidD_FreePreparsedData(lpData);
            }

            m_oReader = new Thread(ReadLoop);
            m_oReader.IsBackground = true;
            m_oReader.Start();
        }

        private static IntPtr Open(string strPath, uint nAccess)
        {
            IntPtr hHandle = Win32Declarations.CreateFile(strPath, nAccess,
                Win32Declarations.FILE_SHARE_READ | Win32Declarations.FILE_SHARE_WRITE,
                IntPtr.Zero, Win32Declarations.OPEN_EXISTING, 0, IntPtr.Zero);
            if (hHandle == Win32Declarations.INVALID_HANDLE_VALUE)
            {
                throw HIDDeviceException.GenerateWithWinError("Failed to create device file");
            }
            return hHandle;
        }

        private void ReadLoop()
        {
            while (!m_bClosed)
            {
                InputReport oInRep = CreateInputReport();
                uint nRead;
                if (!Win32Declarations.ReadFile(m_hReadHandle, oInRep.Buffer, (uint)oInRep.BufferLength, out nRead, IntPtr.Zero))
                {
                    // A failed read after Dispose is the close itself, not a removal.
                    if (!m_bClosed)
                    {
                        Close();
                        if (OnDeviceRemoved != null)
                            OnDeviceRemoved(this, new EventArgs());
                    }
                    return;
                }
                HandleDataReceived(oInRep);
            }
        }

        /// <summary>
        /// Sends one output report.
        /// </summary>
        public void Write(OutputReport oOutRep)
        {
            uint nWritten;
            if (m_bClosed || !Win32Declarations.WriteFile(m_hWriteHandle, oOutRep.Buffer, (uint)oOutRep.BufferLength, out nWritten, IntPtr.Zero))
            {
                throw new HIDDeviceException("Write failed, device probably disconnected");
            }
            HandleDataWritten(oOutRep);
        }

        /// <summary>
        /// Finds the first present HID interface whose path carries the given VID and PID and
        /// returns a new instance of oType for it, or null when there is none.
        /// </summary>
        public static HIDDevice FindDevice(int nVid, int nPid, Type oType)
        {
            string strSearch = string.Format("vid_{0:x4}&pid_{1:x4}", nVid, nPid);
            Guid gHid;
            Win32Declarations.HidD_GetHidGuid(out gHid);
            IntPtr hInfoSet = Win32Declarations.SetupDiGetClassDevs(ref gHid, null, IntPtr.Zero,
                Win32Declarations.DIGCF_DEVICEINTERFACE | Win32Declarations.DIGCF_PRESENT);
            if (hInfoSet == Win32Declarations.INVALID_HANDLE_VALUE)
            {
                throw HIDDeviceException.GenerateWithWinError("SetupDiGetClassDevs failed");
            }
            try
            {
                Win32Declarations.DeviceInterfaceData oInterface = new Win32Declarations.DeviceInterfaceData();
                oInterface.Size = Marshal.SizeOf(oInterface);
                uint nIndex = 0;
                while (Win32Declarations.SetupDiEnumDeviceInterfaces(hInfoSet, IntPtr.Zero, ref gHid, nIndex, ref oInterface))
                {
                    string strPath = GetDevicePath(hInfoSet, ref oInterface);
                    if (strPath.ToLowerInvariant().IndexOf(strSearch) >= 0)
                    {
                        HIDDevice oNewDevice = (HIDDevice)Activator.CreateInstance(oType);
                        oNewDevice.Initialise(strPath);
                        return oNewDevice;
                    }
                    nIndex++;
                }
            }
            finally
            {
                Win32Declarations.SetupDiDestroyDeviceInfoList(hInfoSet);
            }
            return null;
        }

        private static string GetDevicePath(IntPtr hInfoSet, ref Win32Declarations.DeviceInterfaceData oInterface)
        {
            uint nRequiredSize;
            // The first call only asks for the size of the detail data.
            Win32Declarations.SetupDiGetDeviceInterfaceDetail(hInfoSet, ref oInterface, IntPtr.Zero, 0, out nRequiredSize, IntPtr.Zero);
            IntPtr pDetail = Marshal.AllocHGlobal((int)nRequiredSize);
            try
            {
                // cbSize is that of the fixed part of SP_DEVICE_INTERFACE_DETAIL_DATA_W.
                Marshal.WriteInt32(pDetail, IntPtr.Size == 8 ? 8 : 6);
                if (!Win32Declarations.SetupDiGetDeviceInterfaceDetail(hInfoSet, ref oInterface, pDetail, nRequiredSize, out nRequiredSize, IntPtr.Zero))
                {
                    throw HIDDeviceException.GenerateWithWinError("SetupDiGetDeviceInterfaceDetail failed");
                }
                return Marshal.PtrToStringUni(new IntPtr(pDetail.ToInt64() + 4));
            }
            finally
            {
                Marshal.FreeHGlobal(pDetail);
            }
        }

        private void Close()
        {
            m_bClosed = true;
            if (m_hWriteHandle != IntPtr.Zero)
            {
                Win32Declarations.CloseHandle(m_hWriteHandle);
                m_hWriteHandle = IntPtr.Zero;
            }
            if (m_hReadHandle != IntPtr.Zero)
            {
                Win32Declarations.CloseHandle(m_hReadHandle);
                m_hReadHandle = IntPtr.Zero;
            }
        }

        public abstract InputReport CreateInputReport();

        protected virtual void HandleDataReceived(InputReport oInRep)
        {
        }

        protected virtual void HandleDataWritten(OutputReport oOutRep)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool bDisposing)
        {
            Close();
        }
    }
}
