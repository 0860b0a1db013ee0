// Stand-in for NGUI's UISprite: an image widget holding the name of its sprite in an atlas (nothing is drawn).
using UnityEngine;

public class UISprite : UIWidget
{
	public string spriteName = string.Empty;

	// A property, so that AddComponent does not make an atlas object for each sprite.
	public UIAtlas atlas { get; set; }
}
