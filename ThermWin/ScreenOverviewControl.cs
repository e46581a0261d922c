using System;
using System.ComponentModel;
using System.Windows.Forms;
using ThermWin;
using ThermIO;

namespace ThermWin
{
    /// <summary>
    /// This is the Overview window where the current time/date is shown
    /// </summary>
    /// 
    public class ScreenOverviewControl : ScreenControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        protected LinkLabel linkLabel6;
        protected LinkLabel linkLabel7;
        protected LinkLabel linkLabel8;
        protected LinkLabel linkLabel9;
        protected LinkLabel field_Time;
        protected LinkLabel field_Date;
        private LinkLabel label_firmwareVersion;
        private CheckBox cbAutomatischUpdate;
        private Button cmdGetEeprom;
        private Label label_news;
        private Label field_ClockIsEnabled;
        private Label field_ClockType;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label_firmwareVersion = new System.Windows.Forms.LinkLabel();
            this.linkLabel6 = new System.Windows.Forms.LinkLabel();
            this.linkLabel7 = new System.Windows.Forms.LinkLabel();
            this.linkLabel8 = new System.Windows.Forms.LinkLabel();
            this.linkLabel9 = new System.Windows.Forms.LinkLabel();
            this.field_Time = new System.Windows.Forms.LinkLabel();
            this.field_Date = new System.Windows.Forms.LinkLabel();
            this.cbAutomatischUpdate = new System.Windows.Forms.CheckBox();
            this.cmdGetEeprom = new System.Windows.Forms.Button();
            this.label_news = new System.Windows.Forms.Label();
            this.field_ClockIsEnabled = new System.Windows.Forms.Label();
            this.field_ClockType = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // button_SaveSettings
            // 
            this.button_SaveSettings.BackgroundImage = ThermWin.Properties.Resources.button;
            this.button_SaveSettings.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            this.button_SaveSettings.FlatAppearance.BorderSize = 0;
            this.button_SaveSettings.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.button_SaveSettings.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.button_SaveSettings.TabIndex = 11;
            // 
            // label_firmwareVersion
            // 
            this.label_firmwareVersion.BackColor = System.Drawing.Color.Transparent;
            this.label_firmwareVersion.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_firmwareVersion.ForeColor = System.Drawing.Color.Black;
            this.label_firmwareVersion.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
            this.label_firmwareVersion.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.label_firmwareVersion.LinkColor = System.Drawing.Color.White;
            this.label_firmwareVersion.Location = new System.Drawing.Point(466, 499);
            this.label_firmwareVersion.Name = "label_firmwareVersion";
            this.label_firmwareVersion.Size = new System.Drawing.Size(352, 37);
            this.label_firmwareVersion.TabIndex = 1;
            this.label_firmwareVersion.Text = "Automatisch controleren op verbeteringen en nieuws";
            // 
            // linkLabel6
            // 
            this.linkLabel6.BackColor = System.Drawing.Color.Transparent;
            this.linkLabel6.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkLabel6.ForeColor = System.Drawing.Color.Black;
            this.linkLabel6.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
            this.linkLabel6.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabel6.LinkColor = System.Drawing.Color.White;
            this.linkLabel6.Location = new System.Drawing.Point(466, 277);
            this.linkLabel6.Name = "linkLabel6";
            this.linkLabel6.Size = new System.Drawing.Size(182, 31);
            this.linkLabel6.TabIndex = 1;
            this.linkLabel6.Text = "Tijd:";
            // 
            // linkLabel7
            // 
            this.linkLabel7.BackColor = System.Drawing.Color.Transparent;
            this.linkLabel7.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkLabel7.ForeColor = System.Drawing.Color.Black;
            this.linkLabel7.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
            this.linkLabel7.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabel7.LinkColor = System.Drawing.Color.White;
            this.linkLabel7.Location = new System.Drawing.Point(466, 308);
            this.linkLabel7.Name = "linkLabel7";
            this.linkLabel7.Size = new System.Drawing.Size(182, 31);
            this.linkLabel7.TabIndex = 1;
            this.linkLabel7.Text = "Datum:";
            // 
            // linkLabel8
            // 
            this.linkLabel8.BackColor = System.Drawing.Color.Transparent;
            this.linkLabel8.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkLabel8.ForeColor = System.Drawing.Color.Black;
            this.linkLabel8.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
            this.linkLabel8.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabel8.LinkColor = System.Drawing.Color.White;
            this.linkLabel8.Location = new System.Drawing.Point(466, 375);
            this.linkLabel8.Name = "linkLabel8";
            this.linkLabel8.Size = new System.Drawing.Size(182, 31);
            this.linkLabel8.TabIndex = 1;
            this.linkLabel8.Text = "Klokfunctie:";
            // 
            // linkLabel9
            // 
            this.linkLabel9.BackColor = System.Drawing.Color.Transparent;
            this.linkLabel9.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkLabel9.ForeColor = System.Drawing.Color.Black;
            this.linkLabel9.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
            this.linkLabel9.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabel9.LinkColor = System.Drawing.Color.White;
            this.linkLabel9.Location = new System.Drawing.Point(466, 406);
            this.linkLabel9.Name = "linkLabel9";
            this.linkLabel9.Size = new System.Drawing.Size(205, 31);
            this.linkLabel9.TabIndex = 1;
            this.linkLabel9.Text = "Keuze klokinstelling:";
            this.linkLabel9.Visible = false;
            // 
            // field_Time
            // 
            this.field_Time.BackColor = System.Drawing.Color.Transparent;
            this.field_Time.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.field_Time.ForeColor = System.Drawing.Color.Black;
            this.field_Time.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
            this.field_Time.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.field_Time.LinkColor = System.Drawing.Color.Black;
            this.field_Time.Location = new System.Drawing.Point(671, 277);
            this.field_Time.Name = "field_Time";
            this.field_Time.Size = new System.Drawing.Size(182, 31);
            this.field_Time.TabIndex = 1;
            this.field_Time.Text = "(00:00)";
            // 
            // field_Date
            // 
            this.field_Date.BackColor = System.Drawing.Color.Transparent;
            this.field_Date.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.field_Date.ForeColor = System.Drawing.Color.Black;
            this.field_Date.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
            this.field_Date.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.field_Date.LinkColor = System.Drawing.Color.Black;
            this.field_Date.Location = new System.Drawing.Point(671, 308);
            this.field_Date.Name = "field_Date";
            this.field_Date.Size = new System.Drawing.Size(182, 31);
            this.field_Date.TabIndex = 1;
            this.field_Date.Text = "(DD-MM-YYYY)";
            // 
            // cbAutomatischUpdate
            // 
            this.cbAutomatischUpdate.AutoSize = true;
            this.cbAutomatischUpdate.Location = new System.Drawing.Point(824, 511);
            this.cbAutomatischUpdate.Name = "cbAutomatischUpdate";
            this.cbAutomatischUpdate.Size = new System.Drawing.Size(15, 14);
            this.cbAutomatischUpdate.TabIndex = 10;
            this.cbAutomatischUpdate.UseVisualStyleBackColor = true;
            this.cbAutomatischUpdate.CheckedChanged += new System.EventHandler(this.cbAutomatischUpdate_CheckedChanged);
            // 
            // cmdGetEeprom
            // 
            this.cmdGetEeprom.Location = new System.Drawing.Point(708, 16);
            this.cmdGetEeprom.Name = "cmdGetEeprom";
            this.cmdGetEeprom.Size = new System.Drawing.Size(131, 49);
            this.cmdGetEeprom.TabIndex = 12;
            this.cmdGetEeprom.Text = "Get Eeprom";
            this.cmdGetEeprom.UseVisualStyleBackColor = true;
            this.cmdGetEeprom.Visible = false;
            this.cmdGetEeprom.Click += new System.EventHandler(this.cmdGetEeprom_Click);
            // 
            // label_news
            // 
            this.label_news.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_news.Location = new System.Drawing.Point(469, 577);
            this.label_news.Name = "label_news";
            this.label_news.Size = new System.Drawing.Size(370, 113);
            this.label_news.TabIndex = 13;
            this.label_news.Text = "label1";
            this.label_news.Visible = false;
            // 
            // field_ClockIsEnabled
            // 
            this.field_ClockIsEnabled.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.field_ClockIsEnabled.ForeColor = System.Drawing.Color.Black;
            this.field_ClockIsEnabled.Location = new System.Drawing.Point(671, 375);
            this.field_ClockIsEnabled.Name = "field_ClockIsEnabled";
            this.field_ClockIsEnabled.Size = new System.Drawing.Size(178, 30);
            this.field_ClockIsEnabled.TabIndex = 14;
            this.field_ClockIsEnabled.Text = "(ingeschakeld)";
            // 
            // field_ClockType
            // 
            this.field_ClockType.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.field_ClockType.ForeColor = System.Drawing.Color.Black;
            this.field_ClockType.Location = new System.Drawing.Point(671, 406);
            this.field_ClockType.Name = "field_ClockType";
            this.field_ClockType.Size = new System.Drawing.Size(178, 28);
            this.field_ClockType.TabIndex = 15;
            this.field_ClockType.Text = "(week)";
            this.field_ClockType.Visible = false;
            // 
            // ScreenOverviewControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackgroundImage = ThermWin.Properties.Resources.Configurator_Overview;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Controls.Add(this.field_ClockType);
            this.Controls.Add(this.field_ClockIsEnabled);
            this.Controls.Add(this.label_news);
            this.Controls.Add(this.cmdGetEeprom);
            this.Controls.Add(this.cbAutomatischUpdate);
            this.Controls.Add(this.label_firmwareVersion);
            this.Controls.Add(this.linkLabel9);
            this.Controls.Add(this.linkLabel8);
            this.Controls.Add(this.linkLabel7);
            this.Controls.Add(this.field_Date);
            this.Controls.Add(this.field_Time);
            this.Controls.Add(this.linkLabel6);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ScreenOverviewControl";
            this.Size = new System.Drawing.Size(1024, 768);
            this.Load += new System.EventHandler(this.ScreenOverviewControl_Load);
            this.Controls.SetChildIndex(this.arrowFirmwareUpdate, 0);
            this.Controls.SetChildIndex(this.labelFirmwareUpdate, 0);
            this.Controls.SetChildIndex(this.button_SaveSettings, 0);
            this.Controls.SetChildIndex(this.labelOverview, 0);
            this.Controls.SetChildIndex(this.arrowOverview, 0);
            this.Controls.SetChildIndex(this.arrowBasicSettings, 0);
            this.Controls.SetChildIndex(this.arrowClockSettings, 0);
            this.Controls.SetChildIndex(this.arrowHelp, 0);
            this.Controls.SetChildIndex(this.labelBasicSettings, 0);
            this.Controls.SetChildIndex(this.labelClockSettings, 0);
            this.Controls.SetChildIndex(this.labelHelp, 0);
            this.Controls.SetChildIndex(this.linkLabel6, 0);
            this.Controls.SetChildIndex(this.field_Time, 0);
            this.Controls.SetChildIndex(this.field_Date, 0);
            this.Controls.SetChildIndex(this.linkLabel7, 0);
            this.Controls.SetChildIndex(this.linkLabel8, 0);
            this.Controls.SetChildIndex(this.linkLabel9, 0);
            this.Controls.SetChildIndex(this.label_firmwareVersion, 0);
            this.Controls.SetChildIndex(this.cbAutomatischUpdate, 0);
            this.Controls.SetChildIndex(this.cmdGetEeprom, 0);
            this.Controls.SetChildIndex(this.label_news, 0);
            this.Controls.SetChildIndex(this.field_ClockIsEnabled, 0);
            this.Controls.SetChildIndex(this.field_ClockType, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public ScreenOverviewControl(float dpiScale)
        {
            InitializeComponent();
            HighlightMenuItem(MenuItem.Overview);
            // When AutoUpdate is already true this raises CheckedChanged, but the handler then
            // finds AutoUpdate set, so no web check runs; it only saves the setting again.
            cbAutomatischUpdate.Checked = ThermostatData.AutoUpdate;
            setDpiXScale(dpiScale);
            setMenuDpiScaling();

            
            linkLabel6.Font = setFont(linkLabel6.Font);
            linkLabel7.Font = setFont(linkLabel7.Font);
            linkLabel8.Font = setFont(linkLabel8.Font);
            linkLabel9.Font = setFont(linkLabel9.Font);
            label_firmwareVersion.Font = setFont(label_firmwareVersion.Font);

            field_ClockIsEnabled.Font = setFont(field_ClockIsEnabled.Font);
            field_ClockType.Font = setFont(field_ClockType.Font);
            field_Date.Font = setFont(field_Date.Font);
            field_Time.Font = setFont(field_Time.Font);
        }

        private void ScreenOverviewControl_Load(object sender, EventArgs e)
        {
            UpdateFields();

            this.Focus();
        }

        public override void SetSkin(bool icytest)
        {
            base.SetSkin(icytest);

            field_Time.ForeColor = textColor;
            field_Date.ForeColor = textColor;

  

            field_ClockIsEnabled.ForeColor = textColor;
            field_ClockType.ForeColor = textColor;

            label_news.ForeColor = textColor;

            MainForm main = (MainForm)this.ParentForm;
            // The memory dump button appears only when the skin is set with icytest.
            cmdGetEeprom.Visible = icytest;
        }
        /// <summary>
        /// we know data has been received from this bootloader or IO command so we can update accordingly
        /// </summary>
        public override void OnDataReceived(ThermDataReceivedEventArgs args)
        {
            
            if (args.command == BootLoaderCommands.GET_BLID || args.command == BootLoaderCommands.GET_BLID2)
            {
                this.UseWaitCursor = false;
                this.Focus();
                // The news is fetched again only while the checkbox is ticked; otherwise the last
                // News value stays and UpdateFields shows it again.
                if (cbAutomatischUpdate.Checked) ThermostatData.News = FirmwareUpdate.CheckWebForUpdateString();
                UpdateFields();
            }

            if (args.command == BootLoaderCommands.GET_EEPROM)
            {
                if (LogImage.LoggingLoaded())
                {
                    LogImage.DumpToFile("eepromdump.txt");
                    cmdGetEeprom.Text = "done";
                }
                else
                {
                    // Until LogImage reports loaded, each reply puts FirstEmptyByte in the button
                    // caption instead of writing the dump.
                    cmdGetEeprom.Text = LogImage.FirstEmptyByte.ToString();
                }
            }
        }

        /// <summary>
        /// update all fields with the newly received data
        /// </summary>
        public override void UpdateFields()
        {
            // Time and date come from this PC's clock, not from the thermostat, and use the
            // current culture's short formats.
            DateTime rtc = System.DateTime.Now;

            field_Time.Text = rtc.ToShortTimeString();
            field_Date.Text = rtc.Date.ToShortDateString();

            if (ThermostatData.CalendarIsAvailable == true)
            {
                field_ClockIsEnabled.Text = "Ingeschakeld";
                if (ThermostatData.UsingDayClock == true)
                {
                    field_ClockType.Text = "Dag";
                }
                else
                {
                    field_ClockType.Text = "Week"; 
                }
            }
            else
            {
                field_ClockIsEnabled.Text = "Uitgeschakeld";
                field_ClockType.Text = "Geen";
            }

            // News must not be null here. An empty string hides the label and restores the plain
            // background; any text switches to the news background.
            if (ThermostatData.News.Length>0)
            {
                label_news.Text = ThermostatData.News;
                label_news.Visible = true;
                this.BackgroundImage = ThermWin.Properties.Resources.Configurator_Overview_met_nieuws;
            }
            else
            {
                label_news.Visible = false;
                this.BackgroundImage = ThermWin.Properties.Resources.Configurator_Overview;
            }
        }

        public override void OnDataWritten(ThermDataWrittenEventArgs args)
        {
            // Only time and date are refreshed here, again from the PC clock; the clock and news
            // fields keep their last values.
            if (args.command == BootLoaderCommands.PROGRAM_DEVICE || args.command == BootLoaderCommands.WRITE_DATA)
            {
                DateTime rtc = System.DateTime.Now;
                this.field_Time.Text = rtc.ToShortTimeString();
                this.field_Date.Text = rtc.Date.ToShortDateString();
            }
        }

        private void cbAutomatischUpdate_CheckedChanged(object sender, EventArgs e)
        {
            if (cbAutomatischUpdate.Checked)
            {
                // The web check runs only when the value changes from false, so setting it to true
                // again does not fetch again.
                if (ThermostatData.AutoUpdate == false)
                {
                    ThermostatData.AutoUpdate = true;
                    ThermostatData.News = FirmwareUpdate.CheckWebForUpdateString();
                    UpdateFields();
                }
            }
            else
            {
                ThermostatData.AutoUpdate = false;
            }
            // Saved on every change, including the assignment in the constructor; unchecking
            // leaves the current news shown.
            ThermWin.Properties.Settings.Default.AutoUpdate = ThermostatData.AutoUpdate;
            ThermWin.Properties.Settings.Default.Save();

        }

        private void cmdGetEeprom_Click(object sender, EventArgs e)
        {
            LogImage.Init();
            // The control must sit on a MainForm; the cast throws otherwise.
            MainForm main = (MainForm)this.ParentForm;
            ThermostatDevice device = main.ThermDevice;
            device.SendCommand_GetEeprom();
        }
    }
}
