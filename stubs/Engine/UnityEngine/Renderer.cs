// Stand-in for Unity's Renderer, Material and TrailRenderer: what draws an object, reduced to its state (nothing is drawn).
namespace UnityEngine
{
	public class Renderer : Component
	{
		Material mat;

		public bool enabled { get; set; } = true;

		// This renderer's own material, made on first use.
		public Material material
		{
			get { return mat ?? (mat = new Material()); }
			set { mat = value; }
		}
	}

	public class Material : Object
	{
		public Shader shader { get; set; }
	}

	public class TrailRenderer : Renderer { }
}
