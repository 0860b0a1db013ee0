/*
 * Animates a cannonball from a start point to a target, given either as fixed positions or as two
 * fleets. A fire overload stores the endpoints, callback and options, then schedules fireNow after
 * the given delay. fireNow activates the object, turns it toward the target and starts the trail.
 * Each Update then advances a normalized time along speedCurve and heightCurve until it reaches
 * 0.9. At that point an impact effect spawns at the target, and finish plays any defence skill,
 * hides the object and calls the callback; calling fire again resets the flight state for reuse.
 */
using UnityEngine;

/// <summary>
/// Lets Update run in the editor as well as in play mode.
/// </summary>
[ExecuteInEditMode()]
public class MyCannonball : MonoBehaviour {
	
	public ParticleEmitter smokeEmitter;
	
	public GameObject prefabBomb;
	
	public GameObject prefabBombWater;
	
	public AudioClip hurtAudioClip;
	
	public AudioClip fireAudioClip;
	
	public bool playAudioNow=false;
	
	public AnimationCurve speedCurve;
	
	public AnimationCurve heightCurve;
	
	public TrailRenderer objTrail;
	
	private float radius=0;
	
	public float speed=1;
	
	private int xSign=1;
	private int ySign=1;
	
	private Vector2 circlePoint=Vector2.zero;
	
	private float moveAngle=180;
	private float moveStepAngle=360;
	
	private bool isFirNow=false;
	
	private bool isDestroySelf=false;
	
	private int skillOfDefensID=0;
	[HideInInspector]
	public int id=0;
	
	private ConfirmLogicDelegate finishCallback=null;
	[HideInInspector]
	public object callbackParam=null;
	
	private float offsetAngle=0;
	private float Angle=0;
	

	private bool isPlayFireSound=false;
	private bool isFireBomb=false;
	/// <summary>
	/// Normalized flight progress; fire resets it to 0 and landing happens once it reaches 0.9.
	/// </summary>
	private float time = 0f;
	private Vector3 mDistance;
	
	private void Update(){
		
		if (isFirNow) {
			// The target fleet's position is read every frame, so the ball follows a moving target
			// while mFromPos stays fixed.
			Vector3 toPos = (toFleet!=null)?toFleet.transform.position:mToPos;
			mDistance = (toPos - mFromPos);

			Vector3 pos = transform.position;
			// Lerp clamps its factor to 0..1, so each frame adds between 0.03 and 0.4. Example:
			// deltaTime 0.016 and speed 1 give 0.03 + 0.37 × 0.016 ≈ 0.036, so about 26 frames
			// reach 0.9; the minimum of 0.03 caps a flight at about 30 frames.
			time += Mathf.Lerp(0.030f, 0.4f, Time.deltaTime * speed);
			pos = mFromPos + (mDistance * speedCurve.Evaluate(time));
			// The curve replaces the interpolated y outright, so the endpoints' own heights are
			// ignored and the arc peaks at ten times the curve's maximum.
			pos.y = heightCurve.Evaluate(time) * 10;
			transform.position = pos;

			// isFirNow is cleared first so this landing block runs once per shot.
			if (time >= 0.9f) {

				isFirNow=false;
				// A hit spawns the bomb effect at 0.3 scale, a miss the water effect at 0.1; with
				// a target fleet the effect is parented 0.5 above it so it moves with the fleet.
				if (isFireBomb) {
					GameObject bomb = Instantiate(prefabBomb) as GameObject;
					if (toFleet!=null) {
						bomb.transform.parent = toFleet.transform;
						bomb.transform.localPosition = new Vector3(0,0.5f,0);
					} else {
						bomb.transform.position = mToPos;
					}
					
					bomb.transform.localScale = new Vector3(0.3f,0.3f,0.3f);
				} else {
					GameObject bomb = Instantiate(prefabBombWater) as GameObject;
					if (toFleet!=null) {
						bomb.transform.parent = toFleet.transform;
						bomb.transform.localPosition = new Vector3(0,0.5f,0);
					} else {
						bomb.transform.position = mToPos;
					}
					
					bomb.transform.localScale = new Vector3(0.1f,0.1f,0.1f);
				}
				

				if (UIRoot.isAudioSwitch) {
					NGUITools.PlaySound(hurtAudioClip, 0.5f);
				}
				
				// Drops the ball far below the scene and moves it under the battle object's
				// parent, so it stops following any fleet before it is hidden.
				Vector3 vec3 = this.transform.localPosition;
				vec3.y = -100.0f;
				this.transform.localPosition = vec3;
				
				this.transform.parent = BattleCfg.self.battle.transform.parent;
				
				finish();
			}
		}
		// Set by doDestroySelf one second after destroySelf; emitted smoke is cleared before the
		// object is destroyed.
		if (isDestroySelf) {
			isDestroySelf=false;
			this.gameObject.SetActiveRecursively(false);
			if (this.smokeEmitter!=null) {
				this.smokeEmitter.ClearParticles();
			}
			Destroy(this.gameObject);
		}
	}
	
