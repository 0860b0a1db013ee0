/*
 * Stores the constructed fight-scene component in a static self field.
 */
using UnityEngine;

public class NGUIGlobalFight : MonoBehaviour {
	public static NGUIGlobalFight self = null;
	public NGUIGlobalFight()
	{
		self = this;
	}
}
