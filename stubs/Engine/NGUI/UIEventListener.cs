// Stand-in for NGUI's UIEventListener: the base of the game's cells; a tap sends OnClick to the tapped object.
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
	// What the list that made the cell hands it (NGUISeaPanel.resetList).
	public object parameter;
}
