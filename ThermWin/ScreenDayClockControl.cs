/*
 * Shows one day's thermostat schedule as a strip on which a single timeslot marker can be placed,
 * dragged or thrown away, backed by ThermostatData.CalenderList. UpdateFields rebuilds the marker
 * controls from that list, then sets the edit mode, the clock choice and the cursor. Clicking the
 * strip adds an entry only while the list is empty. A left press on a marker starts a blocking
 * drag: a drop on the strip moves the entry, and a drop on the trash can removes it.
 * itemBeingDragged carries the marker from the press handler to the strip's drop handler.
 */
namespace ThermWin
{
	using System;
	using System.Windows.Forms;
	using System.ComponentModel;
	using System.Drawing;
	using System.Collections.Generic;

	public class ScreenDayClockControl : ScreenControl
	{
		private const int timeSlotControlWidth = 16;

		// width of timeslot icon is 16 pixels

		private TimeSlotType timeSlotType;

		private const int MaxTimeslots = 1;

		/// <summary>
		/// Latest minute a dropped marker may take: 23 * 60 + 50 = 1430, which shows as 23:50.
		/// </summary>
		private const int MaxMinutes = 23 * 60 + 50;

		private CalendarList calenderList;

		/// <summary>
		/// Set only while a drag started in timeSlotControl_MouseDown is running, otherwise null.
		/// </summary>
		private TimeSlotControl itemBeingDragged = null;

		private TrashCanControl trashCanControl;

		private EditMode editMode;

		/// <summary>
		/// Origin of the desktop working area, read at drag start and subtracted from the mouse
		/// position in timeSlotControl_QueryContinueDrag.
		/// </summary>
		private Point screenOffset;

		System.ComponentModel.IContainer components;

		private System.Windows.Forms.LinkLabel labelComfort;

		private ClockCalendarControl calendarControl;

		private System.Windows.Forms.ComboBox combo_keuzeKlok;

		private System.Windows.Forms.LinkLabel label_KeuzeKlok;

		private System.Windows.Forms.LinkLabel field_dragTime;
        private System.Windows.Forms.LinkLabel label_dragTime;

		public ScreenDayClockControl(float dpiScale)
		{
			// Must run first, because every later line uses controls created here.
			this.InitializeComponent();

			this.button_SaveSettings.Visible = true;
		
			this.HighlightMenuItem(MenuItem.Clock);

			// The strip shows a single day, so minute values stay within 0 to 1439.
			this.calendarControl.NumberOfDays = 1;

			// Comfort is the type used for new entries and for the placing cursor.
			this.SetTimeSlotType(TimeSlotType.Comfort);

			this.combo_keuzeKlok.Cursor = Cursors.Default;
            this.setDpiXScale(dpiScale);
            this.setMenuDpiScaling();
            this.label_dragTime.Font = this.setFont(this.label_dragTime.Font);
            this.label_KeuzeKlok.Font = this.setFont(this.label_KeuzeKlok.Font);
            this.labelComfort.Font = this.setFont(this.labelComfort.Font);
            this.field_dragTime.Font = this.setFont(this.field_dragTime.Font);
            this.combo_keuzeKlok.Font = this.setFont(this.combo_keuzeKlok.Font);
            this.button_SaveSettings.Font = this.setFont(this.button_SaveSettings.Font);
        }

		/// <summary>
		/// Fills the screen from ThermostatData on load; the same refresh runs again each time data
		/// arrives.
		/// </summary>
		private void ScreenDayClockControl_Load(object sender, EventArgs e)
		{
			this.UpdateFields();
			this.Focus();
		}

		/// <summary>
		/// The base skin is applied first, then textColor is copied onto the three text controls.
		/// </summary>
		public override void SetSkin(bool icytest)
		{
			base.SetSkin(icytest);

			this.combo_keuzeKlok.ForeColor = this.textColor;
			this.label_KeuzeKlok.ForeColor = this.textColor;
			this.labelComfort.ForeColor = this.textColor;
		}

		public override void OnDataReceived(ThermDataReceivedEventArgs args)
		{
			this.UpdateFields();
		}

