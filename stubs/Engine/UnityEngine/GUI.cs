// Stand-in for Unity's Texture, GUISkin and GUIContent: assets and content for the immediate-mode GUI, holding no pixels.
namespace UnityEngine
{
	public class Texture : Object { }

	public class GUISkin : Object { }

	public class GUIContent
	{
		public string text { get; set; }
		public Texture image { get; set; }
	}
}
