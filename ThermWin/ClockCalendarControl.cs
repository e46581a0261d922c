using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ThermWin
{
    /// <summary>
    /// A clock calendar user control
    /// </summary>
    public class ClockCalendarControl : UserControl
    {
        #region Public methods

        /// <summary>
        /// Constructor
        /// </summary>
        public ClockCalendarControl()
            : base()
        {
            InitializeComponent();

            // One day spans the full width: 704 px / 1440 min ≈ 0.489 px per minute. Height holds
            // numberOfDays rows, 1 by default.
            pixPerMinuteX = (double) this.Width / (double) (24 * 60);
            pixPerDayY = (double) this.Height;

            // New calendars start with the comfort cursor.
            SetCursor(TimeSlotType.Comfort);

        }

        #region Calulate positions

        /// <summary>
        /// Convert minutes to pixel position on X axis
        /// </summary>
        /// <param name="minutesSinceStartOfWeek">minutes offset relative to week start</param>
        /// <returns></returns>
        public int MinutesToPixelsX(int minutesSinceStartOfWeek)
        {
            // Only the time of day sets X; the day number goes to Y. E.g. 1500 minutes becomes 60,
            // which is 29 px at a width of 704.
            int minutesSinceMidnight = minutesSinceStartOfWeek % (24 * 60);
            double pixelsX = (double) minutesSinceMidnight * pixPerMinuteX;
            return (int)pixelsX;
        }

        /// <summary>
        /// Convert minutes to pixel position on Y axis
        /// </summary>
        /// <param name="minutesSinceStartOfWeek">minutes offset relative to week start</param>
        /// <returns></returns>
        public int MinutesToPixelsY(int minutesSinceStartOfWeek)
        {
            int daysSinceStartOfWeek = minutesSinceStartOfWeek / (24 * 60);
            double pixelsY = pixPerDayY * daysSinceStartOfWeek;
            // Places the slot indicator at the bottom of its day row. E.g. with 37 px rows, minute
            // 2000 is day 1, so Y = 74 - height.
            pixelsY = pixelsY + pixPerDayY - timeSlotControlHeight;
            return (int) pixelsY;
        }

        /// <summary>
        /// Convert screen position to minutes
        /// </summary>
        /// <param name="screenLocation">location on the screen in window coordinates</param>
        /// <returns>minutes (locked to every 10 minutes)</returns>
        public int ScreenLocationToMinutes(Point screenLocation, int halfwidth)
        {
            Point calendarCoordinate = this.PointToClient(screenLocation);
            calendarCoordinate.X += 1;
            double xInMinutes;
            if (calendarCoordinate.X < 0)
                xInMinutes = 0;
            else
            {
                xInMinutes = (double)(calendarCoordinate.X) / pixPerMinuteX;
                // Clamp to the start of the day's last 10-minute slot, which is 1430.
                if (xInMinutes >= (24 * 60)) xInMinutes = (24 * 60) - CalendarEntry.MinuteResolution; // one slot before
            }
            // Days are clamped to 0..6 whatever NumberOfDays is set to.
            int day = (int)(calendarCoordinate.Y / pixPerDayY);
            if (day < 0) day = 0;
            else if (day > 6) day = 6;
            int minutes = (int)xInMinutes + day * (24 * 60);
            if (minutes > CalendarEntry.MaxMinutes)
                minutes = CalendarEntry.MaxMinutes;
            // Round to the nearest 10 minutes, e.g. 1234 becomes 1230 and 1235 becomes 1240.
            minutes = ((minutes + 5) / CalendarEntry.MinuteResolution) * CalendarEntry.MinuteResolution;
            return minutes;
        }

        /// <summary>
        /// Calculates the icon location relative to this control and translates
        /// it to an absolute parent position.
        /// </summary>
        /// <param name="minutes">
        /// minutes for which to display an icon</param>
        /// <returns>
        /// Location for the icon based on the minutes relative to the parent control
        /// </returns>
        public Point MinutesToIconLocation(int minutes)
        {
            Point parentLocation;
            
            int x = MinutesToPixelsX(minutes) - 12;
            int y = MinutesToPixelsY(minutes);
            // Offset by this control's Location so the point is in the parent's coordinates.
            parentLocation = new Point(this.Location.X + x, Location.Y + y);
            return parentLocation;
        }

        #endregion

        #region Public events

        #endregion

        #endregion

        #region Protected methods

        #endregion

        #region Public properties and functions

        // Access to protected properties
        public int NumberOfDays
        {
            get { return numberOfDays; }
            set
            {
                numberOfDays = value;
                // Must be above zero. A 0 makes the division return infinity and breaks all Y
                // conversions. The Resize handler repeats this calculation.
                pixPerDayY = (double) this.Height / (double) numberOfDays;
            }
        }

        // Hoogte opslag indicator
        public int TimeSlotControlHeight
        {
            get { return timeSlotControlHeight; }
            set { timeSlotControlHeight = value; }
        }

        private const int timeSlotControlWidth = 25;
        private double pixPerMinuteX;
        private double pixPerDayY;
        private int timeSlotControlHeight;

        private int numberOfDays = 1;

        private void ClockCalendarControl_Resize(object sender, EventArgs e)
        {
            pixPerMinuteX = (double)this.Width / (double)(24 * 60);
            pixPerDayY = (double)this.Height / (double)numberOfDays;
        }

        /// <summary>
        /// load the correct cursor for this time slot setting
        /// </summary>
        /// <param name="newTimeSlotType">Time slot type</param>
        public void SetCursor(TimeSlotType newTimeSlotType)
        {
            this.Cursor = TimeSlotTypeToCursor(newTimeSlotType);
        }

        #region Support for timeslot cursors

        /// <summary>
        /// Loaded once and shared by all instances.
        /// </summary>
        private static Cursor CursorAntiFrost = CursorFactory.Create(@"Resources\CursorAntiFrost.cur");
        private static Cursor CursorComfort = CursorFactory.Create(@"Resources\CursorComfort.cur");
        private static Cursor CursorRest = CursorFactory.Create(@"Resources\CursorRest.cur");

        /// <summary>
        /// static function converts time slot type to cursor.
        /// </summary>
        /// <param name="timeSlotType"></param>
        /// <returns></returns>
        public static Cursor TimeSlotTypeToCursor(TimeSlotType timeSlotType)
        {
            switch (timeSlotType) {
                case TimeSlotType.AntiFrost:
                    return CursorAntiFrost;
                case TimeSlotType.Comfort:
                    return CursorComfort;
                case TimeSlotType.Rest:
                    return CursorRest;
            }
            // Any other slot type gets the default cursor.
            return Cursors.Default;
        }
        #endregion
        #endregion

        #region Private methods

        #endregion

        #region Private properties and functions

        #endregion

        #region Private events

        #endregion


        #region handling custom controls
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ClockCalendarControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ClockCalendarControl";
            this.Size = new System.Drawing.Size(704, 37);
            this.Resize += new System.EventHandler(this.ClockCalendarControl_Resize);
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
