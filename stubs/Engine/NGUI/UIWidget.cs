// Stand-in for NGUI's UIWidget: the base of the widgets, holding their colour and pivot (nothing is drawn).
using UnityEngine;

public abstract class UIWidget : MonoBehaviour
{
	// The point of the widget that sits at its transform's position.
	public enum Pivot
	{
		TopLeft,
		Top,
		TopRight,
		Left,
		Center,
		Right,
		BottomLeft,
		Bottom,
		BottomRight,
	}

	public Color color = Color.white;
	public Pivot pivot = Pivot.Center;
}
