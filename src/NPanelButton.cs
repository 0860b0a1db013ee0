using UnityEngine;

/// <summary>
/// A button of a screen: a tap sends OnClick and the button's name (ButtonOK: OnClickButtonOK) to
/// the screen it lies on.
/// </summary>
public class NPanelButton : UIEventListener {
	void OnClick () {
		for (Transform t = transform.parent; t != null; t = t.parent) {
			if (t.GetComponent<NGUISeaPanel> () != null) {
				t.gameObject.SendMessage ("OnClick" + gameObject.name, SendMessageOptions.DontRequireReceiver);
				return;
			}
		}
	}
}
