// Stand-in for the maker's reporting library: text on a Graphics whose page unit is not the pixel.
// Mono's GDI+ (libgdiplus) places and measures text as if the page unit were the pixel, and has no
// Graphics.TransformPoints to the device; so text is measured and drawn in pixels at the device
// point worked out here from the world transform, the page unit and the resolution. A graph's
// texts are not clipped.
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Calbezo.Reporting
{
    internal static class TextDrawing
    {
        /// <summary>Device pixels per page unit along X and Y.</summary>
        private static SizeF UnitScale(Graphics graphics)
        {
            float x;
            float y;
            switch (graphics.PageUnit)
            {
                case GraphicsUnit.Inch:
                    x = graphics.DpiX;
                    y = graphics.DpiY;
                    break;
                case GraphicsUnit.Point:
                    x = graphics.DpiX / 72f;
                    y = graphics.DpiY / 72f;
                    break;
                case GraphicsUnit.Millimeter:
                    x = graphics.DpiX / 25.4f;
                    y = graphics.DpiY / 25.4f;
                    break;
                case GraphicsUnit.Document:
                    x = graphics.DpiX / 300f;
                    y = graphics.DpiY / 300f;
                    break;
                default:
                    x = 1f;
                    y = 1f;
                    break;
            }
            return new SizeF(x * graphics.PageScale, y * graphics.PageScale);
        }

        public static PointF ToDevice(Graphics graphics, PointF world)
        {
            PointF[] points = new PointF[] { world };
            using (Matrix matrix = graphics.Transform)
            {
                matrix.TransformPoints(points);
            }
            SizeF scale = UnitScale(graphics);
            return new PointF(points[0].X * scale.Width, points[0].Y * scale.Height);
        }

        /// <summary>Size of a text in page units.</summary>
        public static SizeF Measure(Graphics graphics, string text, Font font, float maxWidth = 0f)
        {
            SizeF scale = UnitScale(graphics);
            GraphicsState state = graphics.Save();
            try
            {
                graphics.ResetTransform();
                graphics.PageUnit = GraphicsUnit.Pixel;
                graphics.PageScale = 1f;
                SizeF size = maxWidth > 0f ? graphics.MeasureString(text ?? "", font, (int)(maxWidth * scale.Width)) : graphics.MeasureString(text ?? "", font);
                return new SizeF(size.Width / scale.Width, size.Height / scale.Height);
            }
            finally
            {
                graphics.Restore(state);
            }
        }

        /// <summary>Draws a text anchored at a point, turned by an angle in degrees.</summary>
        public static void Draw(Graphics graphics, string text, Font font, Brush brush, PointF at, StringFormat format, float angle)
        {
            PointF device = ToDevice(graphics, at);
            GraphicsState state = graphics.Save();
            try
            {
                graphics.ResetClip();
                graphics.ResetTransform();
                graphics.PageUnit = GraphicsUnit.Pixel;
                graphics.PageScale = 1f;
                graphics.TranslateTransform(device.X, device.Y);
                if (angle != 0f)
                {
                    graphics.RotateTransform(angle);
                }
                graphics.DrawString(text ?? "", font, brush, 0f, 0f, format);
            }
            finally
            {
                graphics.Restore(state);
            }
        }

        /// <summary>Draws a text in a rectangle, wrapped at its width.</summary>
        public static void Draw(Graphics graphics, string text, Font font, Brush brush, RectangleF rect, StringFormat format)
        {
            PointF topLeft = ToDevice(graphics, rect.Location);
            PointF bottomRight = ToDevice(graphics, new PointF(rect.Right, rect.Bottom));
            GraphicsState state = graphics.Save();
            try
            {
                graphics.ResetClip();
                graphics.ResetTransform();
                graphics.PageUnit = GraphicsUnit.Pixel;
                graphics.PageScale = 1f;
                graphics.DrawString(text ?? "", font, brush, RectangleF.FromLTRB(topLeft.X, topLeft.Y, bottomRight.X, bottomRight.Y), format);
            }
            finally
            {
                graphics.Restore(state);
            }
        }
    }
}
