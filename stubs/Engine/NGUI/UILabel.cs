// Stand-in for NGUI's UILabel: a text widget holding its text and measuring it with its font (nothing is drawn).
using UnityEngine;

public class UILabel : UIWidget
{
	// Labels without a font of their own measure with this one.
	static readonly UIFont defaultFont = new UIFont();

	string mText = string.Empty;
	UIFont mFont;

	// Whether [rrggbb] and [-] colour codes in the text are read as codes.
	public bool supportEncoding = true;
	public UIFont.SymbolStyle symbolStyle = UIFont.SymbolStyle.Uncolored;

	public string text
	{
		get { return mText; }
		set { mText = value ?? string.Empty; }
	}

	public UIFont font
	{
		get { return mFont ?? defaultFont; }
		set { mFont = value; }
	}

	// The text as printed; there is no line width here, so nothing wraps and it is the text itself.
	public string processedText
	{
		get { return mText; }
	}

	// The printed size in font units (see UIFont): multiply by localScale for pixels.
	public Vector2 relativeSize
	{
		get { return font.CalculatePrintedSize(processedText, supportEncoding, symbolStyle); }
	}
}
