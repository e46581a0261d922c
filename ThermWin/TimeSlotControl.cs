/*
 * Shows one calendar entry as a transparent picture box whose image follows the entry's period
 * type and whose tooltip shows the entry's time of day. The constructor builds the tooltip.
 * SetTime later updates the entry's minutes, the control's Name and that tooltip together.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ThermWin
{
    class TimeSlotControl : PictureBox
    {
        private CalendarEntry calendarEntry = null;
        private ToolTip tooltip = null;
        public CalendarEntry CalendarItem
        {
            get { return calendarEntry; }
            set { calendarEntry = value; }
        }

        public ToolTip TooltipItem
        {
            get { return tooltip; }
            set { tooltip = value; }
        }

        public TimeSlotControl(CalendarEntry ce)
        {
            calendarEntry = ce;
            this.BackColor = Color.Transparent;
            this.BackgroundImageLayout = ImageLayout.None;
            this.Image = this.GetImage(ce.PeriodType);
            // Name mirrors the entry's minute count as text. SetTime refreshes it.
            this.Name = ce.Minutes.ToString();
            this.Size = this.Image.Size;
            this.AllowDrop = true;
            this.CreateTooltip();
        }

        private Image GetImage(TimeSlotType periodType)
        {
            switch (periodType)
            {
                case TimeSlotType.AntiFrost:
                    return Properties.Resources.stip_antivorst;
                case TimeSlotType.Comfort:
                    return Properties.Resources.stip_comfort;
                case TimeSlotType.Rest:
                    return Properties.Resources.stip_rust;
                default:
                    // Any period type not listed falls back to the anti-frost image.
                    return Properties.Resources.stip_antivorst;
            }
        }

        private void CreateTooltip()
        {
            ToolTip t = new ToolTip();
            t.AutoPopDelay = 5000;
            // Delays are in milliseconds: the tip appears almost at once and stays five seconds.
            // ShowAlways shows it even when the form is inactive.
            t.InitialDelay = 1;
            t.ReshowDelay = 1;
            t.ShowAlways = true;
            t.SetToolTip(this, this.MinutesToStringToolTip(calendarEntry.Minutes));
            this.TooltipItem = t;
        }

        public void SetTime(int minutes)
        {
            this.calendarEntry.Minutes = minutes;
            this.Name = calendarEntry.Minutes.ToString();
            // The old text is cleared before the new time is set on the same ToolTip created in
            // CreateTooltip.
            this.tooltip.RemoveAll();
            this.tooltip.SetToolTip(this, this.MinutesToStringToolTip(calendarEntry.Minutes));
        }

        private string MinutesToStringToolTip(int minutesSinceStartOfWeek)
        {
            // Minutes count from the start of the week. For example, 1530 leaves 90 minutes into
            // its day, giving hours 1 and minutes 30, shown as 01:30.
            int minutesSinceStartOfDay = minutesSinceStartOfWeek % (60 * 24);
            int numberOfDay = minutesSinceStartOfWeek / (60 * 24);
            int hours = minutesSinceStartOfDay / 60;
            int minutes = minutesSinceStartOfDay % 60;

            string strTime = string.Format("{0:d2}:{1:d2}", hours, minutes);
            return strTime;
        }

        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // TimeSlotControl
            // 
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
    }   // TimeSlotControl
}
