/*
 * Shows a thermostat configurator screen with this PC's time and date, whether the thermostat's
 * clock function is on and whether it is a day or week clock, and optional news text. The
 * constructor builds the controls, ticks the auto-update checkbox from ThermostatData.AutoUpdate
 * and scales the menu and fonts for the given DPI factor, and Load then fills the fields. After
 * that, bootloader replies drive updates. An ID reply refreshes every field and may fetch news
 * first, EEPROM replies build a memory dump, and write commands refresh only the time and date.
 * ThermostatData is the shared state: UpdateFields reads it and the checkbox handler writes it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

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
        protected LinkLabel label_Time;
        protected LinkLabel label_Date;
        protected LinkLabel label_ClockIsEnabled;
        protected LinkLabel label_ClockType;
        /// <summary>
        /// field_Time and field_Date show their designer text until UpdateFields or OnDataWritten
        /// overwrites it with the PC clock.
        /// </summary>
        protected LinkLabel field_Time;
        protected LinkLabel field_Date;
        private LinkLabel label_AutomatischUpdate;
        /// <summary>
        /// Kept in step with ThermostatData.AutoUpdate and the saved AutoUpdate setting by its
        /// CheckedChanged handler.
        /// </summary>
        private CheckBox cbAutomatischUpdate;
        /// <summary>
        /// Starts an EEPROM read from the device and later shows its progress in its own caption.
        /// It is hidden unless SetSkin is given icytest true.
        /// </summary>
        private Button cmdGetEeprom;
        /// <summary>
        /// Shows ThermostatData.News and is hidden while News is empty.
        /// </summary>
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
            this.label_AutomatischUpdate = new System.Windows.Forms.LinkLabel();
            this.label_Time = new System.Windows.Forms.LinkLabel();
            this.label_Date = new System.Windows.Forms.LinkLabel();
            this.label_ClockIsEnabled = new System.Windows.Forms.LinkLabel();
            this.label_ClockType = new System.Windows.Forms.LinkLabel();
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
            // label_AutomatischUpdate
            // 
            this.label_AutomatischUpdate.BackColor = System.Drawing.Color.Transparent;
            this.label_AutomatischUpdate.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_AutomatischUpdate.ForeColor = System.Drawing.Color.Black;
            this.label_AutomatischUpdate.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
            this.label_AutomatischUpdate.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.label_AutomatischUpdate.LinkColor = System.Drawing.Color.White;
            this.label_AutomatischUpdate.Location = new System.Drawing.Point(466, 499);
            this.label_AutomatischUpdate.Name = "label_AutomatischUpdate";
            this.label_AutomatischUpdate.Size = new System.Drawing.Size(352, 37);
            this.label_AutomatischUpdate.TabIndex = 1;
            this.label_AutomatischUpdate.Text = "Automatisch controleren op verbeteringen en nieuws";
            // 
            // label_Time
            // 
            this.label_Time.BackColor = System.Drawing.Color.Transparent;
            this.label_Time.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Time.ForeColor = System.Drawing.Color.Black;
            this.label_Time.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
            this.label_Time.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.label_Time.LinkColor = System.Drawing.Color.White;
            this.label_Time.Location = new System.Drawing.Point(466, 277);
            this.label_Time.Name = "label_Time";
            this.label_Time.Size = new System.Drawing.Size(182, 31);
            this.label_Time.TabIndex = 1;
            this.label_Time.Text = "Tijd:";
            // 
            // label_Date
            // 
            this.label_Date.BackColor = System.Drawing.Color.Transparent;
            this.label_Date.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Date.ForeColor = System.Drawing.Color.Black;
            this.label_Date.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
            this.label_Date.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.label_Date.LinkColor = System.Drawing.Color.White;
            this.label_Date.Location = new System.Drawing.Point(466, 308);
            this.label_Date.Name = "label_Date";
            this.label_Date.Size = new System.Drawing.Size(182, 31);
            this.label_Date.TabIndex = 1;
            this.label_Date.Text = "Datum:";
            // 
            // label_ClockIsEnabled
            // 
            this.label_ClockIsEnabled.BackColor = System.Drawing.Color.Transparent;
            this.label_ClockIsEnabled.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_ClockIsEnabled.ForeColor = System.Drawing.Color.Black;
            this.label_ClockIsEnabled.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
            this.label_ClockIsEnabled.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.label_ClockIsEnabled.LinkColor = System.Drawing.Color.White;
            this.label_ClockIsEnabled.Location = new System.Drawing.Point(466, 375);
            this.label_ClockIsEnabled.Name = "label_ClockIsEnabled";
            this.label_ClockIsEnabled.Size = new System.Drawing.Size(182, 31);
            this.label_ClockIsEnabled.TabIndex = 1;
            this.label_ClockIsEnabled.Text = "Klokfunctie:";
            // 
            // label_ClockType
            // 
            this.label_ClockType.BackColor = System.Drawing.Color.Transparent;
            this.label_ClockType.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_ClockType.ForeColor = System.Drawing.Color.Black;
            this.label_ClockType.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
            this.label_ClockType.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.label_ClockType.LinkColor = System.Drawing.Color.White;
            this.label_ClockType.Location = new System.Drawing.Point(466, 406);
            this.label_ClockType.Name = "label_ClockType";
            this.label_ClockType.Size = new System.Drawing.Size(205, 31);
            this.label_ClockType.TabIndex = 1;
            this.label_ClockType.Text = "Keuze klokinstelling:";
            this.label_ClockType.Visible = false;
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
            this.Controls.Add(this.label_AutomatischUpdate);
            this.Controls.Add(this.label_ClockType);
            this.Controls.Add(this.label_ClockIsEnabled);
            this.Controls.Add(this.label_Date);
            this.Controls.Add(this.field_Date);
            this.Controls.Add(this.field_Time);
            this.Controls.Add(this.label_Time);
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
            this.Controls.SetChildIndex(this.label_Time, 0);
            this.Controls.SetChildIndex(this.field_Time, 0);
            this.Controls.SetChildIndex(this.field_Date, 0);
            this.Controls.SetChildIndex(this.label_Date, 0);
            this.Controls.SetChildIndex(this.label_ClockIsEnabled, 0);
            this.Controls.SetChildIndex(this.label_ClockType, 0);
            this.Controls.SetChildIndex(this.label_AutomatischUpdate, 0);
            this.Controls.SetChildIndex(this.cbAutomatischUpdate, 0);
            this.Controls.SetChildIndex(this.cmdGetEeprom, 0);
            this.Controls.SetChildIndex(this.label_news, 0);
            this.Controls.SetChildIndex(this.field_ClockIsEnabled, 0);
            this.Controls.SetChildIndex(this.field_ClockType, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// setDpiXScale runs before the setFont calls below, and each text control is passed
        /// through setFont exactly once. label_news and cmdGetEeprom are left out, so they keep
        /// their designer fonts.
        /// </summary>
        public ScreenOverviewControl(float dpiScale)
        {
            InitializeComponent();
            HighlightMenuItem(MenuItem.Overview);
            // When AutoUpdate is already true this raises CheckedChanged, but the handler then
            // finds AutoUpdate set, so no web check runs; it only saves the setting again.
            cbAutomatischUpdate.Checked = ThermostatData.AutoUpdate;
            setDpiXScale(dpiScale);
            setMenuDpiScaling();

            
            label_Time.Font = setFont(label_Time.Font);
            label_Date.Font = setFont(label_Date.Font);
            label_ClockIsEnabled.Font = setFont(label_ClockIsEnabled.Font);
            label_ClockType.Font = setFont(label_ClockType.Font);
            label_AutomatischUpdate.Font = setFont(label_AutomatischUpdate.Font);

            field_ClockIsEnabled.Font = setFont(field_ClockIsEnabled.Font);
            field_ClockType.Font = setFont(field_ClockType.Font);
            field_Date.Font = setFont(field_Date.Font);
            field_Time.Font = setFont(field_Time.Font);
        }

        /// <summary>
        /// Fills the fields as soon as the control loads, so the designer text is replaced without
        /// waiting for a device reply.
        /// </summary>
        private void ScreenOverviewControl_Load(object sender, EventArgs e)
        {
            UpdateFields();

            this.Focus();
        }

        /// <summary>
        /// textColor is read after the base call. Only the value fields and the news label take it;
        /// the caption labels keep the black set in the designer.
        /// </summary>
        public override void SetSkin(bool icytest)
        {
            base.SetSkin(icytest);

            field_Time.ForeColor = textColor;
            field_Date.ForeColor = textColor;

  

            field_ClockIsEnabled.ForeColor = textColor;
            field_ClockType.ForeColor = textColor;

            label_news.ForeColor = textColor;

            // The memory dump button appears only when the skin is set with icytest.
            cmdGetEeprom.Visible = icytest;
        }
        /// <summary>
        /// we know data has been received from this bootloader or IO command so we can update accordingly
        /// </summary>
        public override void OnDataReceived(ThermDataReceivedEventArgs args)
        {
            
            // Both ID reply commands are handled alike: the wait cursor is cleared, focus is taken
            // back and every field is refreshed.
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
                // Each EEPROM reply checks LogImage. Once LoggingLoaded returns true, the dump
                // goes to eepromdump.txt, a relative path resolved against the process's current
                // directory, and the button reads done.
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

            // When the calendar is not available, both fields get fixed texts, so field_ClockType
            // reads Geen whatever UsingDayClock holds. field_ClockType and its caption start
            // hidden, and nothing here makes them visible.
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
                // Unchecking only clears the flag, with no web call. The shown news stays until
                // something else changes News and calls UpdateFields.
                ThermostatData.AutoUpdate = false;
            }
            // Saved on every change, including the assignment in the constructor; unchecking
            // leaves the current news shown.
            ThermWin.Properties.Settings.Default.AutoUpdate = ThermostatData.AutoUpdate;
            ThermWin.Properties.Settings.Default.Save();

        }

        private void cmdGetEeprom_Click(object sender, EventArgs e)
        {
            // LogImage.Init is called before the request is sent, so it runs before any GET_EEPROM
            // reply to this click reaches OnDataReceived.
            LogImage.Init();
            // The control must sit on a MainForm; the cast throws otherwise.
            MainForm main = (MainForm)this.ParentForm;
            ThermostatDevice device = main.ThermDevice;
            device.SendCommand_GetEeprom();
        }
    }
}
