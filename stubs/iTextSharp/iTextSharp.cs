// Stand-in for the iTextSharp 5 package, which is not served here: only the classes and members
// that src/MainWindow.xaml.cs calls, each handed on to the served iTextSharp.LGPLv2.Core.
// PdfPTable and PdfPCell are laid out by that package's Table and Cell, which draw cells with a
// Rowspan and nested tables right, across pages too.
extern alias lgpl;
using System.Drawing.Imaging;
using System.IO;
using L = lgpl::iTextSharp.text;

namespace iTextSharp.text
{
    public class BaseColor
    {
        public static readonly BaseColor BLACK = new BaseColor(System.Drawing.Color.Black);
        public static readonly BaseColor WHITE = new BaseColor(System.Drawing.Color.White);
        internal readonly System.Drawing.Color color;
        internal readonly L.BaseColor baseColor;

        public BaseColor(System.Drawing.Color color)
        {
            this.color = color;
            baseColor = new L.BaseColor(color);
        }
    }

    public class Font
    {
        public enum FontFamily { TIMES_ROMAN = L.Font.TIMES_ROMAN }
        public const int NORMAL = L.Font.NORMAL;
        internal readonly L.Font font;

        public Font(FontFamily family, float size, int style, BaseColor color)
        {
            font = new L.Font((int)family, size, style, color.baseColor);
        }
    }

    public class Phrase
    {
        internal readonly L.Phrase phrase;

        public Phrase(string text)
        {
            phrase = new L.Phrase(text);
        }

        public Phrase(string text, Font font)
        {
            phrase = new L.Phrase(text, font.font);
        }
    }

    public static class Element
    {
        public const int ALIGN_LEFT = L.Element.ALIGN_LEFT;
        public const int ALIGN_CENTER = L.Element.ALIGN_CENTER;
        public const int ALIGN_RIGHT = L.Element.ALIGN_RIGHT;
    }

    public class Rectangle
    {
        public const int NO_BORDER = L.Rectangle.NO_BORDER;
        internal readonly L.Rectangle rectangle;

        internal Rectangle(L.Rectangle rectangle)
        {
            this.rectangle = rectangle;
        }
    }

    public static class PageSize
    {
        public static readonly Rectangle A4 = new Rectangle(L.PageSize.A4);
    }

    public class Document
    {
        internal readonly L.Document document;

        public Document(Rectangle pageSize)
        {
            document = new L.Document(pageSize.rectangle);
        }

        public void Open()
        {
            document.Open();
        }

        public void Add(pdf.PdfPTable table)
        {
            document.Add(table.table);
        }

        public void Close()
        {
            document.Close();
        }
    }

    public class Image
    {
        internal readonly L.Image image;

        private Image(L.Image image)
        {
            this.image = image;
        }

        public float SpacingBefore { set { image.SpacingBefore = value; } }

        public float SpacingAfter { set { image.SpacingAfter = value; } }

        public static Image GetInstance(string filename)
        {
            return new Image(L.Image.GetInstance(filename));
        }

        // The transparent pixels of the image take the given colour.
        public static Image GetInstance(System.Drawing.Image image, BaseColor color)
        {
            // A null colour throws here on color.color, unlike iTextSharp 5, where a null colour
            // leaves the transparent pixels as they are; the stub also always hands the picture on
            // re-encoded as a PNG of the same width and height.
            using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(image.Width, image.Height))
            using (MemoryStream stream = new MemoryStream())
            {
                using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
                {
                    graphics.Clear(color.color);
                    graphics.DrawImage(image, 0, 0, image.Width, image.Height);
                }
                bitmap.Save(stream, ImageFormat.Png);
                return new Image(L.Image.GetInstance(stream.ToArray()));
            }
        }

        public void ScaleToFit(float fitWidth, float fitHeight)
        {
            image.ScaleToFit(fitWidth, fitHeight);
        }
    }
}

namespace iTextSharp.text.pdf
{
    public class PdfWriter
    {
        public const char PDF_VERSION_1_7 = L.pdf.PdfWriter.VERSION_1_7;
        private readonly L.pdf.PdfWriter writer;

        private PdfWriter(L.pdf.PdfWriter writer)
        {
            this.writer = writer;
        }

        public int CompressionLevel { set { writer.CompressionLevel = value; } }

        public static PdfWriter GetInstance(Document document, Stream os)
        {
            return new PdfWriter(L.pdf.PdfWriter.GetInstance(document.document, os));
        }

        public void SetPdfVersion(char version)
        {
            writer.PdfVersion = version;
        }

        public void SetFullCompression()
        {
            writer.SetFullCompression();
        }
    }

    public static class PdfStream
    {
        public const int BEST_COMPRESSION = L.pdf.PdfStream.BEST_COMPRESSION;
    }

    public class PdfPCell
    {
        internal readonly L.Cell cell;

        internal PdfPCell(L.Cell cell)
        {
            this.cell = cell;
        }

        public PdfPCell(Phrase phrase) : this(new L.Cell(phrase.phrase)) { }

        public PdfPCell(Image image) : this(new L.Cell(image.image)) { }

        public int Border { set { cell.Border = value; } }

        public BaseColor BackgroundColor { set { cell.BackgroundColor = value.baseColor; } }

        public int Colspan { set { cell.Colspan = value; } }

        public int Rowspan { set { cell.Rowspan = value; } }

        public int HorizontalAlignment { set { cell.HorizontalAlignment = value; } }

        // The old Table gives all its cells one padding, and a nested table takes that of the table it is in:
        // a cell has none of its own.
        public float Padding { set { } }
    }

    public class PdfPTable
    {
        internal readonly L.Table table;

        public PdfPTable(int numColumns)
        {
            table = new L.Table(numColumns);
            table.Border = L.Rectangle.NO_BORDER;
            table.Cellpadding = 2f; // the cell padding of iTextSharp 5
            DefaultCell = new PdfPCell(table.DefaultCell);
        }

        public PdfPCell DefaultCell { get; }

        public int HeaderRows { set { table.LastHeaderRow = value - 1; } }

        public float WidthPercentage { set { table.Width = value; } }

        public float SpacingBefore { set { table.Offset = value; } }

        public void SetWidths(float[] relativeWidths)
        {
            table.Widths = relativeWidths;
        }

        public void AddCell(PdfPCell cell)
        {
            table.AddCell(cell.cell);
        }

        public void AddCell(Phrase phrase)
        {
            table.AddCell(phrase.phrase);
        }

        public void AddCell(PdfPTable table)
        {
            this.table.InsertTable(table.table);
        }
    }
}