		public override void UpdateFields()
		{
			// The screen works on the shared list from ThermostatData, so adding or removing
			// entries here changes that list.
			this.calenderList = ThermostatData.CalenderList;

			this.calenderList.Sort();
			foreach (CalendarEntry calenderItem in this.calenderList)
			{
				// Markers are found by a control name equal to the entry's minute value, so an old
				// marker at the same minute is removed before a fresh one is added.
				Control[] foundControls = this.Controls.Find(calenderItem.Minutes.ToString(), false);
				foreach (Control control in foundControls)
				{
					this.Controls.Remove(control);
					// The marker being dragged is still used when the drag ends.
					if (control != this.itemBeingDragged)
						control.Dispose();
				}
				this.AddTimeSlotControl(calenderItem);
			}

			// An empty list allows only adding a marker; once one exists, it can only be moved.
			if (this.calenderList.Count < 1)
				this.editMode = EditMode.AddOnly;
			else
				this.editMode = EditMode.MoveOnly;

			this.UpdateClockSelectionField();

			this.UpdateCursor();

			this.UseWaitCursor = false;
		}

		private void UpdateRemainingTimeSlotsCounter()
		{
			
		}

		/// <summary>
		/// An empty list gets the placing cursor for the current slot type; otherwise the default
		/// cursor shows that nothing more can be added.
		/// </summary>
		private void UpdateCursor()
		{
			if (this.calenderList.Count < 1)
			{
				this.calendarControl.SetCursor(this.timeSlotType);
				this.Cursor = this.calendarControl.Cursor;
			}
			else
			{
				this.Cursor = Cursors.Default;
				this.calendarControl.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Combo indexes: 0 when no calendar is available, 1 for the day clock, 2 for the week
		/// clock.
		/// </summary>
		private void UpdateClockSelectionField()
		{
			if (ThermostatData.CalendarIsAvailable)
			{
				if (ThermostatData.UsingDayClock)
				{
					this.combo_keuzeKlok.SelectedIndex = 1;
				}
				else
				{
					this.combo_keuzeKlok.SelectedIndex = 2;
				}
			}
			else
			{
				this.combo_keuzeKlok.SelectedIndex = 0;
			}
		}

		private void UpdateFieldDragTime(int minutesPerWeek)
		{
			// Wraps to one day before splitting into hours and minutes, e.g. 1500 % 1440 = 60
			// gives "01:00" and 605 gives "10:05".
			minutesPerWeek %= 24 * 60;
			int hours = minutesPerWeek / 60;
			int minutes = minutesPerWeek % 60;
			string s = String.Format("{0:d2}:{1:d2}", hours, minutes);
			this.field_dragTime.Text = s;
		}

		private void SetTimeSlotType(TimeSlotType newTimeSlotType)
		{
			this.timeSlotType = newTimeSlotType;
			this.calendarControl.SetCursor(newTimeSlotType);
		}

		private void AddTimeSlotControl(CalendarEntry ce)
		{
			TimeSlotControl timeSlotControl = new TimeSlotControl(ce);

			// The strip gets the marker height before MinutesToIconLocation places the marker.
			this.calendarControl.TimeSlotControlHeight = timeSlotControl.Size.Height;

			// position new icon control
			timeSlotControl.Location = this.calendarControl.MinutesToIconLocation(ce.Minutes);

			// The marker is a child of this screen, not of the strip, so its location uses
			// screen-control coordinates.
			this.Controls.Add(timeSlotControl);
			timeSlotControl.BringToFront();

			// drag/drop
			timeSlotControl.MouseDown += new MouseEventHandler(this.timeSlotControl_MouseDown);
			timeSlotControl.GiveFeedback += new GiveFeedbackEventHandler(this.timeSlotControl_GiveFeedback);
			timeSlotControl.QueryContinueDrag += new QueryContinueDragEventHandler(this.timeSlotControl_QueryContinueDrag);
		}

		/// <summary>
		/// Starts a drag on a left press; the drag carries the marker's minute value.
		/// </summary>
		private void timeSlotControl_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				TimeSlotControl tsc = (TimeSlotControl)sender;

				// save item being dragged
				this.itemBeingDragged = tsc;

				// hide control
				tsc.Hide();

				this.screenOffset = System.Windows.Forms.SystemInformation.WorkingArea.Location;

				// start drag&drop operation
				int offsetX = tsc.Width / 2 - e.X;
				// Moves the mouse sideways so it sits over the marker's centre, e.g. width 16
				// clicked at x 3 gives offset 5.
				Cursor.Position = new Point(Cursor.Position.X + offsetX, Cursor.Position.Y);
				Point pos = tsc.PointToScreen(e.Location);
				int minutes = this.calendarControl.ScreenLocationToMinutes(pos, 0);

				// Blocks until the drop or cancel; during that time CalendarControl_DragDrop may
				// already move the marker and set itemBeingDragged to null.
				DragDropEffects dde = tsc.DoDragDrop(minutes, DragDropEffects.Move);

				// None means the drag was cancelled, for example by
				// timeSlotControl_QueryContinueDrag, so the hidden marker is shown again where it
				// was.
				if (dde == DragDropEffects.None)
				{

					tsc.Show();
				}
				else if (dde == DragDropEffects.Move)
				{
					// A Move that ends on the trash can deletes the entry and its marker. Any
					// other Move has already been placed by the strip's drop handler.
					if (this.trashCanControl.ItemHasBeenDropped)
					{
						this.calenderList.Remove(this.itemBeingDragged.CalendarItem);

						this.Controls.Remove(this.itemBeingDragged);

						// update remaining timeslots counter
						this.UpdateRemainingTimeSlotsCounter();

						// reset trash can control
						this.trashCanControl.ItemHasBeenDropped = false;

						this.UpdateClockSelectionField();
					}
					else
					{
						tsc.Show();
					}
				}

				itemBeingDragged = null;


				// Resets the time readout to "00:00" once the drag is over.
				this.UpdateFieldDragTime(0);

				this.UpdateCursor();
			}
		}

