/*
 * Provides the shared base for the thermostat screens: a side menu of link labels, each with an
 * arrow glyph beside it, plus a hidden save button and a one-second timer. Menu clicks ask the
 * parent MainForm to show a screen, but only when the static ThermostatData flags allow it. Save
 * clicks call MainForm.SaveSettings, show a wait cursor, and start the timer, whose tick restores
 * the cursor. Derived screens override the virtual hooks to refresh fields, apply a skin and react
 * to data written to or received from the thermostat.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using Microsoft.Win32;
using ThermWin.Properties;

namespace ThermWin
{
   public class ScreenControl : UserControl
   {

      /// <summary> 
      /// Clean up any resources being used.
      /// </summary>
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
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components;

      protected System.Windows.Forms.LinkLabel labelOverview;
      protected System.Windows.Forms.LinkLabel labelBasicSettings;
      protected System.Windows.Forms.LinkLabel labelClockSettings;
      protected System.Windows.Forms.LinkLabel labelHelp;
      protected System.Windows.Forms.LinkLabel arrowClockSettings;
      protected System.Windows.Forms.LinkLabel arrowHelp;
      protected System.Windows.Forms.LinkLabel arrowBasicSettings;
      protected System.Windows.Forms.LinkLabel arrowOverview;
      /// <summary>
      /// Protected and hidden at design time, so a derived screen must set Visible itself for the
      /// save action to be reachable.
      /// </summary>
      protected RoundButton button_SaveSettings;

      protected System.Windows.Forms.LinkLabel arrowFirmwareUpdate;
      protected System.Windows.Forms.LinkLabel labelFirmwareUpdate;
      /// <summary>
      /// Runs only between a save click and its first tick, because the tick stops it; its Enabled
      /// state tells the click handler whether a restore is still pending.
      /// </summary>
      private System.Windows.Forms.Timer timer_1sec;

      /// <summary> 
      /// Required method for Designer support - do not modify 
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         this.labelOverview = new System.Windows.Forms.LinkLabel();
         this.labelBasicSettings = new System.Windows.Forms.LinkLabel();
         this.labelClockSettings = new System.Windows.Forms.LinkLabel();
         this.labelHelp = new System.Windows.Forms.LinkLabel();
         this.arrowBasicSettings = new System.Windows.Forms.LinkLabel();
         this.arrowClockSettings = new System.Windows.Forms.LinkLabel();
         this.arrowHelp = new System.Windows.Forms.LinkLabel();
         this.arrowOverview = new System.Windows.Forms.LinkLabel();
         this.arrowFirmwareUpdate = new System.Windows.Forms.LinkLabel();
         this.labelFirmwareUpdate = new System.Windows.Forms.LinkLabel();
         this.timer_1sec = new System.Windows.Forms.Timer(this.components);
         this.button_SaveSettings = new RoundButton();
         this.SuspendLayout();
         // 
         // labelOverview
         // 
         this.labelOverview.ActiveLinkColor = System.Drawing.Color.White;
         this.labelOverview.BackColor = System.Drawing.Color.Transparent;
         this.labelOverview.DisabledLinkColor = System.Drawing.Color.Gray;
         this.labelOverview.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.labelOverview.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
         this.labelOverview.LinkColor = System.Drawing.Color.Black;
         this.labelOverview.Location = new System.Drawing.Point(29, 255);
         this.labelOverview.Name = "labelOverview";
         this.labelOverview.Size = new System.Drawing.Size(182, 31);
         this.labelOverview.TabIndex = 0;
         this.labelOverview.TabStop = true;
         this.labelOverview.Text = "Overzicht";
         this.labelOverview.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.labelOverview_LinkClicked);
         // 
         // labelBasicSettings
         // 
         this.labelBasicSettings.ActiveLinkColor = System.Drawing.Color.White;
         this.labelBasicSettings.BackColor = System.Drawing.Color.Transparent;
         this.labelBasicSettings.DisabledLinkColor = System.Drawing.Color.Gray;
         this.labelBasicSettings.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.labelBasicSettings.LinkArea = new System.Windows.Forms.LinkArea(0, 18);
         this.labelBasicSettings.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
         this.labelBasicSettings.LinkColor = System.Drawing.Color.Black;
         this.labelBasicSettings.Location = new System.Drawing.Point(29, 299);
         this.labelBasicSettings.Name = "labelBasicSettings";
         this.labelBasicSettings.Size = new System.Drawing.Size(172, 32);
         this.labelBasicSettings.TabIndex = 1;
         this.labelBasicSettings.TabStop = true;
         this.labelBasicSettings.Text = "Instellingen";
         this.labelBasicSettings.UseCompatibleTextRendering = true;
         this.labelBasicSettings.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.labelBasicSettings_LinkClicked);
         // 
         // labelClockSettings
         // 
         this.labelClockSettings.ActiveLinkColor = System.Drawing.Color.White;
         this.labelClockSettings.BackColor = System.Drawing.Color.Transparent;
         this.labelClockSettings.DisabledLinkColor = System.Drawing.Color.Gray;
         this.labelClockSettings.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.labelClockSettings.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
         this.labelClockSettings.LinkColor = System.Drawing.Color.Black;
         this.labelClockSettings.Location = new System.Drawing.Point(29, 348);
         this.labelClockSettings.Name = "labelClockSettings";
         this.labelClockSettings.Size = new System.Drawing.Size(182, 31);
         this.labelClockSettings.TabIndex = 2;
         this.labelClockSettings.TabStop = true;
         this.labelClockSettings.Text = "Klokprogramma";
         this.labelClockSettings.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.labelClockSettings_LinkClicked);
         // 
         // labelHelp
         // 
         this.labelHelp.ActiveLinkColor = System.Drawing.Color.White;
         this.labelHelp.BackColor = System.Drawing.Color.Transparent;
         this.labelHelp.DisabledLinkColor = System.Drawing.Color.Gray;
         this.labelHelp.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.labelHelp.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
         this.labelHelp.LinkColor = System.Drawing.Color.Black;
         this.labelHelp.Location = new System.Drawing.Point(29, 474);
         this.labelHelp.Name = "labelHelp";
         this.labelHelp.Size = new System.Drawing.Size(134, 44);
         this.labelHelp.TabIndex = 4;
         this.labelHelp.TabStop = true;
         this.labelHelp.Text = "Hoe werkt dit programma";
         this.labelHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.labelHelp_LinkClicked);
         // 
         // arrowBasicSettings
         // 
         this.arrowBasicSettings.ActiveLinkColor = System.Drawing.Color.White;
         this.arrowBasicSettings.BackColor = System.Drawing.Color.Transparent;
         this.arrowBasicSettings.DisabledLinkColor = System.Drawing.Color.Gray;
         this.arrowBasicSettings.Font = new System.Drawing.Font("Webdings", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
         this.arrowBasicSettings.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
         this.arrowBasicSettings.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
         this.arrowBasicSettings.LinkColor = System.Drawing.Color.White;
         this.arrowBasicSettings.Location = new System.Drawing.Point(3, 300);
         this.arrowBasicSettings.Name = "arrowBasicSettings";
         this.arrowBasicSettings.Size = new System.Drawing.Size(26, 24);
         this.arrowBasicSettings.TabIndex = 0;
         this.arrowBasicSettings.Text = "4";
         this.arrowBasicSettings.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
         // 
         // arrowClockSettings
         // 
         this.arrowClockSettings.ActiveLinkColor = System.Drawing.Color.White;
         this.arrowClockSettings.BackColor = System.Drawing.Color.Transparent;
         this.arrowClockSettings.DisabledLinkColor = System.Drawing.Color.Gray;
         this.arrowClockSettings.Font = new System.Drawing.Font("Webdings", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
         this.arrowClockSettings.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
         this.arrowClockSettings.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
         this.arrowClockSettings.LinkColor = System.Drawing.Color.White;
         this.arrowClockSettings.Location = new System.Drawing.Point(3, 348);
         this.arrowClockSettings.Name = "arrowClockSettings";
         this.arrowClockSettings.Size = new System.Drawing.Size(26, 24);
         this.arrowClockSettings.TabIndex = 0;
         this.arrowClockSettings.Text = "4";
         this.arrowClockSettings.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
         // 
         // arrowHelp
         // 
         this.arrowHelp.ActiveLinkColor = System.Drawing.Color.White;
         this.arrowHelp.BackColor = System.Drawing.Color.Transparent;
         this.arrowHelp.DisabledLinkColor = System.Drawing.Color.Gray;
         this.arrowHelp.Font = new System.Drawing.Font("Webdings", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
         this.arrowHelp.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
         this.arrowHelp.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
         this.arrowHelp.LinkColor = System.Drawing.Color.White;
         this.arrowHelp.Location = new System.Drawing.Point(3, 475);
         this.arrowHelp.Name = "arrowHelp";
         this.arrowHelp.Size = new System.Drawing.Size(26, 24);
         this.arrowHelp.TabIndex = 0;
         this.arrowHelp.Text = "4";
         this.arrowHelp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
         // 
         // arrowOverview
         // 
         this.arrowOverview.ActiveLinkColor = System.Drawing.Color.White;
         this.arrowOverview.BackColor = System.Drawing.Color.Transparent;
         this.arrowOverview.DisabledLinkColor = System.Drawing.Color.Gray;
         this.arrowOverview.Font = new System.Drawing.Font("Webdings", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
         this.arrowOverview.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
         this.arrowOverview.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
         this.arrowOverview.LinkColor = System.Drawing.Color.White;
         this.arrowOverview.Location = new System.Drawing.Point(3, 256);
         this.arrowOverview.Name = "arrowOverview";
         this.arrowOverview.Size = new System.Drawing.Size(26, 24);
         this.arrowOverview.TabIndex = 0;
         this.arrowOverview.Text = "4";
         this.arrowOverview.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
         // 
         // arrowFirmwareUpdate
         // 
         this.arrowFirmwareUpdate.ActiveLinkColor = System.Drawing.Color.White;
         this.arrowFirmwareUpdate.BackColor = System.Drawing.Color.Transparent;
         this.arrowFirmwareUpdate.DisabledLinkColor = System.Drawing.Color.Gray;
         this.arrowFirmwareUpdate.Font = new System.Drawing.Font("Webdings", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
         this.arrowFirmwareUpdate.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
         this.arrowFirmwareUpdate.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
         this.arrowFirmwareUpdate.LinkColor = System.Drawing.Color.White;
         this.arrowFirmwareUpdate.Location = new System.Drawing.Point(3, 403);
         this.arrowFirmwareUpdate.Name = "arrowFirmwareUpdate";
         this.arrowFirmwareUpdate.Size = new System.Drawing.Size(26, 24);
         this.arrowFirmwareUpdate.TabIndex = 0;
         this.arrowFirmwareUpdate.Text = "4";
         this.arrowFirmwareUpdate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
         // 
         // labelFirmwareUpdate
         // 
         this.labelFirmwareUpdate.ActiveLinkColor = System.Drawing.Color.White;
         this.labelFirmwareUpdate.BackColor = System.Drawing.Color.Transparent;
         this.labelFirmwareUpdate.DisabledLinkColor = System.Drawing.Color.Gray;
         this.labelFirmwareUpdate.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.labelFirmwareUpdate.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
         this.labelFirmwareUpdate.LinkColor = System.Drawing.Color.Black;
         this.labelFirmwareUpdate.Location = new System.Drawing.Point(29, 403);
         this.labelFirmwareUpdate.Name = "labelFirmwareUpdate";
         this.labelFirmwareUpdate.Size = new System.Drawing.Size(182, 49);
         this.labelFirmwareUpdate.TabIndex = 3;
         this.labelFirmwareUpdate.TabStop = true;
         this.labelFirmwareUpdate.Text = "Thermostaat verbeteren";
         this.labelFirmwareUpdate.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.labelFirmwareUpdate_LinkClicked);
         // 
         // timer_1sec
         // 
         this.timer_1sec.Interval = 1000;
         this.timer_1sec.Tick += new System.EventHandler(this.timer_1sec_Tick);
         // 
         // button_SaveSettings
         // 
         this.button_SaveSettings.BackColor = System.Drawing.Color.Transparent;
         this.button_SaveSettings.BackgroundImage = global::ThermWin.Properties.Resources.button;
         this.button_SaveSettings.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
         this.button_SaveSettings.FlatAppearance.BorderSize = 0;
         this.button_SaveSettings.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
         this.button_SaveSettings.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
         this.button_SaveSettings.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.button_SaveSettings.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.button_SaveSettings.ForeColor = System.Drawing.Color.White;
         this.button_SaveSettings.Location = new System.Drawing.Point(777, 655);
         this.button_SaveSettings.Name = "button_SaveSettings";
         this.button_SaveSettings.Size = new System.Drawing.Size(200, 35);
         this.button_SaveSettings.TabIndex = 2;
         this.button_SaveSettings.Text = "Wijzigingen Opslaan";
         this.button_SaveSettings.UseVisualStyleBackColor = false;
         this.button_SaveSettings.Visible = false;
         this.button_SaveSettings.Click += new System.EventHandler(this.button_SaveSettings_Click);
         // 
         // ScreenControl
         // 
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
         this.BackColor = System.Drawing.Color.Transparent;
         this.Controls.Add(this.button_SaveSettings);
         this.Controls.Add(this.labelFirmwareUpdate);
         this.Controls.Add(this.labelHelp);
         this.Controls.Add(this.labelClockSettings);
         this.Controls.Add(this.labelBasicSettings);
         this.Controls.Add(this.arrowFirmwareUpdate);
         this.Controls.Add(this.arrowHelp);
         this.Controls.Add(this.arrowClockSettings);
         this.Controls.Add(this.arrowOverview);
         this.Controls.Add(this.arrowBasicSettings);
         this.Controls.Add(this.labelOverview);
         this.Name = "ScreenControl";
         this.Size = new System.Drawing.Size(1014, 738);
         this.ResumeLayout(false);
      }
      #endregion

      /// <summary>
      /// Applied to exactly one label and arrow pair by HighlightMenuItem; every other pair gets
      /// inactiveColor.
      /// </summary>
      protected Color highlightColor = ColorTranslator.FromHtml("#E60166");
      private Color inactiveColor = Color.Black;
      protected Color textColor = Color.Black;
      private Color buttonTextColor = Color.White;
      private Cursor previousCursor = Cursors.Default;
      // Whether the last 'Wijzigingen opslaan' reached the thermostat; read by the screens' own
      // handlers, which run after the one here.
      protected bool settingsSaved;

      /// <summary>
      /// Starts at 1, so setFont leaves point sizes unchanged until setDpiXScale supplies another
      /// factor.
      /// </summary>
      protected float dpiXScale = 1;

      public ScreenControl()
      {
         // Must run first, because the menu controls below are null until it creates them.
         InitializeComponent();
         
         button_SaveSettings.Cursor = Cursors.Default;
         // Puts every label and arrow into the same state HighlightMenuItem produces before it
         // picks an item, so no entry starts highlighted.
         this.labelBasicSettings.LinkColor = this.inactiveColor;
         this.labelClockSettings.LinkColor = this.inactiveColor;
         this.labelOverview.LinkColor = this.inactiveColor;
         this.labelHelp.LinkColor = this.inactiveColor;
         this.labelFirmwareUpdate.LinkColor = this.inactiveColor;
         this.arrowHelp.ForeColor = this.inactiveColor;
         this.arrowBasicSettings.ForeColor = this.inactiveColor;
         this.arrowClockSettings.ForeColor = this.inactiveColor;
         this.arrowOverview.ForeColor = this.inactiveColor;
         this.arrowFirmwareUpdate.ForeColor = this.inactiveColor;

         
      }

      /// <summary>
      /// Only stores the factor; fonts change when a derived screen later calls setMenuDpiScaling
      /// or setFont.
      /// </summary>
      public void setDpiXScale(float scale)
      {
         dpiXScale = scale;
      }

      protected Font setFont(Font font)
      {
         // Divides the point size by the scale while keeping the family and style, so a 12 pt
         // Verdana at scale 1.25 becomes 9.6 pt.
         return new Font(font.FontFamily, font.SizeInPoints / dpiXScale, font.Style);
      }

      /// <summary>
      /// Rescales only the five text labels, not the Webdings arrows or the save button. Each call
      /// divides the current size again, so a second call shrinks the text twice.
      /// </summary>
      protected void setMenuDpiScaling()
      {
         this.labelBasicSettings.Font = setFont(this.labelBasicSettings.Font);        
         this.labelClockSettings.Font = setFont(this.labelClockSettings.Font);
         this.labelOverview.Font = setFont(this.labelOverview.Font);
         this.labelHelp.Font = setFont(this.labelHelp.Font);
         this.labelFirmwareUpdate.Font = setFont(this.labelFirmwareUpdate.Font);
      }

      private void labelBasicSettings_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
      {
         // Go to screen if it is allowed.
         if (!ThermostatData.StartingUp && !ThermostatData.MustUpdateFirmware && !ThermostatData.ReadEeprom)
         {
            // The cast assumes the control sits on a MainForm; any other parent form throws
            // InvalidCastException.
            MainForm mainForm = (MainForm)this.ParentForm;
            mainForm.ShowScreen(Screens.BasicSettings);
         }
      }

      /// <summary>
      /// Unlike the other menu handlers, this one has no ThermostatData check, so the overview
      /// opens even during startup or an EEPROM read.
      /// </summary>
      private void labelOverview_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
      {
         MainForm mainForm = (MainForm)this.ParentForm;
         mainForm.ShowScreen(Screens.Overview);
      }

      // Updates the current settings widgets with the current values. This function is called when a settings page becomes active.
      public virtual void UpdateFields() { }

      /// <summary>
      /// The base version only resets the save button's text colour and ignores icytest; overrides
      /// should call it to keep that colour.
      /// </summary>
      public virtual void SetSkin(bool icytest)
      {
         this.button_SaveSettings.ForeColor = this.buttonTextColor;
      }

      public virtual void OnDataWritten(ThermDataWrittenEventArgs args)
      {
      }

      public virtual void OnDataReceived(ThermDataReceivedEventArgs args)
      {
      }
     

      private void labelClockSettings_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
      {
         // The parent is fetched before the permission check, so the cast runs even when
         // navigation is refused.
         MainForm mainForm = (MainForm)this.ParentForm;

         // Go to screen if it is allowed.
         if (!ThermostatData.StartingUp && !ThermostatData.MustUpdateFirmware && !ThermostatData.ReadEeprom)
         {
            // The clock link opens one of two screens depending on which clock mode the thermostat
            // data reports.
            if (ThermostatData.UsingDayClock) 
            {
               mainForm.ShowScreen(Screens.ClockDay);
            }
            else 
            {
               mainForm.ShowScreen(Screens.ClockWeek);
            }
         } 
      }

      private void labelHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
      {
         // Passing a URL to Process.Start hands it to the shell, which opens it with the default
         // handler.
         System.Diagnostics.Process.Start("http://dl1.vendor.example/files/assistant_manual_win.pdf");
      }

      /// <summary>
      /// The help link is never touched, and the firmware link stays usable when an update is
      /// required, so that route out remains open.
      /// </summary>
      public void DisableMenuItems()
      {
         this.labelBasicSettings.Enabled = false;
         this.labelClockSettings.Enabled = false;
         this.labelOverview.Enabled = false;
         if (ThermostatData.MustUpdateFirmware)
         {
            this.labelFirmwareUpdate.Enabled = true;
         }
         else
         {
            this.labelFirmwareUpdate.Enabled = false;
         }
      }

      public void EnableMenuItems()
      {
         // Enabling the menu still honours the update requirement and leaves only the firmware
         // link active.
         if (ThermostatData.MustUpdateFirmware) // Only allow F/W update. 
         {
            this.labelBasicSettings.Enabled = false;
            this.labelClockSettings.Enabled = false;
            this.labelOverview.Enabled = false;
            this.labelFirmwareUpdate.Enabled = true;

         }
         else
         {
            this.labelBasicSettings.Enabled = true;
            this.labelClockSettings.Enabled = true;
            this.labelOverview.Enabled = true;
            this.labelFirmwareUpdate.Enabled = true;
         }
      }

      /// <summary>
      /// All pairs are reset first, so the previous highlight clears even when the item matches no
      /// case and nothing new is highlighted.
      /// </summary>
      public void HighlightMenuItem(MenuItem item)
      {
         this.labelBasicSettings.LinkColor = this.inactiveColor;
         this.labelClockSettings.LinkColor = this.inactiveColor;
         this.labelOverview.LinkColor = this.inactiveColor;
         this.labelHelp.LinkColor = this.inactiveColor;
         this.labelFirmwareUpdate.LinkColor = this.inactiveColor;
         this.arrowHelp.ForeColor = this.inactiveColor;
         this.arrowBasicSettings.ForeColor = this.inactiveColor;
         this.arrowClockSettings.ForeColor = this.inactiveColor;
         this.arrowOverview.ForeColor = this.inactiveColor;
         this.arrowFirmwareUpdate.ForeColor = this.inactiveColor;

         switch (item)
         {
            case MenuItem.Overview:
               this.labelOverview.LinkColor = this.highlightColor;
               this.arrowOverview.ForeColor = this.highlightColor;
               break;
            case MenuItem.BasicSettings:
               this.labelBasicSettings.LinkColor = this.highlightColor;
               this.arrowBasicSettings.ForeColor = this.highlightColor;
               break;
            case MenuItem.Clock:
               this.labelClockSettings.LinkColor = this.highlightColor;
               this.arrowClockSettings.ForeColor = this.highlightColor;
               break;
            case MenuItem.FirmwareUpdate:
               this.labelFirmwareUpdate.LinkColor = this.highlightColor;
               this.arrowFirmwareUpdate.ForeColor = this.highlightColor;
               break;
            case MenuItem.Help:
               this.labelHelp.LinkColor = this.highlightColor;
               this.arrowHelp.ForeColor = this.highlightColor;
               break;
            default:
               break;
         }
      }

      private void button_SaveSettings_Click(object sender, EventArgs e)
      {
         // The cursor is saved before it becomes the wait cursor, so the timer tick can put it
         // back; a second click before that tick keeps the cursor saved by the first.
         if (!this.timer_1sec.Enabled)
            previousCursor = Cursor;
         Cursor = Cursors.WaitCursor;
         MainForm mainForm = (MainForm)this.ParentForm;
         // The result is stored before the timer starts, so overrides handling the same click can
         // read it.
         settingsSaved = mainForm.SaveSettings();
         if (!settingsSaved)
            MessageBox.Show("Wijzigingen zijn niet opgeslagen.");
         // Starting the timer means the wait cursor lasts about one second, whether or not the
         // save succeeded.
         this.timer_1sec.Start();
      }

      private void labelFirmwareUpdate_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
      {
         // Go to screen if it is allowed.
         if (!ThermostatData.StartingUp & !ThermostatData.ReadEeprom)
         {
            MainForm mainForm = (MainForm)this.ParentForm;
            mainForm.ShowScreen(Screens.NewFirmware);
         }
      }

      private void timer_1sec_Tick(object sender, EventArgs e)
      {
         // Restores the cursor saved by the first click of the burst, then stops the timer so this
         // runs once per save.
         Cursor = previousCursor;
         timer_1sec.Stop();
      }
   }
}
