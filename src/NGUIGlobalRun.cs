/*
 * Stores the constructed run-scene component in a private static self.
 */
using UnityEngine;
//  全域NGUIPanel- 遊行
public class NGUIGlobalRun : MonoBehaviour {
	
	private static NGUIGlobalRun self = null;
	public NGUIGlobalRun()
	{
		self = this;
	}
}
