// The tool's own helpers, written from their uses: the image button, window dragging, the Win32 calls that find
// and wake the running instance (FileIO) and the macro record of the library (MacroStruct).
using System;
using System.Collections;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Common
{
    // A button drawn from images: NormalImage, HoverImage under the mouse, DownImage while pressed; its Text on top.
    public class ImageButton : PictureBox
    {
        private Image m_normalImage;

        public Image HoverImage { get; set; }
        public Image DownImage { get; set; }
        public string DefaultName { get; set; }
        public int DefaultValue { get; set; }
        public DialogResult DialogResult { get; set; }
        public bool IsSmall { get; set; }
        public string ToolTipText { get; set; }
        public int action { get; set; }
        public int flag { get; set; }
        public int id { get; set; }
        public int value { get; set; }
        public byte temptag { get; set; }

        public Image NormalImage
        {
            get { return m_normalImage; }
            set { m_normalImage = value; Image = value; }
        }

        [System.ComponentModel.Browsable(true)]
        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; Invalidate(); }
        }

        protected override void OnMouseEnter(EventArgs e) { Image = HoverImage ?? m_normalImage; base.OnMouseEnter(e); }
        protected override void OnMouseLeave(EventArgs e) { Image = m_normalImage; base.OnMouseLeave(e); }
        protected override void OnMouseDown(MouseEventArgs e) { Image = DownImage ?? m_normalImage; base.OnMouseDown(e); }
        protected override void OnMouseUp(MouseEventArgs e) { Image = HoverImage ?? m_normalImage; base.OnMouseUp(e); }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            TextRenderer.DrawText(pe.Graphics, Text, Font, ClientRectangle, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }

    public static class CommonClass
    {
        [DllImport("user32.dll")]
        private static extern bool ReleaseCapture();
        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

        // Drags the window while the left button is down on it.
        public static void ClickMove(MouseEventArgs e, IntPtr hWnd)
        {
            const int WM_NCLBUTTONDOWN = 0x00A1, HTCAPTION = 2;
            if (e.Button == MouseButtons.Left)
            {
                ReleaseCapture();
                SendMessage(hWnd, WM_NCLBUTTONDOWN, HTCAPTION, 0);
            }
        }
    }

    public static class FileIO
    {
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);
        [DllImport("user32.dll")]
        public static extern bool PostMessage(IntPtr hWnd, int Msg, int wParam, int lParam);
        [DllImport("user32.dll")]
        public static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);
        [DllImport("user32.dll")]
        public static extern IntPtr GetForegroundWindow();
        [DllImport("user32.dll")]
        public static extern int GetWindowThreadProcessId(IntPtr hWnd, IntPtr lpdwProcessId);
        [DllImport("user32.dll")]
        public static extern bool AttachThreadInput(int idAttach, int idAttachTo, bool fAttach);
        [DllImport("user32.dll")]
        public static extern bool BringWindowToTop(IntPtr hWnd);
        [DllImport("kernel32.dll")]
        public static extern int GetCurrentThreadId();
    }

    public class MacroStruct
    {
        public int MacroID;
        public string MacroName;
        public ArrayList KeyList = new ArrayList();
        public bool IsApply;
        public int Mode;
    }
}
