// Stand-in for the third-party Glass.GlassButton control (no registry serves it): a plain
// Button with the one extra member TelraLio sets, GlowColor, drawn as a light tint while the
// mouse is over the button.
using System.Drawing;
using System.Windows.Forms;

namespace Glass
{
    public class GlassButton : Button
    {
        private Color glowColor = Color.FromArgb(141, 189, 255);
        private bool hover;

        public Color GlowColor
        {
            get { return glowColor; }
            set { glowColor = value; Invalidate(); }
        }

        protected override void OnMouseEnter(System.EventArgs e)
        {
            hover = true;
            Invalidate();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(System.EventArgs e)
        {
            hover = false;
            Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (hover && Enabled && glowColor.A > 0)
            {
                using (SolidBrush brush = new SolidBrush(Color.FromArgb(70, glowColor)))
                    e.Graphics.FillRectangle(brush, ClientRectangle);
            }
        }
    }
}
