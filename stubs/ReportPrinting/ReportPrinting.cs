// Stand-in for the outside ReportPrinting.dll, written for this program from the way
// Services/Print/ReportMaker.cs and PrintManager.cs use it. It lays the sections a ReportBuilder
// adds, in order, onto printed pages: text in its style, boxes, layered rows, tables as rows of
// text and images, with the page header and footer on every page. Lengths are in inches.
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;

namespace ReportPrinting
{
    public enum Direction
    {
        Vertical,
        Horizontal
    }

    public enum HorizontalAlignment
    {
        Left,
        Center,
        Right
    }

    public enum VerticalAlignment
    {
        Top,
        Middle,
        Bottom
    }

    /// <summary>
    /// Builds the content of a ReportDocument; the document asks it when printing starts.
    /// </summary>
    public interface IReportMaker
    {
        void MakeDocument(ReportDocument reportDocument);
    }

    public class TextStyle
    {
        private static TextStyle heading1;
        private static TextStyle normal;

        public FontFamily FontFamily;
        public float Size;
        public bool Bold;
        public bool Italic;
        public Brush BackgroundBrush;

        static TextStyle()
        {
            ResetStyles();
        }

        private TextStyle(float size, bool bold)
        {
            FontFamily = FontFamily.GenericSansSerif;
            Size = size;
            Bold = bold;
        }

        public TextStyle(TextStyle baseStyle)
        {
            FontFamily = baseStyle.FontFamily;
            Size = baseStyle.Size;
            Bold = baseStyle.Bold;
            Italic = baseStyle.Italic;
            BackgroundBrush = baseStyle.BackgroundBrush;
        }

        public static TextStyle Heading1
        {
            get { return heading1; }
        }

        public static TextStyle Normal
        {
            get { return normal; }
        }

        /// <summary>
        /// Sets the shared styles back to their defaults.
        /// </summary>
        public static void ResetStyles()
        {
            heading1 = new TextStyle(14, true);
            normal = new TextStyle(10, false);
        }

        internal Font CreateFont()
        {
            FontStyle style = (Bold ? FontStyle.Bold : FontStyle.Regular) | (Italic ? FontStyle.Italic : FontStyle.Regular);
            return new Font(FontFamily, Size, style, GraphicsUnit.Point);
        }
    }

    /// <summary>
    /// A piece of the report. Sizes are in inches; the print graphics work in hundredths.
    /// </summary>
    public abstract class ReportSection
    {
        public float MarginLeft;
        public float MarginTop;
        public float Width;
        public float Height;
        public float MaxHeight;
        public HorizontalAlignment HorizontalAlignment;
        public VerticalAlignment VerticalAlignment;

        /// <summary>
        /// Height in hundredths of an inch when laid out in that width.
        /// </summary>
        internal abstract float Measure(Graphics g, float width);

        internal abstract void Draw(Graphics g, RectangleF bounds, ReportDocument document);

        /// <summary>
        /// Adds the rows a page break may fall between; a plain section is one row.
        /// </summary>
        internal virtual void AddRows(ArrayList rows)
        {
            rows.Add(this);
        }

        /// <summary>
        /// The part of bounds left after the margin and the width and height set on the section.
        /// </summary>
        internal RectangleF Inner(RectangleF bounds)
        {
            float width = bounds.Width - MarginLeft * 100;
            if (Width > 0)
                width = Math.Min(width, Width * 100);
            float height = Height > 0 ? Height * 100 : bounds.Height;
            return new RectangleF(bounds.X + MarginLeft * 100, bounds.Y + MarginTop * 100, Math.Max(0, width), height);
        }
    }

    public class SectionText : ReportSection
    {
        private string text;
        private TextStyle style;

        public SectionText(string text, TextStyle style)
        {
            this.text = text;
            this.style = style;
        }

        internal override float Measure(Graphics g, float width)
        {
            using (Font font = style.CreateFont())
            {
                float height = Math.Max(font.GetHeight(g), g.MeasureString(text, font).Height);
                return Math.Max(height, Height * 100) + MarginTop * 100;
            }
        }

