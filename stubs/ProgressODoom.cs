// Stand-in for the ProgressODoom progress-bar control (third-party library, not served here):
// a bar drawn with its background gradient, progress colour, border and text. Only the members
// the designer and the code use.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ProgressODoom
{
    public enum ProgressType { Smooth }
    public enum GlossStyle { Top, Bottom }

    public class GradientGlossPainter
    {
        public int AlphaHigh;
        public int AlphaLow;
        public float Angle;
        public Color Color;
        public int PercentageCovered;
        public GlossStyle Style;
        public GradientGlossPainter Successor;
    }

    public class GradientBackgroundPainter
    {
        public Color TopColor = Color.White;
        public Color BottomColor = Color.White;
        public GradientGlossPainter GlossPainter;
    }

    public class PlainBorderPainter
    {
        public enum PlainBorderStyle { Flat }
        public Color Color = Color.Black;
        public bool RoundedCorners;
        public PlainBorderStyle Style;
    }

    public class PlainProgressPainter
    {
        public Color Color = Color.Green;
        public Color LeadingEdge = Color.Green;
        public GradientGlossPainter GlossPainter;
        public PlainBorderPainter ProgressBorderPainter;
    }

    public class ProgressBarEx : Control
    {
        public GradientBackgroundPainter BackgroundPainter;
        public PlainBorderPainter BorderPainter;
        public PlainProgressPainter ProgressPainter;
        public ProgressType ProgressType;
        public int MarqueePercentage;
        public int MarqueeSpeed;
        public int MarqueeStep;
        public int Minimum = 0;
        public int Maximum = 100;
        public int ProgressPadding;
        public bool ShowPercentage;
        int nValue;

        public ProgressBarEx()
        {
            DoubleBuffered = true;
        }

        public int Value
        {
            get { return nValue; }
            set { nValue = System.Math.Max(Minimum, System.Math.Min(Maximum, value)); Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle rc = ClientRectangle;
            if (rc.Width <= 0 || rc.Height <= 0)
                return;
            if (BackgroundPainter != null)
            {
                using (Brush b = new LinearGradientBrush(rc, BackgroundPainter.TopColor, BackgroundPainter.BottomColor, 90F))
                    e.Graphics.FillRectangle(b, rc);
            }
            int nWidth = (Maximum > Minimum) ? (rc.Width - 2 * ProgressPadding) * (nValue - Minimum) / (Maximum - Minimum) : 0;
            if (ProgressPainter != null && nWidth > 0)
            {
                using (Brush b = new SolidBrush(ProgressPainter.Color))
                    e.Graphics.FillRectangle(b, rc.X + ProgressPadding, rc.Y + ProgressPadding, nWidth, rc.Height - 2 * ProgressPadding);
            }
            if (BorderPainter != null)
            {
                using (Pen p = new Pen(BorderPainter.Color))
                    e.Graphics.DrawRectangle(p, rc.X, rc.Y, rc.Width - 1, rc.Height - 1);
            }
            string text = ShowPercentage ? string.Format("{0}%", nValue) : Text;
            TextRenderer.DrawText(e.Graphics, text, Font, rc, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}
