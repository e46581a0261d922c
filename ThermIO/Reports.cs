namespace ThermWin
{
    /// <summary>
    /// A HID report of the device's report length; byte 0 is the report id.
    /// </summary>
    public abstract class Report
    {
        private byte[] m_arrBuffer;

        protected Report(int nLength)
        {
            m_arrBuffer = new byte[nLength];
        }

        public byte[] Buffer
        {
            get { return m_arrBuffer; }
        }

        public int BufferLength
        {
            get { return m_arrBuffer.Length; }
        }
    }

    /// <summary>
    /// A report received from the device; ReadFile fills its buffer.
    /// </summary>
    public abstract class InputReport : Report
    {
        protected InputReport(HIDDevice oDev)
            : base(oDev.InputReportLength)
        {
        }
    }

    /// <summary>
    /// A report to send to the device, report id 0.
    /// </summary>
    public abstract class OutputReport : Report
    {
        protected OutputReport(HIDDevice oDev)
            : base(oDev.OutputReportLength)
        {
        }
    }
}
