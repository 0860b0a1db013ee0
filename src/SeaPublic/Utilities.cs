using UnityEngine;

namespace SeaPublic {
	/// <summary>
	/// Helpers shared by the screens.
	/// </summary>
	public class Utilities {

		/// <summary>
		/// The texture at a Resources path. The art is not here, so it is a blank texture named after
		/// the path.
		/// </summary>
		public static Texture LoadTexture (string path) {
			Texture t = new Texture ();
			t.name = path;
			return t;
		}
	}
}