        internal override void Draw(Graphics g, RectangleF bounds, ReportDocument document)
        {
            RectangleF inner = Inner(bounds);
            if (style.BackgroundBrush != null)
                g.FillRectangle(style.BackgroundBrush, inner);
            using (Font font = style.CreateFont())
            {
                // The text is drawn at a point placed by its alignment: Mono's printing leaves out
                // text drawn into a rectangle.
                string shown = text.Replace("%p", document.PageNumber.ToString());
                SizeF size = g.MeasureString(shown, font);
                float x = inner.X + (inner.Width - size.Width) * (int)HorizontalAlignment / 2f;
                float y = inner.Y + (inner.Height - size.Height) * (int)VerticalAlignment / 2f;
                if (document.TextInPoints)
                    g.ScaleTransform(0.72f, 0.72f);
                g.DrawString(shown, font, Brushes.Black, x, y);
                if (document.TextInPoints)
                    g.ResetTransform();
            }
        }
    }

    public class SectionImage : ReportSection
    {
        private Image image;

        public SectionImage(Image image)
        {
            this.image = image;
        }

        private SizeF Size()
        {
            float width = image.Width / image.HorizontalResolution * 100;
            float height = image.Height / image.VerticalResolution * 100;
            if (MaxHeight > 0 && height > MaxHeight * 100)
            {
                width = width * MaxHeight * 100 / height;
                height = MaxHeight * 100;
            }
            return new SizeF(width, height);
        }

        internal override float Measure(Graphics g, float width)
        {
            return Math.Max(0, Size().Height + MarginTop * 100);
        }

        internal override void Draw(Graphics g, RectangleF bounds, ReportDocument document)
        {
            RectangleF inner = Inner(bounds);
            SizeF size = Size();
            float x = inner.X;
            if (HorizontalAlignment == HorizontalAlignment.Right)
                x = inner.Right - size.Width;
            else if (HorizontalAlignment == HorizontalAlignment.Center)
                x = inner.X + (inner.Width - size.Width) / 2;
            g.DrawImage(image, x, inner.Y, size.Width, size.Height);
        }
    }

    /// <summary>
    /// A horizontal rule across the page.
    /// </summary>
    internal class SectionLine : ReportSection
    {
        internal override float Measure(Graphics g, float width)
        {
            return 4;
        }

        internal override void Draw(Graphics g, RectangleF bounds, ReportDocument document)
        {
            g.DrawLine(Pens.Black, bounds.Left, bounds.Top + 2, bounds.Right, bounds.Top + 2);
        }
    }

    /// <summary>
    /// Sections laid out one under the other, or side by side.
    /// </summary>
    public class SectionContainer : ReportSection
    {
        internal ArrayList sections = new ArrayList();
        private Direction direction;

        internal SectionContainer(Direction direction)
        {
            this.direction = direction;
        }

        public void AddSection(ReportSection section)
        {
            sections.Add(section);
        }

        internal override float Measure(Graphics g, float width)
        {
            float height = 0;
            float part = Inner(new RectangleF(0, 0, width, 0)).Width / Math.Max(1, sections.Count);
            foreach (ReportSection section in sections)
            {
                if (direction == Direction.Vertical)
                    height += section.Measure(g, Inner(new RectangleF(0, 0, width, 0)).Width);
                else
                    height = Math.Max(height, section.Measure(g, part));
            }
            return Math.Max(height, Height * 100) + MarginTop * 100;
        }

        internal override void Draw(Graphics g, RectangleF bounds, ReportDocument document)
        {
            RectangleF inner = Inner(bounds);
            float part = inner.Width / Math.Max(1, sections.Count);
            float y = inner.Y;
            for (int i = 0; i < sections.Count; i++)
            {
                ReportSection section = (ReportSection)sections[i];
                if (direction == Direction.Vertical)
                {
                    float height = section.Measure(g, inner.Width);
                    section.Draw(g, new RectangleF(inner.X, y, inner.Width, height), document);
                    y += height;
                }
                else
                    section.Draw(g, new RectangleF(inner.X + i * part, y, part, inner.Height), document);
            }
        }

