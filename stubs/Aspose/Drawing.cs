// Stand-in for Aspose.Words (paid library, not used here): shapes (pictures, text boxes, WordArt) and group
// shapes of the node tree, with the image bytes and the outline/fill/size values read from the document.
using System;
using System.Drawing;
using System.IO;

namespace Aspose.Words
{
    public enum StoryType
    {
        None = 0,
        MainText = 1,
        Textbox = 5
    }
}

namespace Aspose.Words.Drawing
{
    public enum DashStyle
    {
        Solid,
        ShortDash,
        ShortDot,
        ShortDashDot,
        ShortDashDotDot,
        Dot,
        Dash,
        LongDash,
        DashDot,
        LongDashDot,
        LongDashDotDot,
        Default = Solid
    }

    public enum WrapType
    {
        None = 3,
        Inline = 0,
        TopBottom = 1,
        Square = 2,
        Tight = 4,
        Through = 5
    }

    public enum RelativeHorizontalPosition
    {
        Margin = 0,
        Page = 1,
        Column = 2,
        Character = 3
    }

    public enum RelativeVerticalPosition
    {
        Margin = 0,
        Page = 1,
        Paragraph = 2,
        Line = 3
    }

    public class Border
    {
        public Color Color { get; set; }

        public double LineWidth { get; set; }

        public void ClearFormatting()
        {
            this.Color = Color.Empty;
            this.LineWidth = 0;
        }
    }

    public class ImageData
    {
        private Border borders = new Border();

        // The picture as stored in the document (null when the shape holds none).
        public byte[] ImageBytes { get; set; }

        // Path of a linked picture, empty when the picture is embedded.
        public string SourceFullName { get; set; }

        public bool HasImage
        {
            get { return this.ImageBytes != null && this.ImageBytes.Length > 0; }
        }

        public Border Borders
        {
            get { return this.borders; }
        }

        public Image ToImage()
        {
            return Image.FromStream(new MemoryStream(this.ImageBytes));
        }

        // File extension that fits the bytes (".png", ".jpeg", ".gif", ".bmp", ".tiff", ".emf", ".wmf").
        internal string Extension
        {
            get
            {
                var b = this.ImageBytes;
                if (b == null || b.Length < 4)
                {
                    return ".png";
                }
                if (b[0] == 0x89 && b[1] == 0x50) return ".png";
                if (b[0] == 0xFF && b[1] == 0xD8) return ".jpeg";
                if (b[0] == 0x47 && b[1] == 0x49) return ".gif";
                if (b[0] == 0x42 && b[1] == 0x4D) return ".bmp";
                if ((b[0] == 0x49 && b[1] == 0x49) || (b[0] == 0x4D && b[1] == 0x4D)) return ".tiff";
                if (b[0] == 0x01 && b[1] == 0x00 && b[2] == 0x00 && b[3] == 0x00) return ".emf";
                if ((b[0] == 0xD7 && b[1] == 0xCD) || (b[0] == 0x01 && b[1] == 0x00 && b[2] == 0x09)) return ".wmf";
                return ".png";
            }
        }

        internal ImageData Clone()
        {
            var copy = (ImageData)this.MemberwiseClone();
            copy.borders = new Border { Color = this.borders.Color, LineWidth = this.borders.LineWidth };
            return copy;
        }
    }

    public class Stroke
    {
        public DashStyle DashStyle { get; set; }

        public double Weight { get; set; }

        public Color Color { get; set; }
    }

    public class TextBox
    {
        public TextBox()
        {
            this.InternalMarginLeft = this.InternalMarginRight = 7.2;
            this.InternalMarginTop = this.InternalMarginBottom = 3.6;
        }

        public double InternalMarginTop { get; set; }

        public double InternalMarginLeft { get; set; }

        public double InternalMarginBottom { get; set; }

        public double InternalMarginRight { get; set; }
    }

    public class Shape : CompositeNode
    {
        private ImageData imageData = new ImageData();
        private Stroke stroke = new Stroke { Weight = 0.75, Color = Color.Black };
        private TextBox textBox = new TextBox();

        public Shape(DocumentBase doc)
            : base(doc)
        {
            this.WrapType = WrapType.Inline;
            this.FillColor = Color.Empty;
        }

        public override NodeType NodeType
        {
            get { return NodeType.Shape; }
        }

        // Textbox when the shape holds paragraphs of its own.
        public StoryType StoryType
        {
            get { return this.HasChildNodes ? StoryType.Textbox : StoryType.None; }
        }

        public string AlternativeText { get; set; }

        public bool IsDecorative { get; set; }

        public bool IsHorizontalRule { get; set; }

        public double Left { get; set; }

        public double Top { get; set; }

        public double Width { get; set; }

        public double Height { get; set; }

        public double Rotation { get; set; }

        public WrapType WrapType { get; set; }

        public bool IsInline
        {
            get { return this.WrapType == WrapType.Inline; }
        }

        public RelativeHorizontalPosition RelativeHorizontalPosition { get; set; }

        public RelativeVerticalPosition RelativeVerticalPosition { get; set; }

        public RectangleF Bounds
        {
            get { return new RectangleF((float)this.Left, (float)this.Top, (float)this.Width, (float)this.Height); }
        }

        public bool Stroked { get; set; }

        public Stroke Stroke
        {
            get { return this.stroke; }
        }

        public Color FillColor { get; set; }

        public bool IsImage
        {
            get { return this.imageData.HasImage || !string.IsNullOrEmpty(this.imageData.SourceFullName); }
        }

        public bool HasImage
        {
            get { return this.imageData.HasImage; }
        }

        public ImageData ImageData
        {
            get { return this.imageData; }
        }

        public TextBox TextBox
        {
            get { return this.textBox; }
        }

        public Paragraph ParentParagraph
        {
            get { return this.ParentNode as Paragraph; }
        }

        // WordArt text and font (the trial watermark of the Word route), drawn as text.
        internal string TextEffect { get; set; }

        internal string TextEffectFont { get; set; }

        internal double TextEffectSize { get; set; }

        internal float Transparency { get; set; }

        // Centred on the page's margins instead of Left/Top (Word's wdShapeCenter).
        internal bool CenterHorizontally { get; set; }

        internal bool CenterVertically { get; set; }

        internal override void CopyFormatting(Node copy)
        {
            var shape = (Shape)copy;
            shape.imageData = this.imageData.Clone();
            shape.stroke = new Stroke { DashStyle = this.stroke.DashStyle, Weight = this.stroke.Weight, Color = this.stroke.Color };
            shape.textBox = new TextBox
            {
                InternalMarginTop = this.textBox.InternalMarginTop, InternalMarginLeft = this.textBox.InternalMarginLeft,
                InternalMarginBottom = this.textBox.InternalMarginBottom, InternalMarginRight = this.textBox.InternalMarginRight
            };
        }

        public override VisitorAction Accept(DocumentVisitor visitor)
        {
            return this.AcceptComposite(visitor, visitor.VisitShapeStart(this), () => visitor.VisitShapeEnd(this));
        }
    }

    public class GroupShape : CompositeNode
    {
        public GroupShape(DocumentBase doc)
            : base(doc)
        {
        }

        public override NodeType NodeType
        {
            get { return NodeType.GroupShape; }
        }

        public Paragraph ParentParagraph
        {
            get { return this.ParentNode as Paragraph; }
        }

        public override VisitorAction Accept(DocumentVisitor visitor)
        {
            return this.AcceptComposite(visitor, visitor.VisitGroupShapeStart(this), () => visitor.VisitGroupShapeEnd(this));
        }
    }
}
