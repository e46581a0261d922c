/*
 * A WinForms screen for the thermostat's basic settings: four temperatures, two periods, a
 * motion-start checkbox and three lists for light sensitivity, motion sensitivity and heating
 * profile. UpdateFields runs on Load and reads ThermostatData.Parameters into the controls.
 * Setting a numeric Value raises that field's ValueChanged, which rounds or scales the value and
 * stores it in m_parameters, so loading also writes normalised values back. The Validating
 * handlers keep the four temperatures in order by assigning to the other fields, and those
 * assignments run the other fields' ValueChanged handlers as well. The list handlers turn a
 * committed SelectedIndex into Parameters constants.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ThermWin
{
    /// <summary>
    /// Basic settings screen bound to ThermostatData.Parameters. Every edit is written into
    /// m_parameters as soon as a field or list changes, and Validating keeps AT &lt;= RT &lt;= CT
    /// &lt;= MT.
    /// </summary>
    public class ScreenBasicSettingsControl : ScreenControl
    {
        /// <summary>
        /// Holds the components created with it, here the warning ToolTip, so that Dispose can
        /// release them together.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The temperature fields CT, RT, MT and AT run from 5 to 35 in 0.5 steps with one decimal.
        /// RP runs from 0 to 99, and CP from 0 to 990 in steps of 10.
        /// </summary>
        private NumericUpDown field_CT;
        private NumericUpDown field_RP;
        private NumericUpDown field_RT;
        private NumericUpDown field_CP;
        private NumericUpDown field_MT;
        private NumericUpDown field_AT;
        private LinkLabel label_CT;
        private LinkLabel label_RP;
        private LinkLabel label_RT;
        private LinkLabel label_CP;
        private LinkLabel label_MT;
        private LinkLabel unit_RT;
        private LinkLabel unit_CT;
        private LinkLabel unit_RP;
        private LinkLabel unit_CP;
        private LinkLabel unit_MT;
        private LinkLabel unit_AT;
        private LinkLabel label_AT;
        private LinkLabel label_inschakelenOpBeweging;
        private CheckBox cbInschakelenOpBeweging;
        private Label label_energyWarning;
        private ToolTip toolTipEnergyWarning;
        private ComboBox cbVerwarmingsprofiel;
        private ComboBox cbLichtgevoeligheid;
        private ComboBox cbPIRgevoelighied;
        private LinkLabel label_lichtgevoeligheid;
        private LinkLabel label_PIRgevoelighied;
        private LinkLabel label_verwarmingsprofiel;
        /// <summary>
        /// Assigned only in UpdateFields from ThermostatData.Parameters. Every ValueChanged,
        /// CheckedChanged and SelectionChangeCommitted handler writes through it.
        /// </summary>
        private Parameters m_parameters;

        /// <summary>
        /// The component container is disposed only on an explicit dispose, not from a finalizer.
        /// The base class then disposes the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Designer layout. BeginInit/EndInit around the NumericUpDown setup let Minimum, Maximum
        /// and Value be set in any order without range checks in between. Each SetChildIndex(…, 0)
        /// brings a control to the front, so the last one called ends on top. The save button and
        /// the menu arrows and labels come from the base class.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.field_CT = new System.Windows.Forms.NumericUpDown();
            this.field_RP = new System.Windows.Forms.NumericUpDown();
            this.field_RT = new System.Windows.Forms.NumericUpDown();
            this.field_CP = new System.Windows.Forms.NumericUpDown();
            this.field_MT = new System.Windows.Forms.NumericUpDown();
            this.field_AT = new System.Windows.Forms.NumericUpDown();
            this.label_CT = new System.Windows.Forms.LinkLabel();
            this.label_RP = new System.Windows.Forms.LinkLabel();
            this.label_RT = new System.Windows.Forms.LinkLabel();
            this.label_CP = new System.Windows.Forms.LinkLabel();
            this.label_MT = new System.Windows.Forms.LinkLabel();
            this.unit_RT = new System.Windows.Forms.LinkLabel();
            this.unit_CT = new System.Windows.Forms.LinkLabel();
            this.unit_RP = new System.Windows.Forms.LinkLabel();
            this.unit_CP = new System.Windows.Forms.LinkLabel();
            this.unit_MT = new System.Windows.Forms.LinkLabel();
            this.unit_AT = new System.Windows.Forms.LinkLabel();
            this.label_AT = new System.Windows.Forms.LinkLabel();
            this.label_inschakelenOpBeweging = new System.Windows.Forms.LinkLabel();
            this.cbInschakelenOpBeweging = new System.Windows.Forms.CheckBox();
            this.label_energyWarning = new System.Windows.Forms.Label();
            this.toolTipEnergyWarning = new System.Windows.Forms.ToolTip(this.components);
            this.cbVerwarmingsprofiel = new System.Windows.Forms.ComboBox();
            this.cbLichtgevoeligheid = new System.Windows.Forms.ComboBox();
            this.cbPIRgevoelighied = new System.Windows.Forms.ComboBox();
            this.label_lichtgevoeligheid = new System.Windows.Forms.LinkLabel();
            this.label_PIRgevoelighied = new System.Windows.Forms.LinkLabel();
            this.label_verwarmingsprofiel = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.field_CT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.field_RP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.field_RT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.field_CP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.field_MT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.field_AT)).BeginInit();
            this.SuspendLayout();
            // 
            // button_SaveSettings
            // 
            this.button_SaveSettings.BackgroundImage = global::ThermWin.Properties.Resources.button;
            this.button_SaveSettings.FlatAppearance.BorderSize = 0;
            this.button_SaveSettings.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.button_SaveSettings.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.button_SaveSettings.TabIndex = 17;
            this.button_SaveSettings.Text = "Wijzigingen opslaan";
            this.button_SaveSettings.Click += new System.EventHandler(this.button_SaveSettings_Click);
            //
            // field_CT
            //
            this.field_CT.DecimalPlaces = 1;
            this.field_CT.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.field_CT.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.field_CT.Location = new System.Drawing.Point(642, 156);
            this.field_CT.Maximum = new decimal(new int[] {
            35,
            0,
            0,
            0});
            this.field_CT.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.field_CT.Name = "field_CT";
            this.field_CT.Size = new System.Drawing.Size(61, 23);
            this.field_CT.TabIndex = 15;
            this.field_CT.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.field_CT.ValueChanged += new System.EventHandler(this.field_CT_ValueChanged);
            this.field_CT.Validating += new System.ComponentModel.CancelEventHandler(this.field_CT_Validating);
            //             
            // field_RP             
            //             
            this.field_RP.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.field_RP.Location = new System.Drawing.Point(642, 243);
            this.field_RP.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.field_RP.Name = "field_RP";
            this.field_RP.Size = new System.Drawing.Size(61, 23);
            this.field_RP.TabIndex = 14;
            this.field_RP.ValueChanged += new System.EventHandler(this.field_RP_ValueChanged);
            this.field_RP.Validating += new System.ComponentModel.CancelEventHandler(this.field_RP_Validating);
            //             
            // field_RT             
            //             
            this.field_RT.DecimalPlaces = 1;
            this.field_RT.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.field_RT.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.field_RT.Location = new System.Drawing.Point(642, 214);
            this.field_RT.Maximum = new decimal(new int[] {
            35,
            0,
            0,
            0});
            this.field_RT.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.field_RT.Name = "field_RT";
            this.field_RT.Size = new System.Drawing.Size(61, 23);
            this.field_RT.TabIndex = 13;
            this.field_RT.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.field_RT.ValueChanged += new System.EventHandler(this.field_RT_ValueChanged);
            this.field_RT.Validating += new System.ComponentModel.CancelEventHandler(this.field_RT_Validating);
            //             
            // field_CP             
            //             
            this.field_CP.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.field_CP.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.field_CP.Location = new System.Drawing.Point(642, 185);
            this.field_CP.Maximum = new decimal(new int[] {
            990,
            0,
            0,
            0});
            this.field_CP.Name = "field_CP";
            this.field_CP.Size = new System.Drawing.Size(61, 23);
            this.field_CP.TabIndex = 12;
            this.field_CP.ValueChanged += new System.EventHandler(this.field_CP_ValueChanged);
            this.field_CP.Validating += new System.ComponentModel.CancelEventHandler(this.field_CP_Validating);
            //             
            // field_MT             
            //             
            this.field_MT.DecimalPlaces = 1;
            this.field_MT.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.field_MT.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.field_MT.Location = new System.Drawing.Point(642, 301);
            this.field_MT.Maximum = new decimal(new int[] {
            35,
            0,
            0,
            0});
            this.field_MT.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.field_MT.Name = "field_MT";
            this.field_MT.Size = new System.Drawing.Size(61, 23);
            this.field_MT.TabIndex = 11;
            this.field_MT.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.field_MT.ValueChanged += new System.EventHandler(this.field_MT_ValueChanged);
            this.field_MT.Validating += new System.ComponentModel.CancelEventHandler(this.field_MT_Validating);
            //             
            // field_AT             
            //             
            this.field_AT.DecimalPlaces = 1;
            this.field_AT.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.field_AT.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.field_AT.Location = new System.Drawing.Point(642, 272);
            this.field_AT.Maximum = new decimal(new int[] {
            35,
            0,
            0,
            0});
            this.field_AT.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.field_AT.Name = "field_AT";
            this.field_AT.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.field_AT.Size = new System.Drawing.Size(61, 23);
            this.field_AT.TabIndex = 10;
            this.field_AT.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.field_AT.ValueChanged += new System.EventHandler(this.field_AT_ValueChanged);
            this.field_AT.Validating += new System.ComponentModel.CancelEventHandler(this.field_AT_Validating);
            //            
            // label_CT            
            //            
            this.label_CT.AutoSize = true;
            this.label_CT.BackColor = System.Drawing.Color.Transparent;
            this.label_CT.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_CT.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label_CT.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
            this.label_CT.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.label_CT.LinkColor = System.Drawing.Color.Black;
            this.label_CT.Location = new System.Drawing.Point(387, 156);
            this.label_CT.Name = "label_CT";
            this.label_CT.Size = new System.Drawing.Size(174, 18);
            this.label_CT.TabIndex = 12;
            this.label_CT.Text = "Comforttemperatuur";
            //            
            // label_RP            
            //            
            this.label_RP.AutoSize = true;
            this.label_RP.BackColor = System.Drawing.Color.Transparent;
            this.label_RP.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_RP.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label_RP.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
            this.label_RP.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.label_RP.LinkColor = System.Drawing.Color.Black;
            this.label_RP.Location = new System.Drawing.Point(387, 243);
            this.label_RP.Name = "label_RP";
            this.label_RP.Size = new System.Drawing.Size(135, 18);
            this.label_RP.TabIndex = 13;
            this.label_RP.Text = "Bespaarperiode";
            //            
            // label_RT            
            //            
            this.label_RT.AutoSize = true;
            this.label_RT.BackColor = System.Drawing.Color.Transparent;
            this.label_RT.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_RT.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label_RT.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
            this.label_RT.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.label_RT.LinkColor = System.Drawing.Color.Black;
            this.label_RT.Location = new System.Drawing.Point(387, 214);
            this.label_RT.Name = "label_RT";
            this.label_RT.Size = new System.Drawing.Size(175, 18);
            this.label_RT.TabIndex = 14;
            this.label_RT.Text = "Bespaartemperatuur";
            //            
            // label_CP            
            //            
            this.label_CP.AutoSize = true;
            this.label_CP.BackColor = System.Drawing.Color.Transparent;
            this.label_CP.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_CP.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label_CP.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
            this.label_CP.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.label_CP.LinkColor = System.Drawing.Color.Black;
            this.label_CP.Location = new System.Drawing.Point(387, 185);
            this.label_CP.Name = "label_CP";
            this.label_CP.Size = new System.Drawing.Size(134, 18);
            this.label_CP.TabIndex = 5;
            this.label_CP.Text = "Comfortperiode";
            //            
            // label_MT            
            //            
            this.label_MT.AutoSize = true;
            this.label_MT.BackColor = System.Drawing.Color.Transparent;
            this.label_MT.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_MT.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label_MT.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
            this.label_MT.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.label_MT.LinkColor = System.Drawing.Color.Black;
            this.label_MT.Location = new System.Drawing.Point(387, 301);
            this.label_MT.Name = "label_MT";
            this.label_MT.Size = new System.Drawing.Size(186, 18);
            this.label_MT.TabIndex = 6;
            this.label_MT.Text = "Maximumtemperatuur";
            //            
            // unit_RT            
            //            
            this.unit_RT.ActiveLinkColor = System.Drawing.Color.Black;
            this.unit_RT.AutoSize = true;
            this.unit_RT.BackColor = System.Drawing.Color.Transparent;
            this.unit_RT.CausesValidation = false;
            this.unit_RT.DisabledLinkColor = System.Drawing.Color.Black;
            this.unit_RT.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.unit_RT.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.unit_RT.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
            this.unit_RT.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.unit_RT.LinkColor = System.Drawing.Color.Black;
            this.unit_RT.Location = new System.Drawing.Point(773, 214);
            this.unit_RT.Name = "unit_RT";
            this.unit_RT.Size = new System.Drawing.Size(28, 18);
            this.unit_RT.TabIndex = 3;
            this.unit_RT.Text = "°C";
            //            
            // unit_CT            
            //            
            this.unit_CT.ActiveLinkColor = System.Drawing.Color.Black;
            this.unit_CT.AutoSize = true;
            this.unit_CT.BackColor = System.Drawing.Color.Transparent;
            this.unit_CT.CausesValidation = false;
            this.unit_CT.DisabledLinkColor = System.Drawing.Color.Black;
            this.unit_CT.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.unit_CT.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.unit_CT.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
            this.unit_CT.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.unit_CT.LinkColor = System.Drawing.Color.Black;
            this.unit_CT.Location = new System.Drawing.Point(773, 156);
            this.unit_CT.Name = "unit_CT";
            this.unit_CT.Size = new System.Drawing.Size(28, 18);
            this.unit_CT.TabIndex = 4;
            this.unit_CT.Text = "°C";
            //            
            // unit_RP            
            //            
            this.unit_RP.ActiveLinkColor = System.Drawing.Color.Black;
            this.unit_RP.AutoSize = true;
            this.unit_RP.BackColor = System.Drawing.Color.Transparent;
            this.unit_RP.CausesValidation = false;
            this.unit_RP.DisabledLinkColor = System.Drawing.Color.Black;
            this.unit_RP.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.unit_RP.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.unit_RP.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
            this.unit_RP.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.unit_RP.LinkColor = System.Drawing.Color.Black;
            this.unit_RP.Location = new System.Drawing.Point(774, 243);
            this.unit_RP.Name = "unit_RP";
            this.unit_RP.Size = new System.Drawing.Size(44, 18);
            this.unit_RP.TabIndex = 7;
            this.unit_RP.Text = "uren";
            //            
            // unit_CP            
            //            
            this.unit_CP.ActiveLinkColor = System.Drawing.Color.Black;
            this.unit_CP.AutoSize = true;
            this.unit_CP.BackColor = System.Drawing.Color.Transparent;
            this.unit_CP.CausesValidation = false;
            this.unit_CP.DisabledLinkColor = System.Drawing.Color.Black;
            this.unit_CP.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.unit_CP.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.unit_CP.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
            this.unit_CP.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.unit_CP.LinkColor = System.Drawing.Color.Black;
            this.unit_CP.Location = new System.Drawing.Point(773, 185);
            this.unit_CP.Name = "unit_CP";
            this.unit_CP.Size = new System.Drawing.Size(44, 18);
            this.unit_CP.TabIndex = 10;
            this.unit_CP.Text = "min.";
            //            
            // unit_MT            
            //            
            this.unit_MT.ActiveLinkColor = System.Drawing.Color.Black;
            this.unit_MT.AutoSize = true;
            this.unit_MT.BackColor = System.Drawing.Color.Transparent;
            this.unit_MT.CausesValidation = false;
            this.unit_MT.DisabledLinkColor = System.Drawing.Color.Black;
            this.unit_MT.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.unit_MT.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.unit_MT.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
            this.unit_MT.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.unit_MT.LinkColor = System.Drawing.Color.Black;
            this.unit_MT.Location = new System.Drawing.Point(773, 299);
            this.unit_MT.Name = "unit_MT";
            this.unit_MT.Size = new System.Drawing.Size(28, 18);
            this.unit_MT.TabIndex = 11;
            this.unit_MT.Text = "°C";
            //            
            // unit_AT            
            //            
            this.unit_AT.ActiveLinkColor = System.Drawing.Color.Black;
            this.unit_AT.AutoSize = true;
            this.unit_AT.BackColor = System.Drawing.Color.Transparent;
            this.unit_AT.CausesValidation = false;
            this.unit_AT.DisabledLinkColor = System.Drawing.Color.Black;
            this.unit_AT.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.unit_AT.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.unit_AT.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
            this.unit_AT.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.unit_AT.LinkColor = System.Drawing.Color.Black;
            this.unit_AT.Location = new System.Drawing.Point(773, 272);
            this.unit_AT.Name = "unit_AT";
            this.unit_AT.Size = new System.Drawing.Size(28, 18);
            this.unit_AT.TabIndex = 8;
            this.unit_AT.Text = "°C";
            //            
            // label_AT            
            //            
            this.label_AT.ActiveLinkColor = System.Drawing.Color.Black;
            this.label_AT.AutoSize = true;
            this.label_AT.BackColor = System.Drawing.Color.Transparent;
            this.label_AT.CausesValidation = false;
            this.label_AT.DisabledLinkColor = System.Drawing.Color.Black;
            this.label_AT.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_AT.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label_AT.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
            this.label_AT.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.label_AT.LinkColor = System.Drawing.Color.Black;
            this.label_AT.Location = new System.Drawing.Point(387, 272);
            this.label_AT.Name = "label_AT";
            this.label_AT.Size = new System.Drawing.Size(195, 18);
            this.label_AT.TabIndex = 9;
            this.label_AT.Text = "Lang-weg-temperatuur";
            this.label_AT.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.label_AT_LinkClicked);
            //
            // label_inschakelenOpBeweging
            //            
            this.label_inschakelenOpBeweging.BackColor = System.Drawing.Color.Transparent;
            this.label_inschakelenOpBeweging.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_inschakelenOpBeweging.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label_inschakelenOpBeweging.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
            this.label_inschakelenOpBeweging.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.label_inschakelenOpBeweging.LinkColor = System.Drawing.Color.Black;
            this.label_inschakelenOpBeweging.Location = new System.Drawing.Point(383, 492);
            this.label_inschakelenOpBeweging.Size = new System.Drawing.Size(317, 37);
            this.label_inschakelenOpBeweging.Name = "label_inschakelenOpBeweging";
            this.label_inschakelenOpBeweging.TabIndex = 21;
            this.label_inschakelenOpBeweging.Text = "Start Comfort bij beweging (vanuit bespaar)";
            //
            // cbInschakelenOpBeweging
            //            
            this.cbInschakelenOpBeweging.AutoSize = true;
            this.cbInschakelenOpBeweging.Font = new System.Drawing.Font("Verdana", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbInschakelenOpBeweging.Location = new System.Drawing.Point(706, 495);
            this.cbInschakelenOpBeweging.Size = new System.Drawing.Size(15, 14);
            this.cbInschakelenOpBeweging.Name = "cbInschakelenOpBeweging";
            this.cbInschakelenOpBeweging.TabIndex = 16;
            this.toolTipEnergyWarning.SetToolTip(this.cbInschakelenOpBeweging, "Let op! De funktie heeft een negatieve invloed op de energiebesparing");
            this.cbInschakelenOpBeweging.UseVisualStyleBackColor = true;
            this.cbInschakelenOpBeweging.CheckedChanged += new System.EventHandler(this.cbInschakelenOpBeweging_CheckedChanged);
            //
            // label_energyWarning
            //            
            this.label_energyWarning.AutoSize = true;
            this.label_energyWarning.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_energyWarning.ForeColor = System.Drawing.Color.Red;
            this.label_energyWarning.Location = new System.Drawing.Point(384, 512);
            this.label_energyWarning.Name = "label_energyWarning";
            this.label_energyWarning.Size = new System.Drawing.Size(423, 13);
            this.label_energyWarning.TabIndex = 22;
            this.label_energyWarning.Text = "Let op! Deze functie heeft een negatieve invloed op de energiebesparing";
            this.toolTipEnergyWarning.SetToolTip(this.label_energyWarning, "Let op! De funktie heeft een negatieve invloed op de energiebesparing");
            //
            // toolTipEnergyWarning
            //            
            this.toolTipEnergyWarning.AutomaticDelay = 200;
            this.toolTipEnergyWarning.IsBalloon = true;
            this.toolTipEnergyWarning.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Warning;
            //
            // cbVerwarmingsprofiel
            //            
            this.cbVerwarmingsprofiel.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbVerwarmingsprofiel.FormattingEnabled = true;
            this.cbVerwarmingsprofiel.Items.AddRange(new object[] {
            "luchtverwarming",
            "radiatoren",
            "vloerverwarming+radiatoren",
            "vloerverwarming"});
            this.cbVerwarmingsprofiel.Location = new System.Drawing.Point(642, 420);
            this.cbVerwarmingsprofiel.Name = "cbVerwarmingsprofiel";
            this.cbVerwarmingsprofiel.Size = new System.Drawing.Size(206, 24);
            this.cbVerwarmingsprofiel.TabIndex = 23;
            this.cbVerwarmingsprofiel.Text = "radiatoren";
            this.cbVerwarmingsprofiel.SelectionChangeCommitted += new System.EventHandler(this.cbVerwarmingsprofiel_SelectionChangeCommitted);

            //
            // cbLichtgevoeligheid
            //            
            this.cbLichtgevoeligheid.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbLichtgevoeligheid.FormattingEnabled = true;
            this.cbLichtgevoeligheid.Items.AddRange(new object[] {
            "hoog",
            "normaal",
            "laag"});
            this.cbLichtgevoeligheid.Location = new System.Drawing.Point(642, 360);
            this.cbLichtgevoeligheid.Name = "cbLichtgevoeligheid";
            this.cbLichtgevoeligheid.Size = new System.Drawing.Size(206, 24);
            this.cbLichtgevoeligheid.MaxDropDownItems = 3;
            this.cbLichtgevoeligheid.TabIndex = 24;
            this.cbLichtgevoeligheid.Text = "normaal";
            this.cbLichtgevoeligheid.SelectionChangeCommitted += new System.EventHandler(this.cbLichtgevoeligheid_SelectionChangeCommitted);

            //
            // cbPIRgevoelighied
            //            
            this.cbPIRgevoelighied.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbPIRgevoelighied.FormattingEnabled = true;
            this.cbPIRgevoelighied.Items.AddRange(new object[] {
            "hoog",
            "normaal",
            "laag"});
            this.cbPIRgevoelighied.Location = new System.Drawing.Point(642, 390);
            this.cbPIRgevoelighied.Name = "cbPIRgevoelighied";
            this.cbPIRgevoelighied.Size = new System.Drawing.Size(206, 24);
            this.cbPIRgevoelighied.TabIndex = 25;
            this.cbPIRgevoelighied.Text = "normaal";
            this.cbPIRgevoelighied.SelectionChangeCommitted += new System.EventHandler(this.cbPIRgevoelighied_SelectionChangeCommitted);

            //            
            // label_lichtgevoeligheid            
            //            
            this.label_lichtgevoeligheid.AutoSize = true;
            this.label_lichtgevoeligheid.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_lichtgevoeligheid.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
            this.label_lichtgevoeligheid.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.label_lichtgevoeligheid.LinkColor = System.Drawing.Color.Black;
            this.label_lichtgevoeligheid.Location = new System.Drawing.Point(387, 360);
            this.label_lichtgevoeligheid.Name = "label_lichtgevoeligheid";
            this.label_lichtgevoeligheid.Size = new System.Drawing.Size(151, 18);
            this.label_lichtgevoeligheid.TabIndex = 26;
            this.label_lichtgevoeligheid.Text = "Lichtgevoeligheid";
            //            
            // label_PIRgevoelighied            
            //            
            this.label_PIRgevoelighied.AutoSize = true;
            this.label_PIRgevoelighied.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_PIRgevoelighied.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
            this.label_PIRgevoelighied.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.label_PIRgevoelighied.LinkColor = System.Drawing.Color.Black;
            this.label_PIRgevoelighied.Location = new System.Drawing.Point(387, 390);
            this.label_PIRgevoelighied.Name = "label_PIRgevoelighied";
            this.label_PIRgevoelighied.Size = new System.Drawing.Size(200, 18);
            this.label_PIRgevoelighied.TabIndex = 27;
            this.label_PIRgevoelighied.Text = "Bewegingsgevoeligheid";
            //            
            // label_verwarmingsprofiel           
            //            
            this.label_verwarmingsprofiel.AutoSize = true;
            this.label_verwarmingsprofiel.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_verwarmingsprofiel.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
            this.label_verwarmingsprofiel.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.label_verwarmingsprofiel.LinkColor = System.Drawing.Color.Black;
            this.label_verwarmingsprofiel.Location = new System.Drawing.Point(387, 420);
            this.label_verwarmingsprofiel.Name = "label_verwarmingsprofiel";
            this.label_verwarmingsprofiel.Size = new System.Drawing.Size(165, 18);
            this.label_verwarmingsprofiel.TabIndex = 28;
            this.label_verwarmingsprofiel.Text = "Verwarmingsprofiel";

            //            
            // ScreenBasicSettingsControl
            //            
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackgroundImage = global::ThermWin.Properties.Resources.Configurator_Basic_Settings;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Controls.Add(this.label_verwarmingsprofiel);
            this.Controls.Add(this.label_PIRgevoelighied);
            this.Controls.Add(this.label_lichtgevoeligheid);
            this.Controls.Add(this.cbPIRgevoelighied);
            this.Controls.Add(this.cbLichtgevoeligheid);
            this.Controls.Add(this.cbVerwarmingsprofiel);
            this.Controls.Add(this.label_energyWarning);
            this.Controls.Add(this.cbInschakelenOpBeweging);
            this.Controls.Add(this.label_inschakelenOpBeweging);
            this.Controls.Add(this.field_CT);
            this.Controls.Add(this.field_RP);
            this.Controls.Add(this.field_RT);
            this.Controls.Add(this.field_CP);
            this.Controls.Add(this.field_MT);
            this.Controls.Add(this.field_AT);
            this.Controls.Add(this.label_CT);
            this.Controls.Add(this.label_RP);
            this.Controls.Add(this.label_RT);
            this.Controls.Add(this.label_CP);
            this.Controls.Add(this.label_MT);
            this.Controls.Add(this.unit_RT);
            this.Controls.Add(this.unit_CT);
            this.Controls.Add(this.unit_RP);
            this.Controls.Add(this.unit_CP);
            this.Controls.Add(this.unit_MT);
            this.Controls.Add(this.unit_AT);
            this.Controls.Add(this.label_AT);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ScreenBasicSettingsControl";
            this.Size = new System.Drawing.Size(1014, 718);
            this.Load += new System.EventHandler(this.BasicSettingsControl_Load);
            this.Validated += new System.EventHandler(this.BasicSettingsControl_Validated);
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
            this.Controls.SetChildIndex(this.label_AT, 0);
            this.Controls.SetChildIndex(this.unit_AT, 0);
            this.Controls.SetChildIndex(this.unit_MT, 0);
            this.Controls.SetChildIndex(this.unit_CP, 0);
            this.Controls.SetChildIndex(this.unit_RP, 0);
            this.Controls.SetChildIndex(this.unit_CT, 0);
            this.Controls.SetChildIndex(this.unit_RT, 0);
            this.Controls.SetChildIndex(this.label_MT, 0);
            this.Controls.SetChildIndex(this.label_CP, 0);
            this.Controls.SetChildIndex(this.label_RT, 0);
            this.Controls.SetChildIndex(this.label_RP, 0);
            this.Controls.SetChildIndex(this.label_CT, 0);
            this.Controls.SetChildIndex(this.field_AT, 0);
            this.Controls.SetChildIndex(this.field_MT, 0);
            this.Controls.SetChildIndex(this.field_CP, 0);
            this.Controls.SetChildIndex(this.field_RT, 0);
            this.Controls.SetChildIndex(this.field_RP, 0);
            this.Controls.SetChildIndex(this.field_CT, 0);
            this.Controls.SetChildIndex(this.label_inschakelenOpBeweging, 0);
            this.Controls.SetChildIndex(this.cbInschakelenOpBeweging, 0);
            this.Controls.SetChildIndex(this.label_energyWarning, 0);
            this.Controls.SetChildIndex(this.cbVerwarmingsprofiel, 0);
            this.Controls.SetChildIndex(this.cbLichtgevoeligheid, 0);
            this.Controls.SetChildIndex(this.cbPIRgevoelighied, 0);
            this.Controls.SetChildIndex(this.label_lichtgevoeligheid, 0);
            this.Controls.SetChildIndex(this.label_PIRgevoelighied, 0);
            this.Controls.SetChildIndex(this.label_verwarmingsprofiel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.field_CT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.field_RP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.field_RT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.field_CP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.field_MT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.field_AT)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// InitializeComponent must run first, because every control used below is created there.
        /// The scale goes to setDpiXScale before any setFont call, and each control's font is
        /// replaced with what setFont returns.
        /// </summary>
        public ScreenBasicSettingsControl(float dpiScale)
        {
            InitializeComponent();
            // The inherited save button is made visible on this screen. Its Click handler was
            // wired in InitializeComponent.
            button_SaveSettings.Visible = true;
            HighlightMenuItem(MenuItem.BasicSettings);
            // use base version!!!
            setDpiXScale(dpiScale);
            setMenuDpiScaling();
            // individually change fonts and position of all labels to have them dynamically scale. 
            label_AT.Font = setFont(label_AT.Font);
            label_CP.Font = setFont(label_CP.Font);
            label_CT.Font = setFont(label_CT.Font);
            label_inschakelenOpBeweging.Font = setFont(label_inschakelenOpBeweging.Font);
            label_MT.Font = setFont(label_MT.Font);
            label_RP.Font = setFont(label_RP.Font);
            label_RT.Font = setFont(label_RT.Font);
            label_energyWarning.Font = setFont(label_energyWarning.Font);

            // Fields, unit labels and combo boxes need the same treatment; a control not listed
            // here keeps its designer font size.
            field_AT.Font = setFont(field_AT.Font);
            field_CP.Font = setFont(field_CP.Font);
            field_CT.Font = setFont(field_CT.Font);
            field_MT.Font = setFont(field_MT.Font);
            field_RP.Font = setFont(field_RP.Font);
            field_RT.Font = setFont(field_RT.Font);
            unit_RT.Font = setFont(unit_RT.Font);
            unit_CT.Font = setFont(unit_CT.Font);
            unit_RP.Font = setFont(unit_RP.Font);
            unit_CP.Font = setFont(unit_CP.Font);
            unit_MT.Font = setFont(unit_MT.Font);
            unit_AT.Font = setFont(unit_AT.Font);
            label_lichtgevoeligheid.Font = setFont(label_lichtgevoeligheid.Font);
            label_PIRgevoelighied.Font = setFont(label_PIRgevoelighied.Font);
            label_verwarmingsprofiel.Font = setFont(label_verwarmingsprofiel.Font);
            cbLichtgevoeligheid.Font = setFont(cbLichtgevoeligheid.Font);
            cbPIRgevoelighied.Font = setFont(cbPIRgevoelighied.Font);
            cbVerwarmingsprofiel.Font = setFont(cbVerwarmingsprofiel.Font);
            // The save button is inherited from the base class but gets the same font treatment as
            // this screen's controls.
            button_SaveSettings.Font = setFont(button_SaveSettings.Font);


        }

        /// <summary>
        /// Fills every control from the current parameters each time the screen loads, so stale
        /// control values from an earlier load are overwritten.
        /// </summary>
        private void BasicSettingsControl_Load(object sender, EventArgs e)
        {
            UpdateFields();
            // Set focus to this control, so that NumericUpDown controls don't have the focus at start-up
            this.Focus();
        }
        /// <summary>
        /// The base SetSkin runs first. Then textColor is applied to the labels, numeric fields,
        /// unit labels and checkbox. The three lists, their labels and the red warning label keep
        /// their own colours.
        /// </summary>
        public override void SetSkin(bool icytest)
        {
            base.SetSkin(icytest);
            label_AT.ForeColor = textColor;
            label_MT.ForeColor = textColor;
            label_CP.ForeColor = textColor;
            label_RT.ForeColor = textColor;
            label_RP.ForeColor = textColor;
            label_CT.ForeColor = textColor;
            label_inschakelenOpBeweging.ForeColor = textColor;

            field_AT.ForeColor = textColor;
            field_MT.ForeColor = textColor;
            field_CP.ForeColor = textColor;
            field_RT.ForeColor = textColor;
            field_RP.ForeColor = textColor;
            field_CT.ForeColor = textColor;
            cbInschakelenOpBeweging.ForeColor = textColor;

            unit_AT.ForeColor = textColor;
            unit_MT.ForeColor = textColor;
            unit_CP.ForeColor = textColor;
            unit_RT.ForeColor = textColor;
            unit_RP.ForeColor = textColor;
            unit_CT.ForeColor = textColor;

        }

        /// <summary>
        /// Public and overridden, so it can be called again to refresh the screen after the
        /// parameters change.
        /// </summary>
        public override void UpdateFields()
        {
            // Must be assigned before any field is set, because every ValueChanged handler writes
            // through m_parameters.
            m_parameters = ThermostatData.Parameters;
            if (m_parameters == null)
            {
                field_AT.Value = 0.0M;
                field_MT.Value = 0.0M;
                field_CP.Value = 0;
                field_CT.Value = 0.0M;
                field_RP.Value = 0;
                field_RT.Value = 0.0M;
                cbInschakelenOpBeweging.Checked = false;
            }
            else
            {
                // The four assignments share one try block. If a later temperature fails, the
                // earlier ones are already set, and the catch then overwrites all four, in the
                // order AT, MT, CT, RT.
                try
                {
                    // Each assignment raises ValueChanged, which rounds the value and writes it
                    // back into m_parameters, so loading also normalises the stored temperatures.
                    field_AT.Value = m_parameters.AntiFrostTemp;
                    field_MT.Value = m_parameters.MaxTemp;
                    field_CT.Value = m_parameters.ComfortTemp;
                    field_RT.Value = m_parameters.RestTemp;
                }
                catch (ArgumentOutOfRangeException)
                {
                    // Any temperature outside 5 to 35 resets all four, and these defaults reach
                    // m_parameters through ValueChanged.
                    field_AT.Value = 7;
                    field_MT.Value = 35;
                    field_CT.Value = 20;
                    field_RT.Value = 17;
                }

                try
                {
                    // The field shows minutes, ten per ComfortTime unit; its maximum of 990 allows
                    // ComfortTime up to 99.
                    field_CP.Value = m_parameters.ComfortTime * 10;
                    // RestTime needs no scaling because the field already counts whole hours from
                    // 0 to 99.
                    field_RP.Value = m_parameters.RestTime;
                }
                catch (ArgumentOutOfRangeException)
                {
                    // Both periods fall back together, 120 minutes and 12 hours, even when only
                    // one was out of range.
                    field_CP.Value = 120;
                    field_RP.Value = 12;
                }
                // Setting Checked raises CheckedChanged only when the state changes, and that
                // handler writes the same value back into SwitchOnPIR.
                cbInschakelenOpBeweging.Checked = m_parameters.SwitchOnPIR;
                // lichtgevoeligheid
                if (m_parameters.LightSensitive == Parameters.LIGHTSENSITIVE_HIGH)
                {
                    // Any value other than high or low is shown as "normaal".
                    cbLichtgevoeligheid.Text = "hoog";
                }
                else if (m_parameters.LightSensitive == Parameters.LIGHTSENSITIVE_LOW)
                {
                    cbLichtgevoeligheid.Text = "laag";
                }
                else
                {
                    // Setting Text does not raise SelectionChangeCommitted, which fires only on a
                    // user commit. So unlike the numeric fields, loading the lists writes nothing
                    // back into m_parameters.
                    cbLichtgevoeligheid.Text = "normaal";
                }
                // PIR gevoelighied
                if (m_parameters.MotionHysteresis == Parameters.MOTIONHYSTERESIS_HIGH)
                {
                    cbPIRgevoelighied.Text = "hoog";
                }
                else if (m_parameters.MotionHysteresis == Parameters.MOTIONHYSTERESIS_LOW)
                {
                    cbPIRgevoelighied.Text = "laag";
                }
                else
                {
                    cbPIRgevoelighied.Text = "normaal";
                }
                // Verwarmings Profiel
                if (m_parameters.HeaterOnMin == Parameters.HEATERON_LUCHTVERWARMING &&
                    m_parameters.HeaterOffMin == Parameters.HEATEROFF_LUCHTVERWARMING)
                {
                    // Both the on and off minimums must match a profile; a mismatched pair falls
                    // through to "radiatoren".
                    cbVerwarmingsprofiel.Text = "luchtverwarming";
                }
                else if(m_parameters.HeaterOnMin == Parameters.HEATERON_VLOERVERWARMING_RADIATOREN &&
                    m_parameters.HeaterOffMin == Parameters.HEATEROFF_VLOERVERWARMING_RADIATOREN)
                {
                    cbVerwarmingsprofiel.Text = "vloerverwarming+radiatoren";
                }
                else if(m_parameters.HeaterOnMin == Parameters.HEATERON_VLOERVERWARMING &&
                    m_parameters.HeaterOffMin == Parameters.HEATEROFF_VLOERVERWARMING)
                {
                    cbVerwarmingsprofiel.Text = "vloerverwarming";
                }
                else
                {
                    // A profile shown as radiatoren by fallback leaves HeaterOnMin and
                    // HeaterOffMin unchanged until the user commits a selection.
                    cbVerwarmingsprofiel.Text = "radiatoren";
                }
                
            }
            // Cleared in both branches, after all fields are filled.
            this.UseWaitCursor = false;
        }

        private void BasicSettingsControl_Validated(object sender, EventArgs e)
        {
        }

        private void field_AT_ValueChanged(object sender, EventArgs e)
        {
            // Rounds to the nearest half degree: 20.3 gives (int)(40.6 + 0.5) = 41, so 20.5, and
            // 20.2 gives 40, so 20.0. Writing Value back raises ValueChanged once more, which then
            // finds a value already on a half step and stops.
            field_AT.Value = (int)(field_AT.Value * 2.0m + 0.5m) / 2.0m;
            // Storing after rounding means AntiFrostTemp only ever receives values on a
            // half-degree step inside the field's 5 to 35 range.
            m_parameters.AntiFrostTemp = field_AT.Value;
        }

        private void field_MT_ValueChanged(object sender, EventArgs e)
        {
            // Same half-degree rounding as field_AT before the value is stored.
            field_MT.Value = (int)(field_MT.Value * 2.0m + 0.5m) / 2.0m;
            // With the field limited to 35, MaxTemp never rises above 35 from this screen.
            m_parameters.MaxTemp = field_MT.Value;
        }

        private void field_CP_ValueChanged(object sender, EventArgs e)
        {
            // ComfortTime is held in ten-minute units while the field shows minutes, so typing 125
            // stores 12 and the field is reset to 120. The write-back re-enters this handler with
            // 120, which stores 12 again and ends.
            m_parameters.ComfortTime = (int)field_CP.Value / 10;
            // The integer division drops any remainder. For example, 129 stores 12 and shows 120,
            // and values under 10 store 0.
            field_CP.Value = m_parameters.ComfortTime * 10;
        }

        private void field_RT_ValueChanged(object sender, EventArgs e)
        {
            // Same half-degree rounding as field_AT before the value is stored.
            field_RT.Value = (int)(field_RT.Value * 2.0m + 0.5m) / 2.0m;
            // RestTemp is stored after rounding, so field_RT_Validating later compares values
            // already on half steps.
            m_parameters.RestTemp = field_RT.Value;
        }

        private void field_RP_ValueChanged(object sender, EventArgs e)
        {
            // RestTime is stored in whole hours, 0 to 99, with no scaling.
            m_parameters.RestTime = (int)field_RP.Value;
        }
        private void field_CT_ValueChanged(object sender, EventArgs e)
        {
            // Same half-degree rounding as field_AT before the value is stored.
            field_CT.Value = (int)(field_CT.Value * 2.0m + 0.5m) / 2.0m;
            // ComfortTemp is stored after rounding, before CT's Validating handler compares it
            // with AT and MT.
            m_parameters.ComfortTemp = field_CT.Value;
        }

         /// <summary>
         /// Raising AT pushes MT, CT and RT up so AT stays the lowest of the four. Each assignment
         /// here runs that field's ValueChanged and so updates m_parameters.
         /// </summary>
         private void field_AT_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // AT is limiting value
            if (field_AT.Value > field_MT.Value) field_MT.Value = field_AT.Value;
            // Example: with AT 22, MT 21, CT 20 and RT 18, all three become 22. Each raise runs
            // that field's ValueChanged and updates m_parameters.
            if (field_AT.Value > field_CT.Value) field_CT.Value = field_AT.Value;
            if (field_AT.Value > field_RT.Value) field_RT.Value = field_AT.Value;
        }

        /// <summary>
        /// The first check keeps AT above MT: an MT below AT is raised back to AT before CT and RT
        /// are capped at MT.
        /// </summary>
        private void field_MT_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // MT is limiting value
            if (field_AT.Value > field_MT.Value) field_MT.Value = field_AT.Value;
            // Example: lowering MT to 19 with CT 20 and RT 17 gives CT 19 and leaves RT at 17.
            // With CT 20 and RT 20, both become 19.
            if (field_CT.Value > field_MT.Value) field_CT.Value = field_MT.Value;
            if (field_RT.Value > field_MT.Value) field_RT.Value = field_MT.Value;
        }

        private void field_CP_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        /// <summary>
        /// AT is applied first and CT last, so when AT exceeds CT, RT ends equal to CT. Example: AT
        /// 12, CT 10, RT 8 gives 12, then 10.
        /// </summary>
        private void field_RT_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // RT should >= AT and <= CT
            if (field_RT.Value < field_AT.Value) field_RT.Value = field_AT.Value;
            // Only CT is read here, not MT, so RT stays at or below MT as long as CT is.
            if (field_RT.Value > field_CT.Value) field_RT.Value = field_CT.Value;
        }

        private void field_RP_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        private void field_CT_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // CT should be > AT and <= MT
            if (field_CT.Value <= field_AT.Value)
            {
                // A CT at or below AT ends equal to AT, so CT == AT is the lowest result.
                field_CT.Value = field_AT.Value;
            }
            else if (field_CT.Value > field_MT.Value)
            {
                // Example: with AT 10, MT 25, CT 30 and RT 28, CT is capped to 25, and the RT
                // check below then lowers RT to 25.
                field_CT.Value = field_MT.Value;
            }
            // RT should <= CT
            if (field_RT.Value > field_CT.Value) field_RT.Value = field_CT.Value;
        }

        private void cbInschakelenOpBeweging_CheckedChanged(object sender, EventArgs e)
        {
            // The checkbox is written through immediately, just like the numeric fields, with no
            // separate apply step on this screen.
            m_parameters.SwitchOnPIR = cbInschakelenOpBeweging.Checked;
        }

        private void button_SaveSettings_Click(object sender, EventArgs e)
        {
            // Shows a confirmation only when the inherited settingsSaved flag is true. The handler
            // itself stores nothing, because every edit already sits in m_parameters.
            if (settingsSaved)
                MessageBox.Show("Wijzigingen zijn opgeslagen.");

        }


        private void label_AT_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {

        }

        private void cbLichtgevoeligheid_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Indices follow the item order hoog, normaal, laag; index 1 and -1 (no selection)
            // both map to medium.
            int i = cbLichtgevoeligheid.SelectedIndex;
            if (i == 0)
            {
                // Only the committed selection is written. Typing text into the list without
                // committing leaves LightSensitive unchanged.
                m_parameters.LightSensitive = Parameters.LIGHTSENSITIVE_HIGH;
            }
            else if (i == 2)
            {
                m_parameters.LightSensitive = Parameters.LIGHTSENSITIVE_LOW;
            }
            else
            {
                m_parameters.LightSensitive = Parameters.LIGHTSENSITIVE_MEDIUM;
            }
            
        }

        private void cbPIRgevoelighied_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Same index order as the light sensitivity list; anything but 0 or 2 maps to medium.
            int i = cbPIRgevoelighied.SelectedIndex;
            if (i == 0)
            {
                // MotionHysteresis changes only when the user commits a selection, never when
                // UpdateFields sets the list text.
                m_parameters.MotionHysteresis = Parameters.MOTIONHYSTERESIS_HIGH;
            }
            else if (i == 2)
            {
                m_parameters.MotionHysteresis = Parameters.MOTIONHYSTERESIS_LOW;
            }
            else
            {
                m_parameters.MotionHysteresis = Parameters.MOTIONHYSTERESIS_MEDIUM;
            }
        }

        private void cbVerwarmingsprofiel_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Indices follow the item order set in InitializeComponent; index 1 and any other
            // value, including -1, select the radiator profile.
            int i = cbVerwarmingsprofiel.SelectedIndex;
            if (i == 0)
            {
                m_parameters.HeaterOnMin = Parameters.HEATERON_LUCHTVERWARMING;
                // The on and off minimums are always written as a pair. This matches the pair test
                // in UpdateFields, so a committed profile shows the same name on the next load.
                m_parameters.HeaterOffMin = Parameters.HEATEROFF_LUCHTVERWARMING;
            }
            else if (i == 2)
            {
                m_parameters.HeaterOnMin = Parameters.HEATERON_VLOERVERWARMING_RADIATOREN;
                m_parameters.HeaterOffMin = Parameters.HEATEROFF_VLOERVERWARMING_RADIATOREN;
            }
            else if (i == 3)
            {
                m_parameters.HeaterOnMin = Parameters.HEATERON_VLOERVERWARMING;
                m_parameters.HeaterOffMin = Parameters.HEATEROFF_VLOERVERWARMING;
            }
            else
            {
                m_parameters.HeaterOnMin = Parameters.HEATERON_RADIATOREN;
                // Index 1 and any unexpected index both store the radiator pair, which is also the
                // name UpdateFields shows for unrecognised pairs.
                m_parameters.HeaterOffMin = Parameters.HEATEROFF_RADIATOREN;
            }
        }
    }
}
