// The tool's own Windows Forms controls, written from their uses: the update's progress bar (ProgressBarEx) and the
// library's labelled controls, which add nothing to their bases that the code uses.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MG400
{
    // A flat progress bar: Color fills Value/Maximum of the bar inside a BoxColor frame; IsDraw false draws no frame.
    public class ProgressBarEx : Control
    {
        private int m_iValue, m_iMaximum = 100;

        public Color Color { get; set; }
        public Color BoxColor { get; set; }
        public bool IsDraw { get; set; }

        public ProgressBarEx()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public int Maximum
        {
            get { return m_iMaximum; }
            set { m_iMaximum = Math.Max(1, value); m_iValue = Math.Min(m_iValue, m_iMaximum); Invalidate(); }
        }

        public int Value
        {
            get { return m_iValue; }
            set { m_iValue = Math.Max(0, Math.Min(value, m_iMaximum)); Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Brush brush = new SolidBrush(Color.IsEmpty ? Color.White : Color))
                e.Graphics.FillRectangle(brush, 0, 0, Width * m_iValue / m_iMaximum, Height);
            if (IsDraw)
                using (Pen pen = new Pen(BoxColor.IsEmpty ? Color.Gray : BoxColor))
                    e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
        }
    }

    public class ELVAVELComboxEx : ComboBox { }
    public class ELVAVELLabelEx : Label { }
    public class LabelEx : Label { }
    public class ContextMenuStripEx : ContextMenuStrip { }
}