		private void timeSlotControl_QueryContinueDrag(object sender, QueryContinueDragEventArgs e)
		{
			TimeSlotControl timeSlotControl = sender as TimeSlotControl;
			if (timeSlotControl != null)
			{
				Form form = timeSlotControl.FindForm();
				// Cancels the drag once the mouse, corrected by the working-area origin, leaves
				// the form's desktop bounds.
				if (Control.MousePosition.X - this.screenOffset.X < form.DesktopBounds.Left ||
				    Control.MousePosition.X - this.screenOffset.X > form.DesktopBounds.Right ||
					Control.MousePosition.Y - this.screenOffset.Y < form.DesktopBounds.Top ||
					Control.MousePosition.Y - this.screenOffset.Y > form.DesktopBounds.Bottom)
				{
					e.Action = DragAction.Cancel;
				}
			}
		}


		/// <summary>
		/// The click position is read from the mouse arguments and turned into a minute on the
		/// strip.
		/// </summary>
		private void CalendarControl_Click(object sender, EventArgs e)
		{
			// only allow timeslots to be added:
			// - if there is no calendar
			// - if there is at least 1 slot free
			if (this.calenderList.Count < 1)
			{
				MouseEventArgs me = (MouseEventArgs)e;
				int minutes = this.calendarControl.ScreenLocationToMinutes(this.calendarControl.PointToScreen(me.Location), 0);

				CalendarEntry ce = new CalendarEntry(this.timeSlotType, minutes);

				// add new calendar item
				this.calenderList.Add(ce);

				// create new icon control
				this.AddTimeSlotControl(ce);

				// switch edit mode
				this.editMode = EditMode.MoveOnly;

				this.UpdateClockSelectionField();

				this.UpdateCursor();
			}
		}

		private void timeSlotControl_GiveFeedback(object sender, GiveFeedbackEventArgs e)
		{
			// Replaces the standard drag cursors with the cursor for the current slot type.
			e.UseDefaultCursors = false;

			// set custom cursor
			Cursor.Current = ClockCalendarControl.TimeSlotTypeToCursor(this.timeSlotType);
		}

		private void CalendarControl_DragEnter(object sender, DragEventArgs e)
		{
			// Accepting as Move makes DoDragDrop return Move when the marker is dropped here.
			e.Effect = DragDropEffects.Move;
		}

		private void CalendarControl_DragOver(object sender, DragEventArgs e)
		{
			Point pos = new Point(e.X, e.Y);

			int minutes = this.calendarControl.ScreenLocationToMinutes(pos, 0);

			this.UpdateFieldDragTime(minutes);
		}

		/// <summary>
		/// Only a drag that started on one of this screen's markers is applied.
		/// </summary>
		private void CalendarControl_DragDrop(object sender, DragEventArgs e)
		{
			// update item being dragged
			if (this.itemBeingDragged != null)
			{
				Point pos = new Point(e.X, e.Y);
				this.UpdateItemBeingDragged(pos);

				this.itemBeingDragged = null;
			}
		}

