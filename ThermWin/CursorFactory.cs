/*
 * Loads a Windows cursor from a file through the Win32 LoadCursorFromFileW call and wraps the
 * returned handle in a WinForms Cursor. Any failure yields null instead of an exception.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace ThermWin
{
    public class CursorFactory
    {
        [DllImport("user32.dll", EntryPoint = "LoadCursorFromFileW", CharSet = CharSet.Unicode)]
        static extern IntPtr LoadCursorFromFile(string str);

        public static Cursor Create(string filename)
        {
            Cursor c = null;
            try
            {
                IntPtr hCurs = LoadCursorFromFile(filename);
                // A zero handle means the load failed. The exception thrown for it is caught by
                // the empty catch below, so callers get null and must check for it.
                if (!IntPtr.Zero.Equals(hCurs))
                {
                    c = new Cursor(hCurs);
                }
                else
                {
                    throw new ApplicationException("Could not create cursor from file " + filename);
                }
            }
            catch (Exception)
            {
            }
            return c;
        }
    }
}
