// Stand-in for NGUI's UIAnchor: pins its children to a side of the screen; the children keep their own positions here.
using UnityEngine;

public class UIAnchor : MonoBehaviour
{
}
