/*
 * Stores itself in a private static self and holds the login base panel.
 */
using UnityEngine;

public class NGUIGlobalSplash : MonoBehaviour {

	private static NGUIGlobalSplash self = null;
	
	public UIPanel _PanelLoginBase;   //登陆demo版界面


	public NGUIGlobalSplash()
	{
		self = this;
	}
}
