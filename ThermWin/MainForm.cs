using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace ThermWin
{
    /// <summary>
    /// The main application window
    /// </summary>
    public partial class MainForm : UsbAwareForm
    {
        /// <summary>
        /// Horizontal DPI scale factor
        /// </summary>
        protected float dpiXScale = 1.0F;

        /// <summary>
        /// Constructor
        /// </summary>
        public MainForm(bool icytest)
            : base()
        {
            // Set first, because ShowScreen skins every screen from this static flag and the
            // device copies it.
            Icytest = icytest;
            string title = "E-thermostaat assistent 1.0";
            if (icytest)
                title = title + " Nordvale";

            // Scale relative to the 96 DPI baseline, e.g. 120 DPI gives 1.25. Every screen control
            // is built with this factor.
            using (Graphics g = this.CreateGraphics()) {
                dpiXScale = g.DpiX / 96;
            } // using()
            InitializeComponent();
            
            // Set after InitializeComponent, because the designer code assigns its own Text and
            // would overwrite the title.
            Text = title;
            ThermostatData.AutoUpdate = Properties.Settings.Default.AutoUpdate;

            // Leaves m_thermDevice null when no thermostat is found.
            CheckIfThermostatPresent();
            
            if (m_thermDevice != null) {
                // Read thermostat settings via USB
                ThermostatData.StartingUp = true;
                m_thermDevice.ReadParametersAndCalendar();
                ShowStartupScreen();
            }
            else
                ShowScreen(Screens.NoDevice);
        }


        /// <summary>
        /// Toon startup scherm
        /// </summary>
        public void ShowStartupScreen()
        {
            ShowScreen(Screens.Overview);
            // If the overview is already active, ShowScreen keeps the existing control, and the
            // wait cursor is set on that one.
            activeScreenControl.UseWaitCursor = true;
        }


        /// <summary>
        /// Show the specified screen.
        /// If there is an active control for that screen, dispose of it and
        /// create the requested screen new.
        /// </summary>
        /// <param name="newScreen">the details of the new screen</param>
        public void ShowScreen(Screens newScreen)
        {
            // Asking for the screen already shown does nothing, so the control keeps its state.
            if (activeScreenControl != null) {
                if (ActiveScreen == newScreen) {
                    return;
                }
                Controls.Remove(activeScreenControl);
                activeScreenControl.Dispose();
                activeScreenControl = null;
            }

            // Every Screens value needs a case here, or activeScreenControl stays null and SetSkin
            // below throws.
            switch (newScreen) {
                case Screens.Overview:
                    activeScreenControl = new ScreenOverviewControl(dpiXScale);
                    break;

                case Screens.ClockWeek:
                    activeScreenControl = new ScreenWeekClockControl(dpiXScale);
                    break;

                case Screens.ClockDay:
                    activeScreenControl = new ScreenDayClockControl(dpiXScale);
                    break;

                case Screens.BasicSettings:
                    activeScreenControl = new ScreenBasicSettingsControl(dpiXScale);
                    break;

                case Screens.NoDevice:
                    activeScreenControl = new ScreenNoDeviceControl(dpiXScale);
                    break;

                case Screens.NewFirmware:
                    activeScreenControl = new ScreenFirmwareUpdateControl(dpiXScale);
                    break;
            }
            activeScreenControl.SetSkin(Icytest);
            Controls.Add(activeScreenControl);
            ActiveScreen = newScreen;
        } // ShowScreen()


        #region Protected methods

        /// <summary>
        /// Een USB apparaat is verbonden
        /// </summary>
        /// <param name="args"></param>
        protected override void OnDeviceArrived(EventArgs args)
        {
            base.OnDeviceArrived(args);

            // Only look for the thermostat when none is held. An unrelated USB device arriving
            // while one is connected just returns to the startup screen.
            if (m_thermDevice == null) {
                CheckIfThermostatPresent();
                if (m_thermDevice != null) {
                    // Read thermostat settings via USB
                    ThermostatData.StartingUp = true;
                    m_thermDevice.ReadParametersAndCalendar();
                }
            }
            if (m_thermDevice != null)
                ShowStartupScreen();
        }
       #endregion

       #region Private properties and functions

        /// <summary>
        /// See if the thermostat device is connected
        /// </summary>
        private void CheckIfThermostatPresent()
        {
            // Try accessing the thermostat device
            try {
                // A HIDDeviceException is treated as no device present and leaves m_thermDevice
                // unchanged. It is null on every call path shown.
                m_thermDevice = ThermostatDevice.GetInstance();
                if (m_thermDevice != null) {
                    // Handlers are attached to each instance obtained. After a removal,
                    // m_thermDevice is null, so the next arrival subscribes again.
                    m_thermDevice.OnDeviceRemoved += new EventHandler(OnDeviceRemoved);
                    m_thermDevice.OnDataReceived += new ThermDataReceivedEventHandler(OnDataReceived);
                    m_thermDevice.OnDataWritten += new ThermDataWrittenEventHandler(ThermostatDevice_OnDataWritten);
                    m_thermDevice.Icytest = Icytest;
                }
            }
            catch (HIDDeviceException) { }
        }

        /// <summary>
        /// Accessor for ActiveScreen
        /// </summary>
        public Screens ActiveScreen
        {
            get { return activeScreen; }
            set { activeScreen = value; }
        }

        // Active screen
        private Screens activeScreen;

        // Active control
        private ScreenControl activeScreenControl;

        // Thermostat device
        private ThermostatDevice m_thermDevice;

        /// <summary>
        /// Accessor for m_thermDevice
        /// </summary>
        public ThermostatDevice ThermDevice
        {
            get { return m_thermDevice; }
        }

        /// <summary>
        /// Wanneer het apparaat ontkoppeld wordt
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDeviceRemoved(object sender, EventArgs e)
        {
            // Device events arrive off the UI thread. Invoke blocks until the UI thread has
            // handled them.
            if (this.InvokeRequired) {
                // Must marshal onto the UI thread
                this.Invoke(new EventHandler(OnDeviceRemoved), new object[] { sender, e });
            }
            else
            {
               // Drop the device and reset the cached data before showing NoDevice, so a later
               // arrival starts from a clean state.
               m_thermDevice = null;
               ThermostatData.Init();
               LogImage.Init();
               ShowScreen(Screens.NoDevice);
            }
        }

                /// <summary>
        /// Handle received data
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void OnDataReceived(object sender, ThermDataReceivedEventArgs args)
        {
            if (this.InvokeRequired) {
                // Must marshal onto the UI thread
                this.Invoke(new ThermDataReceivedEventHandler(OnDataReceived), new object[] { sender, args });
            }
            else
            {
                if (activeScreenControl != null) {
                    activeScreenControl.OnDataReceived(args);
                    // Only once startup loading is done and the overview is showing, because the
                    // firmware flag is known only after the settings are read.
                    if (!ThermostatData.StartingUp
                        && ThermostatData.MustUpdateFirmware
                        && activeScreen == Screens.Overview)
                    {
                        // now we've loaded the e-thermostat settings
                        // it showed that there is a firmware update needed
                        // back to NoDevice screen and inform the user.
                        ShowScreen(Screens.NoDevice);
                    }
                }
            }

        } // OnDataReceived()

        #endregion

        #region Main

        static private bool icytest = false;

        static public bool Icytest
        {
            get { return icytest; }
            set { icytest = value; }
        }

        [STAThread]
        public static void Main(String[] args)
        {
            bool createdNew;
            // A Local\ mutex limits the app to one instance per session. createdNew is true only
            // for the process that created it. The static field keeps it referenced for the whole
            // run.
            singleInstanceMutex = new System.Threading.Mutex(false, "Local\\ICYMutex$$$", out createdNew);
            if (createdNew) {
                // Exactly one argument, equal to "TIGER" (case-sensitive), enables the Icytest
                // variant. Anything else runs the normal variant.
                if (args.Length == 1)
                    Application.Run(new MainForm(args[0].Equals("TIGER")));
                else
                    Application.Run(new MainForm(false));
            }
            else
                // Already instance exists, so exit.
                Application.Exit();
        } // Main()

        #endregion

        #region Properties
        // The single instance application mutex
        private static System.Threading.Mutex singleInstanceMutex = null;

        #endregion

        /// <summary>
        /// The clock thats updates the calendar
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timerUpdateClock_Tick(object sender, EventArgs e)
        {
            // Write clock value to thermostat
            if (m_thermDevice != null && !m_thermDevice.IsFlashingNewFirmware) {
                // Runs every 10 s (Interval 10000). It is skipped while new firmware is flashing,
                // so no writes interleave with the flash.
                m_thermDevice.WriteRTClock();
            }
        }

        /// <summary>
        /// Handle data written to thermostat EEPROM
        /// </summary>
        /// <param name="sender">who sent the event</param>
        /// <param name="args">event arguments</param>
        private void ThermostatDevice_OnDataWritten(object sender, ThermDataWrittenEventArgs args)
        {
            if (this.InvokeRequired) {
                // Must marshal onto the UI thread
                try {
                    // The form may already be disposed when a write completes during closing. That
                    // exception is swallowed.
                    this.Invoke(new ThermDataWrittenEventHandler(ThermostatDevice_OnDataWritten), new object[] { sender, args });
                } 
                catch (System.ObjectDisposedException) { }
            }
            else {
                if (activeScreenControl != null) {
                    activeScreenControl.OnDataWritten(args);
                }
            }
        } // ThermostatDevice_OnDataWritten()

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing always attempts to write the settings back to the thermostat.
            SaveSettings();
        }

        /// <summary>
        /// write parameters and calendar to thermostat; returns whether they reached it
        /// </summary>
        public bool SaveSettings()
        {
            // Ensure data is written to thermostat before application exits
            if (m_thermDevice != null && !m_thermDevice.IsFlashingNewFirmware) {
                return m_thermDevice.WriteParametersAndCalendar();
            }
            return false;
        }

    }
}
