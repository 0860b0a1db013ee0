/*
 * Moves this object to the ground point under a tap or click: on iPhone and Android the start of
 * the first touch counts, elsewhere the release of the left mouse button.
 */
using UnityEngine;

public class RepositionForMouse : MonoBehaviour {

	/// <summary>
	/// Shared by all instances and read only straight after each raycast.
	/// </summary>
	private static RaycastHit hitt;

	private bool isReposition = false;
	
	private Vector2 position=Vector2.zero;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if ((Application.platform == RuntimePlatform.IPhonePlayer)
								|| (Application.platform == RuntimePlatform.Android)) {
			if ((Input.touches!=null) && Input.touches.Length>0
			    && Input.touches[0].phase==TouchPhase.Began) {
				
				position = Input.touches[0].position;
				isReposition = true;
			}
			
			
		} else if (Input.GetMouseButtonUp(0)){
			
			position = Input.mousePosition;
			
			isReposition = true;
		}
		
		if (isReposition) {
			
			isReposition = false;
			
			Ray ray = Camera.main.ScreenPointToRay(position);
			
			if (Physics.Raycast(ray, out hitt)) {
				Vector3 pos = hitt.point;
				// The hit's height is dropped and the point is assigned as a local position.
				pos.y=0;
				this.transform.localPosition = pos;
			}
		}
	}
}
