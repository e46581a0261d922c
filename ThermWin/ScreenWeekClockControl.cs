/*
 * Edits the week's switch points on a seven-day calendar. A click on the calendar adds a marker of
 * the chosen kind. Dragging a marker moves it, and dropping it on the trash can removes it. Each
 * marker is a TimeSlotControl placed on this screen over the calendar and found again by the
 * string of its minute count. The entries live in calenderList, which UpdateFields fetches again
 * from ThermostatData on each refresh. Every change to the list is followed by refreshing the
 * remaining counter, the clock choice and the cursor, which all read that list.
 */
namespace ThermWin
{
	using System;
	using System.Windows.Forms;
	using System.ComponentModel;
	using System.Drawing;

	/// <summary>
	/// The week clock: up to ThermostatData.MaxCalendarEntries switch points of the three kinds
	/// over seven days, one calendar row a day.
	/// </summary>
	public class ScreenWeekClockControl : ScreenControl
	{
		/// <summary>
		/// Latest time a marker can be dropped at: Sunday 23:50.
		/// </summary>
		private const int MaxMinutes = CalendarEntry.MaxMinutes - CalendarEntry.MinuteResolution;

		/// <summary>
		/// Indexed by the day number that UpdateFieldDragTime gets by dividing the minute of the
		/// week by 1440, so index 0 is the day that starts at minute 0.
		/// </summary>
		private static readonly string[] dayNames = { "ma", "di", "wo", "do", "vr", "za", "zo" };

		/// <summary>
		/// The kind that the next click on the calendar places; it also picks the calendar's
		/// cursor.
		/// </summary>
		private TimeSlotType timeSlotType;

		/// <summary>
		/// Clicks add to this list, a drop on the bin removes from it, and its Count drives the
		/// remaining counter and the cursor.
		/// </summary>
		private CalendarList calenderList;

		/// <summary>
		/// Set for the length of one drag; CalendarControl_DragDrop moves this marker, and
		/// timeSlotControl_MouseDown removes or shows it once DoDragDrop returns.
		/// </summary>
		private TimeSlotControl itemBeingDragged = null;

		/// <summary>
		/// Its ItemHasBeenDropped flag is what tells timeSlotControl_MouseDown that the marker
		/// landed on the bin rather than on the calendar.
		/// </summary>
		private TrashCanControl trashCanControl;

		/// <summary>
		/// Origin of the working area, taken at the start of each drag and subtracted from the
		/// pointer in QueryContinueDrag.
		/// </summary>
		private Point screenOffset;

		System.ComponentModel.IContainer components;

		private System.Windows.Forms.LinkLabel labelComfort;
		private System.Windows.Forms.LinkLabel labelRest;
		private System.Windows.Forms.LinkLabel labelAntiFrost;

		private ClockCalendarControl calendarControl;

		private System.Windows.Forms.ComboBox combo_keuzeKlok;

		private System.Windows.Forms.LinkLabel label_KeuzeKlok;

		/// <summary>
		/// field_dragTime shows the day and time under the pointer; field_remaining shows the
		/// number of free switch points.
		/// </summary>
		private System.Windows.Forms.LinkLabel field_dragTime;
		private System.Windows.Forms.LinkLabel label_dragTime;
		private System.Windows.Forms.LinkLabel field_remaining;
		private System.Windows.Forms.LinkLabel label_remaining;

		public ScreenWeekClockControl(float dpiScale)
		{
			// Must come first: every line below uses controls that it creates.
			this.InitializeComponent();

			this.button_SaveSettings.Visible = true;

			this.HighlightMenuItem(MenuItem.Clock);

			this.calendarControl.NumberOfDays = 7;

			// Sets the field, the calendar cursor and the label colours together, so Comfort
			// starts out chosen.
			this.SetTimeSlotType(TimeSlotType.Comfort);

			this.combo_keuzeKlok.Cursor = Cursors.Default;
			this.setDpiXScale(dpiScale);
			this.setMenuDpiScaling();
			this.label_dragTime.Font = this.setFont(this.label_dragTime.Font);
			this.label_remaining.Font = this.setFont(this.label_remaining.Font);
			this.label_KeuzeKlok.Font = this.setFont(this.label_KeuzeKlok.Font);
			this.labelComfort.Font = this.setFont(this.labelComfort.Font);
			this.labelRest.Font = this.setFont(this.labelRest.Font);
			this.labelAntiFrost.Font = this.setFont(this.labelAntiFrost.Font);
			this.field_dragTime.Font = this.setFont(this.field_dragTime.Font);
			this.field_remaining.Font = this.setFont(this.field_remaining.Font);
			this.combo_keuzeKlok.Font = this.setFont(this.combo_keuzeKlok.Font);
			this.button_SaveSettings.Font = this.setFont(this.button_SaveSettings.Font);
		}

