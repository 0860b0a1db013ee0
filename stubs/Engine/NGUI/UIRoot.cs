// Stand-in for NGUI's UIRoot (with the game's own audio switch added to it): the top of the interface.
using UnityEngine;

public class UIRoot : MonoBehaviour
{
	// Whether the game's music and sounds are on; the game reads and writes it.
	public static bool isAudioSwitch = true;
}
