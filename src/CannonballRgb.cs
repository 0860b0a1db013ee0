/*
 * `fire` stores the pool id and callback, stamps the spawn time and activates the ball. When the
 * ball drops below y = 0, `LateUpdate` passes it to the callback and deactivates it.
 */
using UnityEngine;

public class CannonballRgb : MonoBehaviour
{
	public ParticleEmitter smokeEmitter;
	
	ConfirmLogicDelegate finishCallback;
	object callbackParam;
	bool isFireing;
	
	[HideInInspector]public int id;
	public AudioClip fireAudioClip;
	
	public float smokeCutoffTime = 1;	// cutoff time in seconds
	float mSpawnTime;
	void LateUpdate()
	{
		if (isFireing) {
			if (transform.position.y < 0) {
				isFireing = false;
				finish();
			}
		}
	}
	
	void Update()
	{
		float time = Time.time - mSpawnTime;
		
		if ((smokeEmitter != null) && (smokeCutoffTime > 0))
		{
			// Maximum smoke emission falls linearly from `minEmission` to 0 over `smokeCutoffTime`
			// seconds; for example, it is half at 0.5 s with the default of 1.
			float normalTime = Mathf.Clamp01(time / smokeCutoffTime);
			normalTime = 1 - normalTime;
			
			smokeEmitter.maxEmission = smokeEmitter.minEmission * normalTime;
		}
	}
	
	void finish()
	{
		if (finishCallback != null)
			finishCallback(this);
		
		gameObject.SetActiveRecursively(false);
	}
	
	public void fire(int id, ConfirmLogicDelegate callback)
	{
		this.id = id;
		finishCallback = callback;
		isFireing = true;
		
		mSpawnTime = Time.time;
		
		gameObject.SetActiveRecursively(true);
	}


}
