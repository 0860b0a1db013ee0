using UnityEngine;

/// <summary>
/// The battle scene's settings: its cameras, the camera's look-at target and the battle's buttons.
/// </summary>
public class BattleCfg : MonoBehaviour {
	public static BattleCfg self;
	public Battle battle;
	public BattleSquares squares;
	public Camera camera;
	public Camera cameraUI;
	public Transform lookatTarget;
	public GameObject ButtonViewAngle;
	public GameObject skipBtn;
	public GameObject dragScreenProc;

	public BattleCfg() {
		self = this;
	}
}
