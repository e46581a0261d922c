using System;
using System.Windows.Forms;

namespace ThermWin
{
    /// <summary>
    /// 'Thermostaat verbeteren': shows the thermostat's firmware version, asks the update server
    /// for a newer one and, at the user's go, downloads it, flashes it and has the thermostat
    /// identified again, after which its parameters are read and written back.
    /// </summary>
    public class ScreenFirmwareUpdateControl : ScreenControl
    {
        private System.ComponentModel.IContainer components = null;
        private LinkLabel label_version;
        private LinkLabel field_version;
        private Label label_message;
        private RoundButton button_update;

        // Set from the flash until the parameters have been read and written back.
        private bool updating = false;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.label_version = new System.Windows.Forms.LinkLabel();
            this.field_version = new System.Windows.Forms.LinkLabel();
            this.label_message = new System.Windows.Forms.Label();
            this.button_update = new ThermWin.RoundButton();
            this.SuspendLayout();
            // 
            // label_version
            // 
            this.label_version.BackColor = System.Drawing.Color.Transparent;
            this.label_version.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_version.ForeColor = System.Drawing.Color.Black;
            this.label_version.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
            this.label_version.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.label_version.Location = new System.Drawing.Point(466, 277);
            this.label_version.Name = "label_version";
            this.label_version.Size = new System.Drawing.Size(205, 31);
            this.label_version.TabIndex = 1;
            this.label_version.Text = "Huidige versie:";
            // 
            // field_version
            // 
            this.field_version.BackColor = System.Drawing.Color.Transparent;
            this.field_version.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.field_version.ForeColor = System.Drawing.Color.Black;
            this.field_version.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
            this.field_version.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.field_version.Location = new System.Drawing.Point(671, 277);
            this.field_version.Name = "field_version";
            this.field_version.Size = new System.Drawing.Size(182, 31);
            this.field_version.TabIndex = 1;
            this.field_version.Text = "(0)";
            // 
            // label_message
            // 
            this.label_message.BackColor = System.Drawing.Color.Transparent;
            this.label_message.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_message.ForeColor = System.Drawing.Color.Black;
            this.label_message.Location = new System.Drawing.Point(466, 330);
            this.label_message.Name = "label_message";
            this.label_message.Size = new System.Drawing.Size(480, 90);
            this.label_message.TabIndex = 2;
            this.label_message.Text = "";
            // 
            // button_update
            // 
            this.button_update.BackColor = System.Drawing.Color.Transparent;
            this.button_update.BackgroundImage = global::ThermWin.Properties.Resources.button;
            this.button_update.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.button_update.FlatAppearance.BorderSize = 0;
            this.button_update.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.button_update.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.button_update.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_update.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_update.ForeColor = System.Drawing.Color.White;
            this.button_update.Location = new System.Drawing.Point(466, 440);
            this.button_update.Name = "button_update";
            this.button_update.Size = new System.Drawing.Size(200, 35);
            this.button_update.TabIndex = 3;
            this.button_update.Text = "Verbetering installeren";
            this.button_update.UseVisualStyleBackColor = false;
            this.button_update.Visible = false;
            this.button_update.Click += new System.EventHandler(this.button_update_Click);
            // 
            // ScreenFirmwareUpdateControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackgroundImage = global::ThermWin.Properties.Resources.Configurator_Overview;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Controls.Add(this.button_update);
            this.Controls.Add(this.label_message);
            this.Controls.Add(this.field_version);
            this.Controls.Add(this.label_version);
            this.DoubleBuffered = true;
            this.Name = "ScreenFirmwareUpdateControl";
            this.Size = new System.Drawing.Size(1014, 718);
            this.Load += new System.EventHandler(this.ScreenFirmwareUpdateControl_Load);
            this.ResumeLayout(false);
        }

        #endregion

        public ScreenFirmwareUpdateControl(float dpiScale)
        {
            InitializeComponent();
            HighlightMenuItem(MenuItem.FirmwareUpdate);
            setDpiXScale(dpiScale);
            setMenuDpiScaling();
            label_version.Font = setFont(label_version.Font);
            field_version.Font = setFont(field_version.Font);
            label_message.Font = setFont(label_message.Font);
            button_update.Font = setFont(button_update.Font);
        }

        private void ScreenFirmwareUpdateControl_Load(object sender, EventArgs e)
        {
            UpdateFields();
            CheckForUpdate();
        }