        /// <summary>
        /// A vertical layout with no margin of its own may break between its sections.
        /// </summary>
        internal override void AddRows(ArrayList rows)
        {
            if (direction == Direction.Vertical && MarginLeft == 0 && MarginTop == 0)
            {
                foreach (ReportSection section in sections)
                    section.AddRows(rows);
            }
            else
                rows.Add(this);
        }
    }

    /// <summary>
    /// Sections drawn over each other in the same place, such as a label and its value.
    /// </summary>
    internal class SectionLayered : SectionContainer
    {
        internal SectionLayered() : base(Direction.Vertical)
        {
        }

        internal override float Measure(Graphics g, float width)
        {
            float height = 0;
            foreach (ReportSection section in sections)
                height = Math.Max(height, section.Measure(g, width));
            return height;
        }

        internal override void Draw(Graphics g, RectangleF bounds, ReportDocument document)
        {
            foreach (ReportSection section in sections)
                section.Draw(g, bounds, document);
        }

        internal override void AddRows(ArrayList rows)
        {
            rows.Add(this);
        }
    }

    /// <summary>
    /// A box around its sections, with a background.
    /// </summary>
    public class SectionBox : SectionContainer
    {
        public Brush Background;

        public SectionBox() : base(Direction.Vertical)
        {
        }

        internal override void Draw(Graphics g, RectangleF bounds, ReportDocument document)
        {
            if (Background != null)
                g.FillRectangle(Background, Inner(bounds));
            base.Draw(g, bounds, document);
        }

        internal override void AddRows(ArrayList rows)
        {
            rows.Add(this);
        }
    }

    /// <summary>
    /// A data view printed as a header row and one row of text per record.
    /// </summary>
    internal class SectionTable : SectionContainer
    {
        internal SectionTable(DataView view, TextStyle headerStyle, TextStyle rowStyle) : base(Direction.Vertical)
        {
            AddRow(view.Table.Columns, null, headerStyle);
            foreach (DataRowView row in view)
                AddRow(view.Table.Columns, row, rowStyle);
        }

        private void AddRow(DataColumnCollection columns, DataRowView row, TextStyle style)
        {
            SectionContainer line = new SectionContainer(Direction.Horizontal);
            foreach (DataColumn column in columns)
                line.AddSection(new SectionText(row == null ? column.Caption : row[column.ColumnName].ToString(), style));
            AddSection(line);
        }

        /// <summary>
        /// Gives every column the same width, in inches.
        /// </summary>
        internal void SetColumnWidth(float width)
        {
            foreach (SectionContainer line in sections)
                line.Width = width * Math.Max(1, line.sections.Count);
        }

        internal override void AddRows(ArrayList rows)
        {
            foreach (SectionContainer line in sections)
            {
                line.MarginLeft = MarginLeft;
                rows.Add(line);
            }
        }
    }

    /// <summary>
    /// A print document whose pages come from the sections its ReportMaker adds.
    /// </summary>
    public class ReportDocument : PrintDocument
    {
        private IReportMaker reportMaker;
        private ArrayList rows;
        private int nextRow;
        private int pageNumber;
        // Mono's printer graphics place and size text in points, all else in hundredths of an
        // inch: while it prints, text is drawn scaled by 72/100.
        internal bool TextInPoints;
        internal SectionContainer Body;
        internal SectionContainer PageHeader;
        internal SectionContainer PageFooter;

        public ReportDocument()
        {
            Clear();
        }

        public IReportMaker ReportMaker
        {
            get { return reportMaker; }
            set { reportMaker = value; }
        }

        internal int PageNumber
        {
            get { return pageNumber; }
        }

