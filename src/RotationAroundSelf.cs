/*
 * Orbits this object around target once play is called, in the direction play chooses, and snaps
 * it back near the target whenever it leaves the 10 to 30 distance band.
 */
using UnityEngine;

public class RotationAroundSelf : MonoBehaviour {

	
	public float speed;
	public Transform target;

	private float angle=0;

	private Vector3 angelV;
	
	private bool isPlay=false;
	
	private int flag=1;
	
	// Use this for initialization
	void Start () {
		angelV = transform.localEulerAngles;
	}
	
	// Update is called once per frame
	void Update () {
		if (!isPlay) {
			return;
		}
		
		if (CalcEx.Distance(target.gameObject, this.gameObject) < 10
			|| CalcEx.Distance(target.gameObject, this.gameObject) > 30) {
			
			// The same random value is used for x and z, placing the object on the target's
			// diagonal.
			float ox = NumEx.NextInt(-12,12);
			this.gameObject.transform.localPosition = target.localPosition + new Vector3(ox,0,ox);
		}

		// speed is in degrees per second; flag makes it negative for reverse.
		this.transform.RotateAround(target.position, Vector3.up, flag*speed * Time.deltaTime);
	}
	
	public void play(bool forward) {
		this.enabled = true;
		this.flag = (forward) ? 1 : -1;
		isPlay = true;
	}
	
	public void stop() {
		isPlay = false;
	}
}