        public override void SetSkin(bool icytest)
        {
            base.SetSkin(icytest);
            label_version.ForeColor = textColor;
            field_version.ForeColor = textColor;
            label_message.ForeColor = textColor;
        }

        public override void UpdateFields()
        {
            field_version.Text = ThermostatData.FirmwareImage.FirmwareVersionScreen;
            // While an update is required this is the only menu entry that works.
            EnableMenuItems();
        }

        /// <summary>
        /// Asks the update server for the newest version for this thermostat.
        /// </summary>
        private void CheckForUpdate()
        {
            int newVersion = FirmwareUpdate.CheckWebForFirmwareUpdate();
            if (newVersion > ThermostatData.FirmwareImage.FirmwareVersion)
            {
                label_message.Text = "Er is een verbetering beschikbaar: versie " + newVersion + ".";
                button_update.Visible = true;
            }
            else
            {
                label_message.Text = "Er is geen nieuwere versie beschikbaar.";
                button_update.Visible = false;
            }
        }

        private void button_update_Click(object sender, EventArgs e)
        {
            // The cast assumes the screen sits on MainForm and throws on any other parent.
            MainForm mainForm = (MainForm)this.ParentForm;
            ThermostatDevice device = mainForm.ThermDevice;
            // Without a connected thermostat the click does nothing and shows no message.
            if (device == null)
                return;

            Cursor = Cursors.WaitCursor;
            FirmwareUpdate.FirmwareImage = new FirmwareImage();
            // Cleared so a download that stores nothing is caught as a failure by the check below.
            FirmwareUpdate.FirmwareImage.FirmwareImageBytes = null;
            FirmwareUpdate.DownloadUpdate();
            byte[] newImage = FirmwareUpdate.FirmwareImage.FirmwareImageBytes;
            // Only an image of exactly ImageSize bytes is flashed. A missing or short download
            // leaves the thermostat untouched and the button shown.
            if (newImage == null || newImage.Length != FirmwareImage.ImageSize)
            {
                Cursor = Cursors.Default;
                label_message.Text = "Het downloaden van de verbetering is mislukt.";
                return;
            }

            button_update.Visible = false;
            label_message.Text = "De thermostaat wordt verbeterd. Koppel hem niet los.";
            // Paints the message now, because the flash below runs on the UI thread and nothing is
            // painted until this handler returns.
            label_message.Refresh();

            FirmwareImage currentImage = ThermostatData.FirmwareImage;
            // The downloaded image is current while flashing. The old object is kept so it can be
            // put back if the flash fails.
            ThermostatData.FirmwareImage = FirmwareUpdate.FirmwareImage;
            device.SendCommand_UnlockConfig(true);
            bool flashed = device.WriteNewFirmware();
            // The config is locked again whatever the flash result, as long as WriteNewFirmware
            // returns rather than throws.
            device.SendCommand_UnlockConfig(false);
            if (!flashed)
            {
                // The identity read from the thermostat stays, and a new try asks the server
                // with it.
                ThermostatData.FirmwareImage = currentImage;
                Cursor = Cursors.Default;
                label_message.Text = "Het verbeteren van de thermostaat is mislukt.";
                // The button comes back so the user can try again.
                button_update.Visible = true;
                return;
            }

            // The thermostat is identified again; then its parameters are read and written back,
            // which the GET_BLID2 handler starts by itself and OnDataReceived starts after
            // GET_BLID.
            updating = true;
            // Set before the request, so the GET_BLID reply is already handled as part of this
            // update.
            ThermostatData.UpdateVer28Param = true;
            device.SendCommand_GetBootLoader_ID();
        }

        public override void OnDataReceived(ThermDataReceivedEventArgs args)
        {
            // Outside an update this screen ignores every reply.
            if (!updating)
                return;

            if (args.command == BootLoaderCommands.GET_BLID && ThermostatData.UpdateVer28Param)
            {
                MainForm mainForm = (MainForm)this.ParentForm;
                mainForm.ThermDevice.ReadParametersAndCalendar();
            }
            else if (args.command == BootLoaderCommands.GET_DATA && !ThermostatData.UpdateVer28Param)
            {
                // Cleared first, so later replies no longer touch this screen.
                updating = false;
                Cursor = Cursors.Default;
                UpdateFields();
                label_message.Text = "De thermostaat is verbeterd naar versie "
                    + ThermostatData.FirmwareImage.FirmwareVersionScreen + ".";
            }
        }
    }
}
