using UnityEngine;

/// <summary>
/// The port scene: its buildings (children named m_port_build_gameobject_00_ and the building's
/// id, each with an OBuilding child), the ship, the drag panel, the VIP chest (baoxiang), the
/// silver-full mark and the port's mini chat.
/// </summary>
public class S_Port : MonoBehaviour {
	public static S_Port self;
	public GameObject _PanelDragScene;
	public GameObject baoxiang;
	public GameObject silverFull;
	public NPanelChatMini chatMini_port;

	public S_Port () {
		self = this;
	}

	public GameObject getBuilding (string name) {
		Transform t = transform.FindChild (name);
		return t != null ? t.gameObject : null;
	}

	public GameObject getBuilding (int id) {
		return getBuilding ("m_port_build_gameobject_00_" + id);
	}
}
