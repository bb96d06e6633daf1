// Stand-in for the maker's reporting library (Calbezo.Reporting.XMetaFile), written from its callers:
// DiagramRenderer copies a diagram to the clipboard through it, and ReportDatabaseBuilder draws each
// diagram page into one and stores GetMetaFileBits in the report database, where the report
// designer reads the picture back with Image.FromStream.
//
// Mono's GDI+ cannot record metafiles, so the picture is a bitmap of the frame (given in inches) at
// a fixed resolution, and its bits are PNG bytes.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace Calbezo.Reporting
{
	public class XMetaFile : IDisposable
	{
		private const float Resolution = 150f;

		private Bitmap picture;

		public XMetaFile(IntPtr hdc, RectangleF frame)
		{
			int width = Math.Max(1, (int)Math.Ceiling(frame.Width * Resolution));
			int height = Math.Max(1, (int)Math.Ceiling(frame.Height * Resolution));
			picture = new Bitmap(width, height, PixelFormat.Format32bppArgb);
			picture.SetResolution(Resolution, Resolution);
		}

		public Bitmap Metafile
		{
			get { return picture; }
		}

		public byte[] GetMetaFileBits()
		{
			using (MemoryStream stream = new MemoryStream())
			{
				picture.Save(stream, ImageFormat.Png);
				return stream.ToArray();
			}
		}

		public void CopyToClipboard(IntPtr hwnd)
		{
			Clipboard.SetImage(picture);
		}

		public void Dispose()
		{
			if (picture != null)
			{
				picture.Dispose();
				picture = null;
			}
		}
	}
}