	public Fleet fromFleet=null;
	public Fleet toFleet=null;
	private Vector3 mFromPos;
	private Vector3 mToPos;
	
	/// <summary>
	/// With no target fleet (point-to-point shots) no defence skill plays; the trail goes off, the
	/// object is deactivated and the callback runs either way.
	/// </summary>
	private void finish() {
		
		// A defence skill object is borrowed from the pool by skill id, placed on the target fleet
		// and given this object and "finishPlaySkill" in its AnimationProc, so that method can
		// return it to the pool.
		if (skillOfDefensID>0 && toFleet!=null) {
			Jn jn = JnEntity.getByKey(skillOfDefensID);
			GameObject skillObj = SkillPoolAll.borrowObj(skillOfDefensID);
			skillObj.transform.parent = toFleet.transform;
			skillObj.transform.localPosition = new Vector3(0,0.5f,0);
			skillObj.transform.localScale = Vector3.one;
			skillObj.transform.localEulerAngles = Vector3.one;
			skillObj.SetActiveRecursively(true);
			AnimationProc ap = skillObj.GetComponent<AnimationProc>();
			ap.receiver = this.gameObject;
			ap.id = skillOfDefensID;
			ap.functionName = "finishPlaySkill";

			// Adds jn.mz in yellow to the target's text when that fleet shows text.
			if (toFleet.isShowText && jn!=null && toFleet!=null && toFleet.mText!=null) {
				toFleet.mText.Add(jn.mz, Color.yellow, 0f);
			}
		}
		_setTrail(false);
		this.gameObject.SetActiveRecursively(false);
		// The callback receives this cannonball; callbackParam is read from its public field.
		if (finishCallback!=null) {
			finishCallback(this);
		}
	}
	
	private void _setTrail(bool Enabled) {
		if (objTrail!=null) {
			objTrail.enabled = Enabled;
		}
	}
	
	private void _showTrail() {
		_setTrail(true);
	}
	