        internal void Clear()
        {
            Body = new SectionContainer(Direction.Vertical);
            PageHeader = new SectionContainer(Direction.Vertical);
            PageFooter = new SectionContainer(Direction.Vertical);
        }

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            base.OnBeginPrint(e);
            if (reportMaker != null)
                reportMaker.MakeDocument(this);
            rows = new ArrayList();
            Body.AddRows(rows);
            nextRow = 0;
            pageNumber = 0;
            TextInPoints = Type.GetType("Mono.Runtime") != null && !PrintController.IsPreview;
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);
            Graphics g = e.Graphics;
            RectangleF area = e.MarginBounds;
            pageNumber++;
            float headerHeight = PageHeader.Measure(g, area.Width);
            PageHeader.Draw(g, new RectangleF(area.X, area.Y, area.Width, headerHeight), this);
            float footerHeight = PageFooter.Measure(g, area.Width);
            PageFooter.Draw(g, new RectangleF(area.X, area.Bottom - footerHeight, area.Width, footerHeight), this);
            float y = area.Y + headerHeight;
            float bottom = area.Bottom - footerHeight;
            // A row goes on the page when it fits, and always when the page is still empty.
            while (nextRow < rows.Count)
            {
                ReportSection row = (ReportSection)rows[nextRow];
                float height = row.Measure(g, area.Width);
                if (y + height > bottom && y > area.Y + headerHeight)
                    break;
                row.Draw(g, new RectangleF(area.X, y, area.Width, height), this);
                y += height;
                nextRow++;
            }
            e.HasMorePages = nextRow < rows.Count;
        }
    }

    /// <summary>
    /// Adds sections to a ReportDocument: layouts and boxes are opened and finished around the
    /// sections that go into them.
    /// </summary>
    public class ReportBuilder
    {
        private ReportDocument document;
        private Stack containers = new Stack();
        private ReportSection currentSection;

        public ReportBuilder(ReportDocument document)
        {
            this.document = document;
            document.Clear();
            containers.Push(document.Body);
        }

        public ReportDocument CurrentDocument
        {
            get { return document; }
        }

        public ReportSection CurrentSection
        {
            get { return currentSection; }
        }

        public SectionContainer PageHeader
        {
            get { return document.PageHeader; }
        }

        public void AddSection(ReportSection section)
        {
            ((SectionContainer)containers.Peek()).AddSection(section);
            currentSection = section;
        }

        private void Start(SectionContainer container)
        {
            AddSection(container);
            containers.Push(container);
        }

        private void Finish()
        {
            currentSection = (ReportSection)containers.Pop();
        }

        public void StartLinearLayout(Direction direction)
        {
            Start(new SectionContainer(direction));
        }

        public void FinishLinearLayout()
        {
            Finish();
        }

        public void StartLayeredLayout()
        {
            Start(new SectionLayered());
        }

        public void StartLayeredLayout(bool keepTogether, bool useFullWidth)
        {
            StartLayeredLayout();
        }

        public void FinishLayeredLayout()
        {
            Finish();
        }

        public SectionBox StartBox()
        {
            SectionBox box = new SectionBox();
            Start(box);
            return box;
        }

        public void FinishBox()
        {
            Finish();
        }

        public SectionText AddText(string text)
        {
            return AddText(text, TextStyle.Normal);
        }

        public SectionText AddText(string text, TextStyle style)
        {
            SectionText section = new SectionText(text, style);
            AddSection(section);
            return section;
        }

        public void AddTable(DataView view, bool showHeader)
        {
            TextStyle header = new TextStyle(TextStyle.Normal);
            header.Bold = true;
            AddSection(new SectionTable(view, showHeader ? header : TextStyle.Normal, TextStyle.Normal));
        }

        /// <summary>
        /// Gives every column of the current table the width, in inches.
        /// </summary>
        public void AddAllColumns(float maxWidth, bool sizeWidthToHeader, bool sizeWidthToContents)
        {
            ((SectionTable)currentSection).SetColumnWidth(maxWidth);
        }

        private static void AddLine(SectionContainer band, string left, string middle, string right)
        {
            SectionLayered line = new SectionLayered();
            string[] texts = { left, middle, right };
            for (int i = 0; i < texts.Length; i++)
            {
                SectionText text = new SectionText(texts[i], TextStyle.Normal);
                text.HorizontalAlignment = (HorizontalAlignment)i;
                line.AddSection(text);
            }
            band.AddSection(line);
        }

        public void AddPageHeader(string left, string middle, string right)
        {
            AddLine(document.PageHeader, left, middle, right);
        }

        public void AddPageHeaderLine()
        {
            document.PageHeader.AddSection(new SectionLine());
        }

        public void AddPageFooter(string left, string middle, string right)
        {
            AddLine(document.PageFooter, left, middle, right);
        }

        public void AddPageFooterLine()
        {
            document.PageFooter.AddSection(new SectionLine());
        }
    }
}
