// Stand-in for the maker's reporting library (Calbezo.Reporting.Exporters.Pdf and .Image): writes
// the pages of a report to a PDF file (through PDFsharp) or to picture files.
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Calbezo.Reporting.Reports.Design;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace Calbezo.Reporting.Exporters.Image
{
    public static class ImageExporter
    {
        /// <summary>Draws one page on a white picture of the given resolution.</summary>
        public static Bitmap RenderPage(ReportPages pages, int index, float dpi)
        {
            SizeF size = pages.PageSize;
            Bitmap bitmap = new Bitmap((int)(size.Width * dpi), (int)(size.Height * dpi));
            bitmap.SetResolution(dpi, dpi);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.Clear(System.Drawing.Color.White);
                pages.Draw(graphics, index);
            }
            return bitmap;
        }

        /// <summary>
        /// Writes each page as a picture in the format the file extension names (png, jpg, bmp,
        /// gif, tif); pages after the first get their number added to the file name.
        /// </summary>
        public static void Export(ReportPages pages, string fileName)
        {
            string extension = Path.GetExtension(fileName).ToLowerInvariant();
            ImageFormat format = ImageFormat.Png;
            if (extension == ".jpg" || extension == ".jpeg")
            {
                format = ImageFormat.Jpeg;
            }
            else if (extension == ".bmp")
            {
                format = ImageFormat.Bmp;
            }
            else if (extension == ".gif")
            {
                format = ImageFormat.Gif;
            }
            else if (extension == ".tif" || extension == ".tiff")
            {
                format = ImageFormat.Tiff;
            }
            for (int i = 0; i < pages.Count; i++)
            {
                string name = fileName;
                if (i > 0)
                {
                    name = Path.Combine(Path.GetDirectoryName(fileName), Path.GetFileNameWithoutExtension(fileName) + " " + (i + 1).ToString() + Path.GetExtension(fileName));
                }
                using (Bitmap bitmap = RenderPage(pages, i, 150f))
                {
                    bitmap.Save(name, format);
                }
            }
        }
    }
}

namespace Calbezo.Reporting.Exporters.Pdf
{
    public static class PdfExporter
    {
        /// <summary>Writes the pages to a PDF file, one PDF page of the paper's size for each, each drawn as a picture.</summary>
        public static void Export(ReportPages pages, string fileName)
        {
            PdfDocument document = new PdfDocument();
            SizeF size = pages.PageSize;
            for (int i = 0; i < pages.Count; i++)
            {
                PdfPage page = document.AddPage();
                page.Width = XUnit.FromInch(size.Width);
                page.Height = XUnit.FromInch(size.Height);
                MemoryStream stream = new MemoryStream();
                using (Bitmap bitmap = Calbezo.Reporting.Exporters.Image.ImageExporter.RenderPage(pages, i, 200f))
                {
                    bitmap.Save(stream, ImageFormat.Png);
                }
                stream.Position = 0;
                using (XGraphics graphics = XGraphics.FromPdfPage(page))
                using (XImage image = XImage.FromStream(stream))
                {
                    graphics.DrawImage(image, 0, 0, page.Width.Point, page.Height.Point);
                }
            }
            document.Save(fileName);
        }
    }
}