		private void ScreenWeekClockControl_Load(object sender, EventArgs e)
		{
			this.UpdateFields();
			this.Focus();
		}

		public override void SetSkin(bool icytest)
		{
			base.SetSkin(icytest);

			this.combo_keuzeKlok.ForeColor = this.textColor;
			this.label_KeuzeKlok.ForeColor = this.textColor;
			this.UpdateTimeSlotLabels();
		}

		public override void OnDataReceived(ThermDataReceivedEventArgs args)
		{
			this.UpdateFields();
		}

		public override void UpdateFields()
		{
			// Fetched again on each refresh, so data received from the thermostat replaces what is
			// shown.
			this.calenderList = ThermostatData.CalenderList;

			// Each marker is brought to the front as it is added, so where markers overlap, the
			// one later in this sort order lies on top.
			this.calenderList.Sort();
			foreach (CalendarEntry calenderItem in this.calenderList)
			{
				// Any marker already on screen for this minute is taken off first, so a refresh
				// doesn't stack a second icon on it.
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

			this.UpdateRemainingTimeSlotsCounter();

			this.UpdateClockSelectionField();

			this.UpdateCursor();

			this.UseWaitCursor = false;
		}

		private void UpdateRemainingTimeSlotsCounter()
		{
			// The maximum less the entries held; 0 once the list is full.
			this.field_remaining.Text = (ThermostatData.MaxCalendarEntries - this.calenderList.Count).ToString();
		}

		private void UpdateCursor()
		{
			// While there is room, the pointer shows the cursor of the chosen kind; when the list
			// is full it falls back to the default, and CalendarControl_Click then adds nothing.
			if (this.calenderList.Count < ThermostatData.MaxCalendarEntries)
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

		private void UpdateClockSelectionField()
		{
			// Indices follow the combo's items: 0 no clock, 1 day clock, 2 week clock.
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
			// The day of the week, then the time of day. For example, 1500 is shown as "di 01:00".
			int day = minutesPerWeek / (24 * 60);
			// The remainder is the minute within that day: 1500 % 1440 = 60, which gives 01 hours
			// and 00 minutes.
			minutesPerWeek %= 24 * 60;
			int hours = minutesPerWeek / 60;
			int minutes = minutesPerWeek % 60;
			// day % 7 keeps the index inside dayNames, even for a minute count of a full week or
			// more.
			string s = String.Format("{0} {1:d2}:{2:d2}", dayNames[day % 7], hours, minutes);
			this.field_dragTime.Text = s;
		}

		private void SetTimeSlotType(TimeSlotType newTimeSlotType)
		{
			this.timeSlotType = newTimeSlotType;
			this.calendarControl.SetCursor(newTimeSlotType);
			this.UpdateTimeSlotLabels();
		}

		/// <summary>
		/// The label of the kind that the next click places is shown in the highlight colour.
		/// </summary>
		private void UpdateTimeSlotLabels()
		{
			this.labelComfort.ForeColor = this.timeSlotType == TimeSlotType.Comfort ? this.highlightColor : this.textColor;
			this.labelRest.ForeColor = this.timeSlotType == TimeSlotType.Rest ? this.highlightColor : this.textColor;
			this.labelAntiFrost.ForeColor = this.timeSlotType == TimeSlotType.AntiFrost ? this.highlightColor : this.textColor;
		}

		private void labelComfort_Click(object sender, EventArgs e)
		{
			this.SetTimeSlotType(TimeSlotType.Comfort);
		}

		private void labelRest_Click(object sender, EventArgs e)
		{
			this.SetTimeSlotType(TimeSlotType.Rest);
		}

		private void labelAntiFrost_Click(object sender, EventArgs e)
		{
			this.SetTimeSlotType(TimeSlotType.AntiFrost);
		}

		private void AddTimeSlotControl(CalendarEntry ce)
		{
			TimeSlotControl timeSlotControl = new TimeSlotControl(ce);

			// Handed to the calendar before MinutesToIconLocation places this marker.
			this.calendarControl.TimeSlotControlHeight = timeSlotControl.Size.Height;

			// position new icon control
			timeSlotControl.Location = this.calendarControl.MinutesToIconLocation(ce.Minutes);

			// The marker is added to the screen itself rather than to the calendar, and
			// BringToFront keeps it above the calendar.
			this.Controls.Add(timeSlotControl);
			timeSlotControl.BringToFront();

			// drag/drop
			timeSlotControl.MouseDown += new MouseEventHandler(this.timeSlotControl_MouseDown);
			// A marker's own handlers run its drag, while the calendar's handlers receive the
			// drop.
			timeSlotControl.GiveFeedback += new GiveFeedbackEventHandler(this.timeSlotControl_GiveFeedback);
			timeSlotControl.QueryContinueDrag += new QueryContinueDragEventHandler(this.timeSlotControl_QueryContinueDrag);
		}

		private void timeSlotControl_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				TimeSlotControl tsc = (TimeSlotControl)sender;

				// save item being dragged
				this.itemBeingDragged = tsc;

				// hide control
				tsc.Hide();

				// Taken anew at each drag, for the bounds check in
				// timeSlotControl_QueryContinueDrag.
				this.screenOffset = System.Windows.Forms.SystemInformation.WorkingArea.Location;

				// start drag&drop operation
				int offsetX = tsc.Width / 2 - e.X;
				// Moves the pointer to the icon's horizontal centre; for an icon 20 wide clicked
				// at X 4, offsetX is 10 - 4 = 6 pixels to the right.
				Cursor.Position = new Point(Cursor.Position.X + offsetX, Cursor.Position.Y);
				Point pos = tsc.PointToScreen(e.Location);
				// The minute is the drag's data; the drop handlers here use the pointer position
				// rather than this value.
				int minutes = this.calendarControl.ScreenLocationToMinutes(pos, 0);

				// None means cancelled, so the hidden icon is shown again. Move means it landed
				// on the bin or on the calendar, where CalendarControl_DragDrop has already
				// repositioned it.
				DragDropEffects dde = tsc.DoDragDrop(minutes, DragDropEffects.Move);

				if (dde == DragDropEffects.None)
				{
					tsc.Show();
				}
				else if (dde == DragDropEffects.Move)
				{
					// The bin sets this flag when an item is dropped on it; clearing it here lets
					// the next drag start from false.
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

				// Cleared here as well, because a drop on the bin never reaches
				// CalendarControl_DragDrop.
				itemBeingDragged = null;

				// Minute 0, which shows as "ma 00:00".
				this.UpdateFieldDragTime(0);

				// A removal frees a slot, so the cursor may change from the default back to the
				// kind's cursor.
				this.UpdateCursor();
			}
		}

		private void timeSlotControl_QueryContinueDrag(object sender, QueryContinueDragEventArgs e)
		{
			TimeSlotControl timeSlotControl = sender as TimeSlotControl;
			if (timeSlotControl != null)
			{
				Form form = timeSlotControl.FindForm();
				// The pointer, less the working area's origin, is compared with the form's desktop
				// bounds; leaving them on any side cancels the drag, DoDragDrop returns None and
				// the icon is shown again.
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
		/// A click adds a marker of the chosen kind at that day and time while there is room.
		/// </summary>
		private void CalendarControl_Click(object sender, EventArgs e)
		{
			if (this.calenderList.Count < ThermostatData.MaxCalendarEntries)
			{
				// The cast throws unless the calendar raises Click with MouseEventArgs.
				MouseEventArgs me = (MouseEventArgs)e;
				int minutes = this.calendarControl.ScreenLocationToMinutes(this.calendarControl.PointToScreen(me.Location), 0);
				// Clamped so that a click at the very end of the week lands on the last allowed
				// step, Sunday 23:50.
				if (minutes > MaxMinutes)
					minutes = MaxMinutes;

				CalendarEntry ce = new CalendarEntry(this.timeSlotType, minutes);

				// add new calendar item
				this.calenderList.Add(ce);

				// create new icon control
				this.AddTimeSlotControl(ce);

				this.UpdateRemainingTimeSlotsCounter();

				this.UpdateClockSelectionField();

				this.UpdateCursor();
			}
		}

		private void timeSlotControl_GiveFeedback(object sender, GiveFeedbackEventArgs e)
		{
			// With the default cursors off, the pointer during a drag is the cursor of the dragged
			// marker's kind.
			e.UseDefaultCursors = false;
			TimeSlotControl tsc = (TimeSlotControl)sender;

			// set custom cursor
			Cursor.Current = ClockCalendarControl.TimeSlotTypeToCursor(tsc.CalendarItem.PeriodType);
		}

		private void CalendarControl_DragEnter(object sender, DragEventArgs e)
		{
			// Without a Move effect here, WinForms would not raise DragDrop on the calendar.
			e.Effect = DragDropEffects.Move;
		}

		private void CalendarControl_DragOver(object sender, DragEventArgs e)
		{
			// e.X and e.Y are screen coordinates, which is the form ScreenLocationToMinutes is
			// given everywhere in this class.
			Point pos = new Point(e.X, e.Y);

			int minutes = this.calendarControl.ScreenLocationToMinutes(pos, 0);

			this.UpdateFieldDragTime(minutes);
		}

		private void CalendarControl_DragDrop(object sender, DragEventArgs e)
		{
			// update item being dragged
			if (this.itemBeingDragged != null)
			{
				Point pos = new Point(e.X, e.Y);
				this.UpdateItemBeingDragged(pos);

				// Cleared here, so the later null assignment in timeSlotControl_MouseDown finds
				// nothing left to do.
				this.itemBeingDragged = null;
			}
		}

		private void UpdateItemBeingDragged(Point screenLocation)
		{
			int newMinutesPerWeek = this.calendarControl.ScreenLocationToMinutes(screenLocation, 0);

			if (newMinutesPerWeek > MaxMinutes)
				newMinutesPerWeek = MaxMinutes;

			// X follows the pointer, kept within the calendar's width and then shifted left by
			// half the icon so the icon centres on it. Y comes from the day.
			Point pos = this.calendarControl.PointToClient(screenLocation);
			int x = pos.X;
			// Y comes from the minute's day row, while X is taken from the pointer itself.
			int y = this.calendarControl.MinutesToPixelsY(newMinutesPerWeek);

			if (x < 0)
				x = 0;
			else if (x > this.calendarControl.Width)
				x = this.calendarControl.Width;

			// center around x
			x -= this.itemBeingDragged.Width / 2;

			// x and y are relative to the calendar; adding its location places the marker in the
			// screen's coordinates, where it lives.
			Point newLoc = new Point(x + this.calendarControl.Location.X, y + this.calendarControl.Location.Y);
			this.itemBeingDragged.Location = newLoc;

			this.itemBeingDragged.SetTime(newMinutesPerWeek);
		}

		private void CalendarControl_GiveFeedback(object sender, GiveFeedbackEventArgs e)
		{
			// During a drag the calendar keeps showing its own cursor.
			Cursor.Current = this.calendarControl.Cursor;
		}

		private void CalendarControl_MouseMove(object sender, MouseEventArgs e)
		{
			int minutes = this.calendarControl.ScreenLocationToMinutes(this.calendarControl.PointToScreen(e.Location), 0);

			this.UpdateFieldDragTime(minutes);
		}

		private void combo_keuzeKlok_SelectionChangeCommitted(object sender, EventArgs e)
		{
			int index = combo_keuzeKlok.SelectedIndex;

			if (index == 0) // no clock
			{
				// delete calendar
				foreach (CalendarEntry calenderItem in this.calenderList)
				{
					// Markers are taken off the screen by their minute name before the list is
					// emptied, because the names come from the entries.
					Control[] foundControls = this.Controls.Find(calenderItem.Minutes.ToString(), false);
					foreach (Control control in foundControls)
					{
						this.Controls.Remove(control);
					}
				}
				this.calenderList.Clear();
				this.UpdateRemainingTimeSlotsCounter();
				// The list is now empty, so the counter shows the full maximum and the cursor
				// returns to the kind's cursor.
				this.UpdateCursor();
			}
			else if (index == 1) // Day clock
			{
				// The flag is set before the switch, so the day screen starts as a day clock; the
				// switch clears the week's points.
				ThermostatData.UsingDayClock = true;

				// The cast throws unless this screen is hosted in MainForm.
				MainForm mainForm = (MainForm)this.ParentForm;
				mainForm.ShowScreen(Screens.ClockDay);
			}
			else if (index == 2) // Week clock
			{
				// do nothing
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.calendarControl = new ThermWin.ClockCalendarControl();
			this.trashCanControl = new ThermWin.TrashCanControl();
			this.labelComfort = new System.Windows.Forms.LinkLabel();
			this.labelRest = new System.Windows.Forms.LinkLabel();
			this.labelAntiFrost = new System.Windows.Forms.LinkLabel();
			this.combo_keuzeKlok = new System.Windows.Forms.ComboBox();
			this.label_KeuzeKlok = new System.Windows.Forms.LinkLabel();
			this.field_dragTime = new System.Windows.Forms.LinkLabel();
			this.label_dragTime = new System.Windows.Forms.LinkLabel();
			this.field_remaining = new System.Windows.Forms.LinkLabel();
			this.label_remaining = new System.Windows.Forms.LinkLabel();
			this.SuspendLayout();
			// 
			// button_SaveSettings
			// 
			this.button_SaveSettings.BackgroundImage = global::ThermWin.Properties.Resources.button;
			this.button_SaveSettings.FlatAppearance.BorderSize = 0;
			this.button_SaveSettings.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.button_SaveSettings.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.button_SaveSettings.TabIndex = 11;
			// 
			// calendarControl
			// 
			this.calendarControl.AllowDrop = true;
			this.calendarControl.Location = new System.Drawing.Point(246, 200);
			this.calendarControl.Name = "calendarControl";
			this.calendarControl.NumberOfDays = 7;
			this.calendarControl.Size = new System.Drawing.Size(710, 259);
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
			this.trashCanControl.Location = new System.Drawing.Point(917, 511);
			this.trashCanControl.Name = "trashCanControl";
			this.trashCanControl.Size = new System.Drawing.Size(64, 56);
			this.trashCanControl.TabIndex = 1;
			// 
			// labelComfort
			// 
			this.labelComfort.ActiveLinkColor = System.Drawing.Color.Black;
			this.labelComfort.BackColor = System.Drawing.Color.Transparent;
			this.labelComfort.CausesValidation = false;
			this.labelComfort.Font = new System.Drawing.Font("Verdana", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelComfort.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
			this.labelComfort.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
			this.labelComfort.Location = new System.Drawing.Point(246, 140);
			this.labelComfort.Name = "labelComfort";
			this.labelComfort.Size = new System.Drawing.Size(186, 25);
			this.labelComfort.TabIndex = 10;
			this.labelComfort.Text = "Comfort";
			this.labelComfort.Click += new System.EventHandler(this.labelComfort_Click);
			// 
			// labelRest
			// 
			this.labelRest.ActiveLinkColor = System.Drawing.Color.Black;
			this.labelRest.BackColor = System.Drawing.Color.Transparent;
			this.labelRest.CausesValidation = false;
			this.labelRest.Font = new System.Drawing.Font("Verdana", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelRest.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
			this.labelRest.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
			this.labelRest.Location = new System.Drawing.Point(476, 140);
			this.labelRest.Name = "labelRest";
			this.labelRest.Size = new System.Drawing.Size(186, 25);
			this.labelRest.TabIndex = 10;
			this.labelRest.Text = "Rust";
			this.labelRest.Click += new System.EventHandler(this.labelRest_Click);
			// 
			// labelAntiFrost
			// 
			this.labelAntiFrost.ActiveLinkColor = System.Drawing.Color.Black;
			this.labelAntiFrost.BackColor = System.Drawing.Color.Transparent;
			this.labelAntiFrost.CausesValidation = false;
			this.labelAntiFrost.Font = new System.Drawing.Font("Verdana", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelAntiFrost.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
			this.labelAntiFrost.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
			this.labelAntiFrost.Location = new System.Drawing.Point(706, 140);
			this.labelAntiFrost.Name = "labelAntiFrost";
			this.labelAntiFrost.Size = new System.Drawing.Size(186, 25);
			this.labelAntiFrost.TabIndex = 10;
			this.labelAntiFrost.Text = "Antivorst";
			this.labelAntiFrost.Click += new System.EventHandler(this.labelAntiFrost_Click);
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
			this.combo_keuzeKlok.Text = "weekklok";
			this.combo_keuzeKlok.SelectionChangeCommitted += new System.EventHandler(this.combo_keuzeKlok_SelectionChangeCommitted);
			// 
			// label_KeuzeKlok
			// 
			this.label_KeuzeKlok.ActiveLinkColor = System.Drawing.Color.Black;
			this.label_KeuzeKlok.AutoSize = true;
			this.label_KeuzeKlok.BackColor = System.Drawing.Color.Transparent;
			this.label_KeuzeKlok.CausesValidation = false;
			this.label_KeuzeKlok.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label_KeuzeKlok.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
			this.label_KeuzeKlok.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
			this.label_KeuzeKlok.Location = new System.Drawing.Point(470, 52);
			this.label_KeuzeKlok.Name = "label_KeuzeKlok";
			this.label_KeuzeKlok.Size = new System.Drawing.Size(89, 16);
			this.label_KeuzeKlok.TabIndex = 10;
			this.label_KeuzeKlok.Text = "keuze klok:";
			this.label_KeuzeKlok.TextAlign = System.Drawing.ContentAlignment.BottomRight;
			// 
			// field_dragTime
			// 
			this.field_dragTime.AutoSize = true;
			this.field_dragTime.BackColor = System.Drawing.Color.Transparent;
			this.field_dragTime.CausesValidation = false;
			this.field_dragTime.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.field_dragTime.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(42)))), ((int)(((byte)(72)))));
			this.field_dragTime.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
			this.field_dragTime.Location = new System.Drawing.Point(329, 661);
			this.field_dragTime.Name = "field_dragTime";
			this.field_dragTime.Size = new System.Drawing.Size(90, 18);
			this.field_dragTime.TabIndex = 15;
			this.field_dragTime.Text = "ma 00:00";
			// 
			// label_dragTime
			// 
			this.label_dragTime.AutoSize = true;
			this.label_dragTime.BackColor = System.Drawing.Color.Transparent;
			this.label_dragTime.CausesValidation = false;
			this.label_dragTime.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label_dragTime.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(42)))), ((int)(((byte)(72)))));
			this.label_dragTime.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
			this.label_dragTime.Location = new System.Drawing.Point(241, 661);
			this.label_dragTime.Name = "label_dragTime";
			this.label_dragTime.Size = new System.Drawing.Size(78, 18);
			this.label_dragTime.TabIndex = 14;
			this.label_dragTime.Text = "Tijdstip:";
			// 
			// field_remaining
			// 
			this.field_remaining.AutoSize = true;
			this.field_remaining.BackColor = System.Drawing.Color.Transparent;
			this.field_remaining.CausesValidation = false;
			this.field_remaining.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.field_remaining.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(42)))), ((int)(((byte)(72)))));
			this.field_remaining.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
			this.field_remaining.Location = new System.Drawing.Point(471, 480);
			this.field_remaining.Name = "field_remaining";
			this.field_remaining.Size = new System.Drawing.Size(30, 18);
			this.field_remaining.TabIndex = 17;
			this.field_remaining.Text = "30";
			// 
			// label_remaining
			// 
			this.label_remaining.AutoSize = true;
			this.label_remaining.BackColor = System.Drawing.Color.Transparent;
			this.label_remaining.CausesValidation = false;
			this.label_remaining.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label_remaining.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(42)))), ((int)(((byte)(72)))));
			this.label_remaining.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
			this.label_remaining.Location = new System.Drawing.Point(241, 480);
			this.label_remaining.Name = "label_remaining";
			this.label_remaining.Size = new System.Drawing.Size(220, 18);
			this.label_remaining.TabIndex = 16;
			this.label_remaining.Text = "Schakelpunten over:";
			// 
			// ScreenWeekClockControl
			// 
			this.AllowDrop = true;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackgroundImage = global::ThermWin.Properties.Resources.Configurator_Week_Clock;
			this.Controls.Add(this.field_remaining);
			this.Controls.Add(this.label_remaining);
			this.Controls.Add(this.field_dragTime);
			this.Controls.Add(this.label_dragTime);
			this.Controls.Add(this.combo_keuzeKlok);
			this.Controls.Add(this.calendarControl);
			this.Controls.Add(this.label_KeuzeKlok);
			this.Controls.Add(this.labelAntiFrost);
			this.Controls.Add(this.labelRest);
			this.Controls.Add(this.labelComfort);
			this.Controls.Add(this.trashCanControl);
			this.DoubleBuffered = true;
			this.Name = "ScreenWeekClockControl";
			this.Size = new System.Drawing.Size(1014, 718);
			this.Load += new System.EventHandler(this.ScreenWeekClockControl_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
