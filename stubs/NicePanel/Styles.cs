// Stand-in for the style classes and enums of the third-party PureComponents.NicePanel
// assembly (no registry serves it): only the members and enum values TelraLio's designers set.
using System.Drawing;

namespace PureComponents.NicePanel
{
    public enum ImageClipArt { None, Notes }
    public enum ContainerImageSize { Small }
    public enum BorderStyle { Solid }
    public enum CaptionAlign { Left }
    public enum FillStyle { DiagonalForward, VerticalFading, HorizontalFading }
    public enum Shape { Squared }
    public enum PanelHeaderSize { Small, Medium }

    public class ContainerImage
    {
        public ContentAlignment Alignment { get; set; }
        public ImageClipArt ClipArt { get; set; }
        public Image Image { get; set; }
        public ContainerImageSize Size { get; set; }
        public int Transparency { get; set; }
    }

    public class HeaderImage
    {
        public ImageClipArt ClipArt { get; set; }
        public Image Image { get; set; }
    }

    public class ContainerStyle
    {
        public Color BackColor { get; set; }
        public Color BaseColor { get; set; }
        public Color BorderColor { get; set; }
        public BorderStyle BorderStyle { get; set; }
        public CaptionAlign CaptionAlign { get; set; }
        public Color FadeColor { get; set; }
        public FillStyle FillStyle { get; set; }
        public Color FlashItemBackColor { get; set; }
        public Color FocusItemBackColor { get; set; }
        public Font Font { get; set; }
        public Color ForeColor { get; set; }
        public Shape Shape { get; set; }

        public ContainerStyle()
        {
            BackColor = Color.FromArgb(142, 179, 231);
            BorderColor = Color.FromArgb(1, 45, 150);
            FlashItemBackColor = Color.Red;
            ForeColor = Color.Black;
        }
    }

    public class PanelHeaderStyle
    {
        public Color BackColor { get; set; }
        public Color ButtonColor { get; set; }
        public Color FadeColor { get; set; }
        public FillStyle FillStyle { get; set; }
        public Color FlashBackColor { get; set; }
        public Color FlashFadeColor { get; set; }
        public Color FlashForeColor { get; set; }
        public Font Font { get; set; }
        public Color ForeColor { get; set; }
        public PanelHeaderSize Size { get; set; }
        public ContentAlignment TextAlign { get; set; }

        public PanelHeaderStyle()
        {
            BackColor = Color.FromArgb(102, 145, 215);
            FlashBackColor = Color.FromArgb(243, 122, 1);
            FlashForeColor = Color.White;
            ForeColor = Color.White;
            TextAlign = ContentAlignment.MiddleLeft;
        }
    }

    public class PanelStyle
    {
        public ContainerStyle ContainerStyle { get; set; }
        public PanelHeaderStyle FooterStyle { get; set; }
        public PanelHeaderStyle HeaderStyle { get; set; }

        public PanelStyle()
        {
            ContainerStyle = new ContainerStyle();
            FooterStyle = new PanelHeaderStyle();
            HeaderStyle = new PanelHeaderStyle();
        }
    }
}