		private void UpdateItemBeingDragged(Point screenLocation)
		{
			// The minute is clamped to 1430, and the marker's y comes from that minute, not from
			// the raw drop point.
			int newMinutesPerWeek = this.calendarControl.ScreenLocationToMinutes(screenLocation, 0);

			if (newMinutesPerWeek > MaxMinutes)
				newMinutesPerWeek = MaxMinutes;

			Point pos = this.calendarControl.PointToClient(screenLocation);
			// postion x and y relative to calendarControl
			int x = pos.X;
			// x is clamped to the strip width, then shifted left by half the marker width. For
			// example, a drop at client x 100 with width 16 gives 92, and with the strip at X 246
			// the marker lands at 338.
			int y = this.calendarControl.MinutesToPixelsY(newMinutesPerWeek);

			// check x
			if (x < 0)
				x = 0;

			else if (x > this.calendarControl.Width)
				x = this.calendarControl.Width;

			// center around x
			x -= this.itemBeingDragged.Width / 2;

			Point newLoc = new Point(x + this.calendarControl.Location.X, y + this.calendarControl.Location.Y);
			this.itemBeingDragged.Location = newLoc;

			// Both the calendar entry and the marker's shown time take the new minute.
			this.itemBeingDragged.CalendarItem.Minutes = newMinutesPerWeek;
			this.itemBeingDragged.SetTime(newMinutesPerWeek);
		}

		private void CalendarControl_GiveFeedback(object sender, GiveFeedbackEventArgs e)
		{
			Cursor.Current = this.calendarControl.Cursor;
		}

		private void CalendarControl_MouseMove(object sender, MouseEventArgs e)
		{
			// The time readout follows the mouse over the strip even when nothing is being
			// dragged.
			int minutes = this.calendarControl.ScreenLocationToMinutes(this.calendarControl.PointToScreen(e.Location), 0);

			this.UpdateFieldDragTime(minutes);
		}

		private void combo_keuzeKlok_SelectionChangeCommitted(object sender, EventArgs e)
		{
			int index = combo_keuzeKlok.SelectedIndex;

			// Removes the marker controls and empties the shared list; the clock flags in
			// ThermostatData are left as they were.
			if (index == 0) // no clock
			{
				// delete calendar
				foreach (CalendarEntry calenderItem in this.calenderList)
				{
					Control[] foundControls = this.Controls.Find(calenderItem.Minutes.ToString(), false);
					foreach (Control control in foundControls)
					{
						this.Controls.Remove(control);
					}
				}
				this.calenderList.Clear();
			}
			else if (index == 1) // Day clock
			{
				// do nothing
			}
			else if (index == 2) // Week clock
			{
				// Turns the day clock off and asks the main form to show the week clock screen.
				ThermostatData.UsingDayClock = false;

				MainForm mainForm = (MainForm)this.ParentForm;
				mainForm.ShowScreen(Screens.ClockWeek);
			}
		}