	/// <summary>
	/// Undoes the placement made in finish: moves the skill object back under the battle object's
	/// parent, returns it to the pool under the id in its AnimationProc, then hides it.
	/// </summary>
	private void finishPlaySkill(GameObject go) {
		
		AnimationProc ap = go.GetComponent<AnimationProc>();

		go.transform.parent = BattleCfg.self.battle.transform.parent;
		SkillPoolAll.returnObj(ap.id, go);
		go.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Destruction takes two steps: after 1 second doDestroySelf sets a flag that the next Update
	/// acts on.
	/// </summary>
	private void destroySelf() {
		Invoke("doDestroySelf", 1.0f);
	}
	
	private void doDestroySelf() {
		isDestroySelf=true;
	}
	
	/// <summary>
	/// Point-to-point shot with no fleets and no defence skill, so fireNow skips the facing
	/// calculation and Update flies toward the fixed toPos.
	/// </summary>
	public void fire(int id, ConfirmLogicDelegate callback, object cbParam, Vector3 fromPos,
	                 Vector3 toPos, float delayTime, bool isFireBomb, bool playFireSound) {
		
		time = 0f;

		finishCallback = callback;
		callbackParam = cbParam;
		this.isFireBomb = isFireBomb;
		
		this.fromFleet = null;
		this.mFromPos = fromPos;
		this.toFleet = null;
		this.mToPos = toPos;
		
		this.id = id;
		skillOfDefensID = 0;
		this.isPlayFireSound = playFireSound;
		isFirNow=false;
		Invoke("fireNow", delayTime);
	}
	
	/// <summary>
	/// Fleet-to-fleet shot: both fleets must be non-null because their transforms are read here,
	/// and Update keeps tracking the target fleet afterwards.
	/// </summary>
	public void fire(int id, ConfirmLogicDelegate callback, object cbParam, Fleet fromFleet,
	                 Fleet targetFleet, int defenseSkillid, float delayTime, 
	                 bool isFireBomb, bool playFireSound) {

		time = 0f;

		finishCallback = callback;
		callbackParam = cbParam;
		this.isFireBomb = isFireBomb;
		
		this.fromFleet = fromFleet;
		this.mFromPos = fromFleet.transform.position;
		this.toFleet = targetFleet;
		this.mToPos = targetFleet.transform.position;
		this.id = id;
		skillOfDefensID = defenseSkillid;
		this.isPlayFireSound = playFireSound;
		// isFirNow stays false until fireNow runs after delayTime, so the ball does not move
		// during the delay.
		isFirNow=false;
		Invoke("fireNow", delayTime);
	}
	
	/// <summary>
	/// Midpoint and half span are taken in the z–y plane for circle; the facing is worked out from
	/// the x–z ground positions.
	/// </summary>
	private void calculate(Vector3 fromPos, Vector3 targetPos) {
		float centerX = fromPos.z+(targetPos.z-fromPos.z)/2.0f;
		float centerY = fromPos.y+(targetPos.y-fromPos.y)/2.0f;
		circlePoint = new Vector2(centerX, centerY);
		radius = Mathf.Abs( (targetPos.z-fromPos.z)/2.0f);
		
		Vector2 from = new Vector2(fromPos.x, fromPos.z);
		Vector2 target = new Vector2(targetPos.x, targetPos.z);
		moveTo(from, target);
	}
	
	private void fireNow() {
		if (fromFleet!=null && toFleet!=null) {
			transform.localPosition = fromFleet.transform.localPosition;
			// The random offset shifts only the point used for facing, not the flight path.
			// Example: r1 = 2 and deltaTime 0.02 give 2 × 0.02 × 10 = 0.4 units along x.
			int r1 = NumEx.NextInt(-3,3);
			int r2 = NumEx.NextInt(-3,3);
			Vector3 toLocalPos = toFleet.transform.localPosition + new Vector3(r1,0,r2)*Time.deltaTime*10;
			calculate(fromFleet.transform.localPosition, toLocalPos);
		}
		
		moveAngle=180;
		isFirNow = true;
		this.gameObject.SetActiveRecursively(true);
		
		// The trail is enabled 0.1 s after launch.
		Invoke("_showTrail", 0.1f);
		
		if (UIRoot.isAudioSwitch && isPlayFireSound) {
			NGUITools.PlaySound(fireAudioClip, 0.5f);
		}
	}

	/// <summary>
	/// angle is in degrees; 0 gives the point radius units toward +x of circlePoint, 180 the point
	/// radius units toward −x.
	/// </summary>
	private Vector2 circle(float angle) {
		
		
		float x = this.circlePoint.x+radius*Mathf.Cos((angle/360.0f)*2.0f*Mathf.PI);
		float y = this.circlePoint.y+radius*Mathf.Sin((angle/360.0f)*2.0f*Mathf.PI);
		
		
		return new Vector2(x,y);
	}
	
	/// <summary>
	/// The 2D y here is the world z; rotation is reset, then yawed by offsetAngle − 90 about the up
	/// axis.
	/// </summary>
	public void moveTo(Vector2 fromPos, Vector2 toPos) {
		if (toPos.x-fromPos.x < 0) {
			xSign=-1;
		} else {
			xSign=1;
		}
		if (toPos.y-fromPos.y < 0) {
			ySign=-1;
		} else {
			ySign=1;
		}
		calculateAngle(fromPos, toPos);
		transform.localEulerAngles = Vector3.zero;
		transform.Rotate(Vector3.up, offsetAngle-90);
	}
	
	public float getDistance(Vector2 p1, Vector2 p2) {
		return Mathf.Sqrt( (p1.x-p2.x)*(p1.x-p2.x) + (p1.y-p2.y)*(p1.y-p2.y) );
	}
	
	private void calculateAngle(Vector2 fromPos, Vector2 toPos) {
		
		// a is the leg along y, b the leg along x and c the direct distance; since a² + b² = c²,
		// cc reduces to a / c, so q is the angle between the path and the y axis.
		float a = getDistance(fromPos, new Vector2(fromPos.x, toPos.y));
		float b = getDistance(new Vector2(fromPos.x, toPos.y), toPos);
		float c = getDistance(fromPos, toPos);
		
		float cc = (a*a+c*c-b*b)/(2*a*c);
		
		float q = Mathf.Acos(cc);
		

		float degree = q*180.0f/Mathf.PI;
		
		Angle=degree;
		
		// When the points share a y or coincide, a*c is 0 and cc is not a number, so Angle is
		// reset; the axis-aligned branches below then set offsetAngle.
		if (a*c==0) {
			Angle=0;
		}
		
		// Example: (0,0) to (1,1) gives a = 1, c = √2, q = 45°, so offsetAngle = −135 and moveTo
		// yaws by −225°. If from and to are equal, no branch matches and offsetAngle keeps its
		// previous value.
		if (toPos.x>fromPos.x && toPos.y>fromPos.y) {
			offsetAngle = -(180.0f-degree);
		} else if (toPos.x>fromPos.x && toPos.y<fromPos.y) {
			offsetAngle = -degree;
		} else if (toPos.x<fromPos.x && toPos.y>fromPos.y) {
			offsetAngle = 180.0f-degree;
		} else if (toPos.x<fromPos.x && toPos.y<fromPos.y) {
			offsetAngle = degree;
		} else if (toPos.x-fromPos.x==0 && toPos.y>fromPos.y) {
			offsetAngle = 180.0f;
			Angle=0;
		} else if (toPos.x-fromPos.x==0 && toPos.y<fromPos.y) {
			offsetAngle = 0.0f;
			Angle=0;
		} else if (toPos.x>fromPos.x && toPos.y-fromPos.y==0) {
			offsetAngle = -90.0f;
			Angle=90;
		} else if (toPos.x<fromPos.x && toPos.y-fromPos.y==0) {
			offsetAngle = 90.0f;
			Angle=90;
		}
	}
}
