using System;
using System.Windows.Forms;

namespace ThermWin
{
    /// <summary>
    /// The rounded button of the screens: its face is the resource button, button-mouseover while
    /// the pointer is over it and button-mousedown while it is pressed.
    /// </summary>
    public class RoundButton : Button
    {
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            this.BackgroundImage = global::ThermWin.Properties.Resources.button_mouseover;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            this.BackgroundImage = global::ThermWin.Properties.Resources.button;
        }

        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            base.OnMouseDown(mevent);
            this.BackgroundImage = global::ThermWin.Properties.Resources.button_mousedown;
        }

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            base.OnMouseUp(mevent);
            this.BackgroundImage = global::ThermWin.Properties.Resources.button_mouseover;
        }
    }
}