		private void button_SaveSettings_Click(object sender, EventArgs e)
		{

		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Lays out the screen. The strip and the trash can accept drops, and the strip's click,
		/// drag and mouse-move events go to the handlers above.
		/// </summary>
		private void InitializeComponent()
		{
			this.calendarControl = new ThermWin.ClockCalendarControl();
			this.trashCanControl = new ThermWin.TrashCanControl();
			this.labelComfort = new System.Windows.Forms.LinkLabel();
			this.combo_keuzeKlok = new System.Windows.Forms.ComboBox();
			this.label_KeuzeKlok = new System.Windows.Forms.LinkLabel();
			this.field_dragTime = new System.Windows.Forms.LinkLabel();
			this.label_dragTime = new System.Windows.Forms.LinkLabel();
			this.SuspendLayout();
			// 
			// button_SaveSettings
			// 
			this.button_SaveSettings.BackgroundImage = global::ThermWin.Properties.Resources.button;
			this.button_SaveSettings.FlatAppearance.BorderSize = 0;
			this.button_SaveSettings.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.button_SaveSettings.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.button_SaveSettings.TabIndex = 11;
			this.button_SaveSettings.Click += new System.EventHandler(this.button_SaveSettings_Click);
			// 
			// calendarControl
			// 
			this.calendarControl.AllowDrop = true;
			this.calendarControl.Location = new System.Drawing.Point(246, 350);
			this.calendarControl.Name = "calendarControl";
			this.calendarControl.NumberOfDays = 1;
			this.calendarControl.Size = new System.Drawing.Size(710, 37);
			this.calendarControl.TabIndex = 11;
			this.calendarControl.TimeSlotControlHeight = 0;
			this.calendarControl.Click += new System.EventHandler(this.CalendarControl_Click);
			this.calendarControl.DragDrop += new System.Windows.Forms.DragEventHandler(this.CalendarControl_DragDrop);
			this.calendarControl.DragEnter += new System.Windows.Forms.DragEventHandler(this.CalendarControl_DragEnter);
			this.calendarControl.DragOver += new System.Windows.Forms.DragEventHandler(this.CalendarControl_DragOver);
			this.calendarControl.GiveFeedback += new System.Windows.Forms.GiveFeedbackEventHandler(this.CalendarControl_GiveFeedback);
			this.calendarControl.MouseMove += new System.Windows.Forms.MouseEventHandler(this.CalendarControl_MouseMove);
			// 
			// trashCanControl
			// 
			this.trashCanControl.AllowDrop = true;
			this.trashCanControl.ItemHasBeenDropped = false;
			this.trashCanControl.Location = new System.Drawing.Point(917, 451);
			this.trashCanControl.Name = "trashCanControl";
			this.trashCanControl.Size = new System.Drawing.Size(64, 56);
			this.trashCanControl.TabIndex = 1;
			// 
			// labelComfort
			// 
			this.labelComfort.ActiveLinkColor = System.Drawing.Color.Black;
			this.labelComfort.AutoSize = true;
			this.labelComfort.BackColor = System.Drawing.Color.Transparent;
			this.labelComfort.CausesValidation = false;
			this.labelComfort.DisabledLinkColor = System.Drawing.Color.Black;
			this.labelComfort.Font = new System.Drawing.Font("Verdana", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelComfort.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelComfort.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
			this.labelComfort.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
			this.labelComfort.LinkColor = System.Drawing.Color.Black;
			this.labelComfort.Location = new System.Drawing.Point(290, 278);
			this.labelComfort.Name = "labelComfort";
			this.labelComfort.Padding = new System.Windows.Forms.Padding(30, 0, 0, 0);
			this.labelComfort.Size = new System.Drawing.Size(186, 25);
			this.labelComfort.TabIndex = 10;
			this.labelComfort.Text = "Start Comfort";
			this.labelComfort.TextAlign = System.Drawing.ContentAlignment.BottomRight;
			// 
			// combo_keuzeKlok
			// 
			this.combo_keuzeKlok.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.combo_keuzeKlok.FormattingEnabled = true;
			this.combo_keuzeKlok.Items.AddRange(new object[] {
            "geen klok",
            "dagklok",
            "weekklok"});
			this.combo_keuzeKlok.Location = new System.Drawing.Point(565, 53);
			this.combo_keuzeKlok.MaxDropDownItems = 3;
			this.combo_keuzeKlok.Name = "combo_keuzeKlok";
			this.combo_keuzeKlok.Size = new System.Drawing.Size(103, 24);
			this.combo_keuzeKlok.TabIndex = 10;
			this.combo_keuzeKlok.Text = "geen klok";
			this.combo_keuzeKlok.SelectionChangeCommitted += new System.EventHandler(this.combo_keuzeKlok_SelectionChangeCommitted);
			// 
			// label_KeuzeKlok
			// 
			this.label_KeuzeKlok.ActiveLinkColor = System.Drawing.Color.Black;
			this.label_KeuzeKlok.AutoSize = true;
			this.label_KeuzeKlok.BackColor = System.Drawing.Color.Transparent;
			this.label_KeuzeKlok.CausesValidation = false;
			this.label_KeuzeKlok.DisabledLinkColor = System.Drawing.Color.Black;
			this.label_KeuzeKlok.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label_KeuzeKlok.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label_KeuzeKlok.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
			this.label_KeuzeKlok.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
			this.label_KeuzeKlok.LinkColor = System.Drawing.Color.Black;
			this.label_KeuzeKlok.Location = new System.Drawing.Point(470, 52);
			this.label_KeuzeKlok.Name = "label_KeuzeKlok";
			this.label_KeuzeKlok.Size = new System.Drawing.Size(89, 16);
			this.label_KeuzeKlok.TabIndex = 10;
			this.label_KeuzeKlok.Text = "keuze klok:";
			this.label_KeuzeKlok.TextAlign = System.Drawing.ContentAlignment.BottomRight;
			// 
			// field_dragTime
			// 
			this.field_dragTime.ActiveLinkColor = System.Drawing.Color.Black;
			this.field_dragTime.AutoSize = true;
			this.field_dragTime.BackColor = System.Drawing.Color.Transparent;
			this.field_dragTime.CausesValidation = false;
			this.field_dragTime.DisabledLinkColor = System.Drawing.Color.Black;
			this.field_dragTime.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.field_dragTime.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(42)))), ((int)(((byte)(72)))));
			this.field_dragTime.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.field_dragTime.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
			this.field_dragTime.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
			this.field_dragTime.LinkColor = System.Drawing.Color.Black;
			this.field_dragTime.Location = new System.Drawing.Point(309, 661);
			this.field_dragTime.Name = "field_dragTime";
			this.field_dragTime.Size = new System.Drawing.Size(58, 18);
			this.field_dragTime.TabIndex = 15;
			this.field_dragTime.Text = "00:00";
			// 
			// label_dragTime
			// 
			this.label_dragTime.ActiveLinkColor = System.Drawing.Color.Black;
			this.label_dragTime.AutoSize = true;
			this.label_dragTime.BackColor = System.Drawing.Color.Transparent;
			this.label_dragTime.CausesValidation = false;
			this.label_dragTime.DisabledLinkColor = System.Drawing.Color.Black;
			this.label_dragTime.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label_dragTime.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(42)))), ((int)(((byte)(72)))));
			this.label_dragTime.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label_dragTime.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
			this.label_dragTime.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
			this.label_dragTime.LinkColor = System.Drawing.Color.Black;
			this.label_dragTime.Location = new System.Drawing.Point(241, 661);
			this.label_dragTime.Name = "label_dragTime";
			this.label_dragTime.Size = new System.Drawing.Size(78, 18);
			this.label_dragTime.TabIndex = 14;
			this.label_dragTime.Text = "Tijdstip:";
			// 
			// ScreenDayClockControl
			// 
			this.AllowDrop = true;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackgroundImage = global::ThermWin.Properties.Resources.Configurator_Day_Clock;
			this.Controls.Add(this.field_dragTime);
			this.Controls.Add(this.label_dragTime);
			this.Controls.Add(this.combo_keuzeKlok);
			this.Controls.Add(this.calendarControl);
			this.Controls.Add(this.label_KeuzeKlok);
			this.Controls.Add(this.labelComfort);
			this.Controls.Add(this.trashCanControl);
			this.DoubleBuffered = true;
			this.Name = "ScreenDayClockControl";
			this.Size = new System.Drawing.Size(1014, 718);
			this.Load += new System.EventHandler(this.ScreenDayClockControl_Load);
			this.Controls.SetChildIndex(this.arrowFirmwareUpdate, 0);
			this.Controls.SetChildIndex(this.labelFirmwareUpdate, 0);
			this.Controls.SetChildIndex(this.button_SaveSettings, 0);
			this.Controls.SetChildIndex(this.trashCanControl, 0);
			this.Controls.SetChildIndex(this.labelOverview, 0);
			this.Controls.SetChildIndex(this.arrowOverview, 0);
			this.Controls.SetChildIndex(this.arrowBasicSettings, 0);
			this.Controls.SetChildIndex(this.arrowClockSettings, 0);
			this.Controls.SetChildIndex(this.arrowHelp, 0);
			this.Controls.SetChildIndex(this.labelBasicSettings, 0);
			this.Controls.SetChildIndex(this.labelClockSettings, 0);
			this.Controls.SetChildIndex(this.labelHelp, 0);
			this.Controls.SetChildIndex(this.labelComfort, 0);
			this.Controls.SetChildIndex(this.label_KeuzeKlok, 0);
			this.Controls.SetChildIndex(this.calendarControl, 0);
			this.Controls.SetChildIndex(this.combo_keuzeKlok, 0);
			this.Controls.SetChildIndex(this.label_dragTime, 0);
			this.Controls.SetChildIndex(this.field_dragTime, 0);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
