// Stand-in for Unity's Camera: where a view sits on the screen and how big it sees, with no drawing.
// Every camera projects orthographically here: ScreenPointToRay maps the screen point, within the camera's part
// of the screen (rect, in Screen.width/height pixels), to the camera's plane (orthographicSize is half the seen
// height, the width follows the aspect), and the ray starts there and points along the camera's forward
// (transform.rotation * Vector3.forward).
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public Rect rect { get; set; } = new Rect(0, 0, 1, 1);

		public float depth { get; set; }

		public float orthographicSize { get; set; } = 5;

		// The first enabled camera on an active scene object, in the order objects were made; null if none.
		public static Camera main
		{
			get
			{
				foreach (GameObject go in FrameLoop.SceneObjects())
				{
					if (go.destroyed || !go.activeInHierarchy) continue;
					foreach (Camera c in go.GetComponents<Camera>())
						if (c.enabled) return c;
				}
				return null;
			}
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			float w = rect.width * Screen.width, h = rect.height * Screen.height;
			float u = w == 0 ? 0 : (position.x - rect.x * Screen.width) / w * 2 - 1;
			float v = h == 0 ? 0 : (position.y - rect.y * Screen.height) / h * 2 - 1;
			float aspect = h == 0 ? 1 : w / h;
			Quaternion r = transform.rotation;
			Vector3 origin = transform.position + r * Vector3.right * (u * orthographicSize * aspect) + r * Vector3.up * (v * orthographicSize);
			return new Ray(origin, r * Vector3.forward);
		}
	}
}
