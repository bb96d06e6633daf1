/*
 * Fits text into a rectangle by drawing it line by line or by shrinking a font until it fits.
 * LayoutText does the work for both CanFitText, which only measures, and DrawFittedText, which
 * draws. It splits the trimmed text at newlines, then word-wraps each piece by cutting words off
 * its end until the piece fits the width. The three FitFont methods step the font size down by
 * 0.25 until the text fits or a minimum is passed; a format with NoWrap goes to the single-line
 * check.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

internal class TextFitter
{
	public static float MeasureTextWidth(Graphics graphics, string text, Font font, StringFormat format)
	{
		// The 10-unit layout width only gives the full line width when the format has NoWrap, as
		// LayoutText's line format does.
		return graphics.MeasureString(text, font, 10, format).Width;
	}

	public static float MeasureTextHeight(Graphics graphics, string text, Font font, StringFormat format)
	{
		// Ignores the text and format and returns the font's line spacing, so every row has the
		// same height.
		return font.GetHeight(graphics);
	}

	public static bool CanFitText(Graphics graphics, string text, Font font, RectangleF bounds, StringFormat format)
	{
		return TextFitter.LayoutText(graphics, text, font, null, bounds, format, false);
	}

	public static void DrawFittedText(Graphics graphics, string text, Font font, Brush brush, RectangleF bounds, StringFormat format)
	{
		TextFitter.LayoutText(graphics, text, font, brush, bounds, format, true);
	}

	/// <summary>
	/// Returns text up to and including the first newline plus any run of CR, LF and spaces after
	/// it. For example, "ab\n \r\ncd" gives "ab\n \r\n", and text with no newline comes back whole.
	/// </summary>
	private static string TakeFirstLine(string text)
	{
		string result = text;
		int i;
		for (i = 0; i < text.Length; i++)
		{
			if (text.Substring(i, 1) == "\n")
			{
				break;
			}
		}
		if (i == text.Length)
		{
			return result;
		}
		int end = i;
		for (int j = i + 1; j < text.Length; j++)
		{
			if (text.Substring(j, 1) != "\r" && text.Substring(j, 1) != "\n" && text.Substring(j, 1) != " ")
			{
				break;
			}
			end = j;
		}
		result = text.Substring(0, end + 1);
		return result;
	}

	/// <summary>
	/// Counts LF characters, with a minimum of 1. A line ending in "\n\n" therefore moves two rows
	/// down and leaves a blank row.
	/// </summary>
	private static int CountLines(string text)
	{
		int num = 0;
		for (int i = 0; i < text.Length; i++)
		{
			if (text.Substring(i, 1) == "\n")
			{
				num++;
			}
		}
		if (num == 0)
		{
			num = 1;
		}
		return num;
	}

	private static bool LayoutText(Graphics graphics, string text, Font font, Brush brush, RectangleF bounds, StringFormat format, bool draw)
	{
		if (text.Length == 0)
		{
			return true;
		}
		StringFormat lineFormat = new StringFormat(format);
		// NoWrap makes GDI+ report and draw a line's full width, so wrapping happens only here.
		// NoClip lets an unbreakable word overflow when drawn.
		lineFormat.FormatFlags |= (StringFormatFlags.NoWrap | StringFormatFlags.NoClip);
		string remaining = text.Trim();
		if (remaining.Length == 0)
		{
			return true;
		}
		string line = remaining;
		line = TextFitter.TakeFirstLine(line);
		float lineHeight = TextFitter.MeasureTextHeight(graphics, line, font, lineFormat);
		int lineIndex = 0;
		while (line.Length != 0)
		{
			float width = TextFitter.MeasureTextWidth(graphics, line.Trim(), font, lineFormat);
			if (width > bounds.Width)
			{
				// Counts characters back from the end to the last space, so that the last word can
				// be cut off. A character above 255 ends the count after itself, so such text is
				// cut one character at a time.
				int tailLength = 0;
				for (int i = line.Length - 1; i >= 0; i--)
				{
					if (line.Substring(i, 1) == " ")
					{
						break;
					}
					tailLength++;
					char[] chars = line.Substring(i, 1).ToCharArray();
					if (chars.Length > 0 && chars[0] > 255)
					{
						break;
					}
				}
				// Example: if "the quick brown" is too wide, the tail "brown" is removed, "the
				// quick" is measured again, and "brown" starts the next row.
				if (tailLength != line.Length)
				{
					line = line.Substring(0, line.Length - tailLength).Trim();
					continue;
				}
				// A single word wider than the bounds makes the measure fail, but when drawing it
				// is drawn anyway and overflows.
				if (!draw)
				{
					return false;
				}
			}
			RectangleF lineBounds = new RectangleF(bounds.X, bounds.Y + lineIndex * lineHeight, bounds.Width, lineHeight);
			// Stops, returning false, as soon as a row would end below the bottom of the bounds.
			if (!(lineBounds.Y + lineBounds.Height <= bounds.Y + bounds.Height))
			{
				return false;
			}
			int lineCount = TextFitter.CountLines(line);
			if (draw)
			{
				graphics.DrawString(line.Trim(), font, brush, lineBounds, lineFormat);
			}
			// This works because remaining was trimmed and line is always a prefix of it, even
			// after words were cut from the end.
			remaining = remaining.Substring(line.Length).Trim();
			line = remaining;
			line = TextFitter.TakeFirstLine(line);
			lineIndex += lineCount;
		}
		return true;
	}

	public static Font FitFontToRectangle(Graphics graphics, Font font, RectangleF bounds, StringFormat format, string text, float minimumSize)
	{
		if ((format.FormatFlags & StringFormatFlags.NoWrap) == StringFormatFlags.NoWrap)
		{
			SizeF size = new SizeF(bounds.Width, bounds.Height);
			return TextFitter.FitFontToSingleLine(graphics, font, size, format, text, minimumSize);
		}
		Font result = new Font(font.Name, font.Size, font.Style);
		if (text.Length == 0)
		{
			return result;
		}
		float step = 0.25f;
		for (int i = 0; i < 400; i++)
		{
			if (i != 0)
			{
				// Sizes tried run font.Size, then font.Size minus 0.5, 0.75 and so on: for 10pt,
				// that is 10, 9.5, 9.25 and onward.
				result = new Font(font.Name, font.Size - (float)i * step - step, font.Style);
			}
			// The stop test uses font.Size minus i times 0.25, not the size just built, so the
			// result can land under minimumSize. With 10pt and a minimum of 9, it stops at i=5 and
			// returns 8.5.
			if (TextFitter.CanFitText(graphics, text, result, bounds, format) || font.Size - (float)i * step < minimumSize)
			{
				break;
			}
		}
		return result;
	}

	public static Font FitFontToSize(Graphics graphics, Font font, SizeF size, StringFormat format, string text, float minimumSize)
	{
		if ((format.FormatFlags & StringFormatFlags.NoWrap) == StringFormatFlags.NoWrap)
		{
			return TextFitter.FitFontToSingleLine(graphics, font, size, format, text, minimumSize);
		}
		Font result;
		if (size.Width >= 1f)
		{
			result = new Font(font.Name, font.Size, font.Style);
			if (text.Length == 0)
			{
				return result;
			}
			float step = 0.25f;
			for (int i = 0; i < 400; i++)
			{
				if (i != 0)
				{
					result = new Font(font.Name, font.Size - (float)i * step - step, font.Style);
				}
				SizeF measured = graphics.MeasureString(text, result, (int)size.Width, format);
				if (measured.Height <= size.Height || font.Size - (float)i * step < minimumSize)
				{
					break;
				}
			}
		}
		else
		{
			// Widths under 1 would truncate to 0 in the int width passed to MeasureString. Scaling
			// by 10 keeps them, so 0.6 becomes 6, and the result is scaled back by 10 at the end.
			float scaledStep = 2.5f;
			float scale = 10f;
			result = new Font(font.Name, font.Size * scale, font.Style);
			for (int j = 0; j < 400; j++)
			{
				if (j != 0)
				{
					result = new Font(font.Name, font.Size * scale - (float)j * scaledStep - scaledStep, font.Style);
				}
				if (graphics.MeasureString(text, result, (int)(size.Width * scale), format).Height <= size.Height * scale || font.Size * scale - (float)j * scaledStep < minimumSize * scale)
				{
					break;
				}
			}
			result = new Font(result.Name, result.Size / scale, result.Style);
		}
		return result;
	}

	public static Font FitFontToSingleLine(Graphics graphics, Font font, SizeF size, StringFormat format, string text, float minimumSize)
	{
		Font result = new Font(font.Name, font.Size, font.Style);
		if (text.Length == 0)
		{
			return result;
		}
		StringFormat measureFormat = new StringFormat(format);
		measureFormat.FormatFlags |= StringFormatFlags.NoClip;
		float step = 0.25f;
		for (int i = 0; i < 400; i++)
		{
			if (i != 0)
			{
				result = new Font(font.Name, font.Size - (float)i * step - step, font.Style);
			}
			SizeF measured = graphics.MeasureString(text, result, size, measureFormat);
			// The text fits only when both the measured width and height are within the size.
			if ((measured.Width <= size.Width && measured.Height <= size.Height) || font.Size - (float)i * step < minimumSize)
			{
				break;
			}
		}
		return result;
	}
}
