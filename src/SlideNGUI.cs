using UnityEngine;

/// <summary>
/// Dragging lists of the screens.
/// </summary>
public static class SlideNGUI {
	/// <summary>
	/// Moves t up or down by the drag, keeping its y within the rect's, give or take edge.
	/// </summary>
	public static void dragMoveUIGameObjVerticality (Transform t, Vector2 delta, Rect rect, float edge) {
		Vector3 p = t.localPosition;
		p.y = Mathf.Clamp (p.y + delta.y, rect.yMin - edge, rect.yMax + edge);
		t.localPosition = p;
	}
}
