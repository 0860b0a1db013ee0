// Stand-in for NGUI's UIPanel: the container that draws the widgets under it; nothing is drawn, so it holds nothing.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
}
