using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace WebPages
{
    public static class WinControl
    {
        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();

        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);

        /// <summary>
        /// Gives the borderless form rounded corners.
        /// </summary>
        public static void GetRight(Form form)
        {
            const int d = 8;
            GraphicsPath path = new GraphicsPath();
            path.AddArc(0, 0, d, d, 180, 90);
            path.AddArc(form.Width - d, 0, d, d, 270, 90);
            path.AddArc(form.Width - d, form.Height - d, d, d, 0, 90);
            path.AddArc(0, form.Height - d, d, d, 90, 90);
            path.CloseFigure();
            form.Region = new Region(path);
        }

        /// <summary>
        /// Hides the browser while its page is rewritten.
        /// </summary>
        public static void ShowBlank(WebBrowser wb)
        {
            wb.Visible = false;
        }

        /// <summary>
        /// Shows the browser again once the new document has loaded.
        /// </summary>
        public static void ShowSelf(WebBrowser wb)
        {
            wb.Visible = true;
        }
    }
}
