// Stand-in for NGUI's UIFont: measures printed text with a fixed size per character (there are no glyphs).
using UnityEngine;

// The measuring rule: every character is one unit wide and every line one unit high, a unit being the
// font size (the label's localScale turns units into pixels, as the callers do). Width is the longest
// line's character count, height the number of lines; an empty text measures zero.
public class UIFont
{
	// How inline symbols are drawn; there are no symbol sprites here, so it changes no measure.
	public enum SymbolStyle
	{
		None,
		Uncolored,
		Colored,
	}

	public Vector2 CalculatePrintedSize(string text, bool encoding, SymbolStyle symbolStyle)
	{
		if (string.IsNullOrEmpty(text))
		{
			return Vector2.zero;
		}
		int lines = 1;
		int chars = 0;
		int widest = 0;
		for (int i = 0; i < text.Length; i++)
		{
			char c = text[i];
			if (c == '\n')
			{
				lines++;
				chars = 0;
				continue;
			}
			if (encoding && c == '[')
			{
				// Colour codes [rrggbb] and [-] print nothing.
				int skip = CodeLength(text, i);
				if (skip > 0)
				{
					i += skip - 1;
					continue;
				}
			}
			if (c == '\r')
			{
				continue;
			}
			chars++;
			if (chars > widest)
			{
				widest = chars;
			}
		}
		return new Vector2(widest, lines);
	}

	// Length of the colour code starting at i, or 0 when there is none.
	static int CodeLength(string text, int i)
	{
		if (i + 2 < text.Length && text[i + 1] == '-' && text[i + 2] == ']')
		{
			return 3;
		}
		if (i + 7 < text.Length && text[i + 7] == ']')
		{
			for (int k = i + 1; k < i + 7; k++)
			{
				if (!System.Uri.IsHexDigit(text[k]))
				{
					return 0;
				}
			}
			return 8;
		}
		return 0;
	}
}
