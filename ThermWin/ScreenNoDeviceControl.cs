/*
 * Screen shown when the thermostat cannot be configured. It shows two centred message lines over a
 * background image. At construction it picks between a connect prompt and a firmware-update prompt
 * from ThermostatData.MustUpdateFirmware. The ScreenControl base supplies the menu, DPI scaling,
 * fonts and skin colour.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace ThermWin
{
    public class ScreenNoDeviceControl : ScreenControl
    {
        #region Components

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.LinkLabel label_Message;
        private System.Windows.Forms.LinkLabel label_message2;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label_Message = new System.Windows.Forms.LinkLabel();
            this.label_message2 = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // button_SaveSettings
            // 
            this.button_SaveSettings.BackgroundImage = global::ThermWin.Properties.Resources.button;
            this.button_SaveSettings.FlatAppearance.BorderSize = 0;
            this.button_SaveSettings.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.button_SaveSettings.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            // 
            // label_Message
            // 
            this.label_Message.ActiveLinkColor = System.Drawing.Color.Black;
            this.label_Message.BackColor = System.Drawing.Color.Transparent;
            this.label_Message.CausesValidation = false;
            this.label_Message.DisabledLinkColor = System.Drawing.Color.Black;
            this.label_Message.Font = new System.Drawing.Font("Verdana", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Message.ForeColor = System.Drawing.Color.Black;
            this.label_Message.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label_Message.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
            this.label_Message.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.label_Message.LinkColor = System.Drawing.Color.White;
            this.label_Message.Location = new System.Drawing.Point(231, 349);
            this.label_Message.Name = "label_Message";
            this.label_Message.Size = new System.Drawing.Size(753, 25);
            this.label_Message.TabIndex = 10;
            this.label_Message.Text = "Sluit de thermostaat aan";
            this.label_Message.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label_message2
            // 
            this.label_message2.ActiveLinkColor = System.Drawing.Color.Black;
            this.label_message2.BackColor = System.Drawing.Color.Transparent;
            this.label_message2.CausesValidation = false;
            this.label_message2.DisabledLinkColor = System.Drawing.Color.Black;
            this.label_message2.Font = new System.Drawing.Font("Verdana", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_message2.ForeColor = System.Drawing.Color.Black;
            this.label_message2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label_message2.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
            this.label_message2.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.label_message2.LinkColor = System.Drawing.Color.White;
            this.label_message2.Location = new System.Drawing.Point(227, 382);
            this.label_message2.Name = "label_message2";
            this.label_message2.Size = new System.Drawing.Size(757, 25);
            this.label_message2.TabIndex = 10;
            this.label_message2.Text = "op uw computer";
            this.label_message2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // ScreenNoDeviceControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackgroundImage = global::ThermWin.Properties.Resources.Configurator_Thermostat_not_connected;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Controls.Add(this.label_message2);
            this.Controls.Add(this.label_Message);
            this.Name = "ScreenNoDeviceControl";
            this.Size = new System.Drawing.Size(1014, 718);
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
            this.Controls.SetChildIndex(this.label_Message, 0);
            this.Controls.SetChildIndex(this.label_message2, 0);
            this.ResumeLayout(false);

        }

        #endregion

        #endregion Components

        #region Methods

        public ScreenNoDeviceControl(float dpiScale)
        {
            InitializeComponent();
            DisableMenuItems();

            setDpiXScale(dpiScale);
            setMenuDpiScaling();
            // The flag is read only once, here, so the messages stay as chosen for the lifetime of
            // this screen.
            if (ThermostatData.MustUpdateFirmware)
            {
                this.label_Message.Text = "Verbeter uw thermostaat";
                this.label_message2.Text = "om met deze software te werken";
            }
            else
            {
                this.label_Message.Text = "Sluit de thermostaat aan";
                this.label_message2.Text = "op uw computer";
            }
            // Fonts are replaced through the base setFont after the DPI scale is set above.
            this.label_Message.Font = setFont(this.label_Message.Font);
            this.label_message2.Font = setFont(this.label_message2.Font);
        }

        public override void SetSkin(bool icytest)
        {
            base.SetSkin(icytest);
            // Both labels take the base skin's textColor, overriding the black set in
            // InitializeComponent.
            this.label_Message.ForeColor = textColor;
            this.label_message2.ForeColor = textColor;
        }

        #endregion

    }
}
