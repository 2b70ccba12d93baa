// Stand-in for the third-party PureComponents.NicePanel.NicePanel control (no registry serves
// it): a Panel with a header strip (HeaderText) and, when FooterText is set, a footer strip,
// in the colours of Style. FlashItem(name) blinks a child control's BackColor and FlashHeader()
// blinks the header for about a second with a timer, then both are restored. The other
// properties the designers set (CollapseButton, IsExpanded, Resizable, images...) are kept but
// change nothing.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace PureComponents.NicePanel
{
    public class NicePanel : Panel
    {
        private const int FlashTicks = 6;

        private PanelStyle style = new PanelStyle();
        private string headerText = "";
        private string footerText = "";
        private Timer flashTimer;
        private Dictionary<Control, Color> flashed = new Dictionary<Control, Color>();
        private int itemTicks;
        private int headerTicks;

        public NicePanel()
        {
            DoubleBuffered = true;
            ResizeRedraw = true;
            UpdateLayout();
        }

        public bool CollapseButton { get; set; }
        public ContainerImage ContainerImage { get; set; }
        public bool ContextMenuButton { get; set; }
        public HeaderImage FooterImage { get; set; }
        public HeaderImage HeaderImage { get; set; }
        public bool IsExpanded { get; set; }
        public bool OriginalFooterVisible { get; set; }
        public int OriginalHeight { get; set; }
        public bool Resizable { get; set; }

        public string HeaderText
        {
            get { return headerText; }
            set { headerText = value ?? ""; Invalidate(); }
        }

        public string FooterText
        {
            get { return footerText; }
            set { footerText = value ?? ""; UpdateLayout(); }
        }

        public PanelStyle Style
        {
            get { return style; }
            set { style = value ?? new PanelStyle(); UpdateLayout(); }
        }

        // Blinks the BackColor of the child control (at any depth) with that name.
        public void FlashItem(string controlName)
        {
            Control[] found = Controls.Find(controlName, true);
            if (found.Length == 0)
                return;
            Control c = found[0];
            if (!flashed.ContainsKey(c))
                flashed[c] = c.BackColor;
            c.BackColor = ItemFlashColor();
            itemTicks = FlashTicks;
            StartTimer();
        }

        // Blinks the header strip in the header's flash colours.
        public void FlashHeader()
        {
            headerTicks = FlashTicks;
            Invalidate(HeaderRect());
            StartTimer();
        }

        private Color ItemFlashColor()
        {
            Color c = style.ContainerStyle == null ? Color.Empty : style.ContainerStyle.FlashItemBackColor;
            return c.IsEmpty ? Color.Red : c;
        }

        private void StartTimer()
        {
            if (flashTimer == null)
            {
                flashTimer = new Timer();
                flashTimer.Interval = 150;
                flashTimer.Tick += FlashTimer_Tick;
            }
            flashTimer.Start();
        }

        private void FlashTimer_Tick(object sender, System.EventArgs e)
        {
            if (itemTicks > 0)
            {
                itemTicks--;
                bool on = itemTicks > 0 && itemTicks % 2 == 0;
                foreach (KeyValuePair<Control, Color> pair in flashed)
                {
                    if (!pair.Key.IsDisposed)
                        pair.Key.BackColor = on ? ItemFlashColor() : pair.Value;
                }
                if (itemTicks == 0)
                    flashed.Clear();
            }
            if (headerTicks > 0)
            {
                headerTicks--;
                Invalidate(HeaderRect());
            }
            if (itemTicks == 0 && headerTicks == 0)
                flashTimer.Stop();
        }

        private PanelHeaderStyle HeaderStyle
        {
            get { return style.HeaderStyle ?? new PanelHeaderStyle(); }
        }

        private PanelHeaderStyle FooterStyle
        {
            get { return style.FooterStyle ?? new PanelHeaderStyle(); }
        }

        private int StripHeight(PanelHeaderStyle s)
        {
            Font f = s.Font ?? Font;
            return f.Height + (s.Size == PanelHeaderSize.Medium ? 10 : 6);
        }

        private int FooterHeight()
        {
            return footerText.Length > 0 ? StripHeight(FooterStyle) : 0;
        }

        private Rectangle HeaderRect()
        {
            return new Rectangle(0, 0, ClientSize.Width, StripHeight(HeaderStyle));
        }

        private void UpdateLayout()
        {
            // Docked children fill the space between the header and the footer.
            Padding = new Padding(1, StripHeight(HeaderStyle), 1, FooterHeight() + 1);
            Invalidate();
        }

        protected override void OnFontChanged(System.EventArgs e)
        {
            base.OnFontChanged(e);
            UpdateLayout();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            ContainerStyle cs = style.ContainerStyle ?? new ContainerStyle();
            if (!cs.BackColor.IsEmpty && cs.BackColor.A > 0)
            {
                using (SolidBrush b = new SolidBrush(cs.BackColor))
                    g.FillRectangle(b, ClientRectangle);
            }

            PanelHeaderStyle hs = HeaderStyle;
            bool flash = headerTicks > 0 && headerTicks % 2 == 0;
            DrawStrip(g, HeaderRect(), hs, headerText, flash ? hs.FlashBackColor : hs.BackColor, flash ? hs.FlashForeColor : hs.ForeColor);

            int fh = FooterHeight();
            if (fh > 0)
            {
                PanelHeaderStyle fs = FooterStyle;
                Rectangle r = new Rectangle(0, ClientSize.Height - fh, ClientSize.Width, fh);
                DrawStrip(g, r, fs, footerText, fs.BackColor, fs.ForeColor);
            }

            if (!cs.BorderColor.IsEmpty)
            {
                using (Pen p = new Pen(cs.BorderColor))
                    g.DrawRectangle(p, 0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
            }
        }

        /// <summary>
        /// FillStyle and FadeColor are ignored, so strips are filled flat here, while the library's
        /// control fills them with a fade.
        /// </summary>
        private void DrawStrip(Graphics g, Rectangle r, PanelHeaderStyle s, string text, Color back, Color fore)
        {
            using (SolidBrush b = new SolidBrush(back.IsEmpty ? SystemColors.ActiveCaption : back))
                g.FillRectangle(b, r);
            if (text.Length == 0)
                return;
            TextFormatFlags flags = TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis | TextFormatFlags.VerticalCenter;
            string align = s.TextAlign.ToString();
            if (align.EndsWith("Center"))
                flags |= TextFormatFlags.HorizontalCenter;
            else if (align.EndsWith("Right"))
                flags |= TextFormatFlags.Right;
            if (RightToLeft == RightToLeft.Yes)
                flags |= TextFormatFlags.RightToLeft;
            r.Inflate(-4, 0);
            TextRenderer.DrawText(g, text, s.Font ?? Font, r, fore.IsEmpty ? SystemColors.ActiveCaptionText : fore, flags);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && flashTimer != null)
            {
                flashTimer.Stop();
                flashTimer.Dispose();
                flashTimer = null;
            }
            base.Dispose(disposing);
        }
    }
}
