/*
 * Drives a top-down camera rig from touch, mouse and tilt input, all through static state: Start
 * resets it and picks platform constants, and Update, called every frame, first applies any
 * leftover pan glide and then reads input. On phones one finger pans movetarget or, after a
 * one-second hold, rotates it; two fingers pinch cam.orthographicSize; tilt rotates movetarget. On
 * other platforms the left mouse button pans, the right button rotates and the wheel steps the
 * zoom. Pans go through moveCameraLimit, which keeps movetarget's x/z inside moveRange.
 */
using UnityEngine;
using SeaPublic;
using SeaGUI;
using SeaGlobal;

public class ScreenDrag
{
	/// <summary>
	/// Allowed area for movetarget: x from 150 to 194 and z from 78.7 to 107.7, with the Rect's y
	/// read as world z.
	/// </summary>
	public static Rect moveRange = new Rect(150.0F, 78.7F, 44.0F, 29.0F);
	public static Rect validRange = new Rect(0.0F,0.0F,Screen.width,Screen.height);
	/// <summary>
	/// Bounds for cam.orthographicSize; both start at 0 and must be set before zooming, or every
	/// zoom step lands on 0.
	/// </summary>
	public static float minFieldOfView = 0;
	public static float maxFieldOfView = 0;
	public static Camera cam;
	public static GameObject movetarget;
	/// <summary>
	/// scaleRatio scales pinch zoom speed and offsetRatio scales pan speed; Start only sets
	/// offsetRatio on phones.
	/// </summary>
	public static float scaleRatio;
	public static float offsetRatio;
	
	private static RaycastHit hitt = new RaycastHit();

	private static Vector2 beginpos = Vector2.zero;
	
	private static Vector2 endpos = Vector2.zero;
	
	private static float curdistance = 0f;
	
	private static float olddistance = 0f;
	
	private static bool isCameraMoved = false;
	private static bool isCameraZoom = false;

	private static bool isCameraRotation = false;
	
	
	/// <summary>
	/// File-time stamp, in 100-ns ticks, of the last time beginpos was sampled.
	/// </summary>
	private static long distanceTime = 0;
	
	/// <summary>
	/// Pan displacement used for the release glide; InertiaOffsetForMove is its decaying
	/// multiplier, with 0 meaning no glide.
	/// </summary>
	private static Vector2 InertiaValForMove;	
	
	private static float InertiaValForScaler;
	private static float InertiaOffsetForMove = 0;
	
	private static float InertiaOffsetForScaler = 0;
	
	
	/// <summary>
	/// 7,000,000 file-time ticks is 0.7 s: beginpos is resampled once that much time has passed, so
	/// the glide comes from the target's movement over roughly the last 0.7 s.
	/// </summary>
	private static long CONST_DISTANCETIME = 7000000;
	
	private static float CONST_INERTIAOFFSET = 5.0f;
	/// <summary>
	/// Taken off each glide multiplier every frame: starting at 5 a glide lasts about 50 frames,
	/// and starting at 8 about 80.
	/// </summary>
	private static float CONST_SETPVAL = 0.1f;
	
	private static Vector2 AngleViewProcPos = Vector2.zero;

	
	
	public static bool isCanAcceleration = true;

	
	
	/// <summary>
	/// Set to touch start plus one second; a still single touch after that moment switches to
	/// rotation.
	/// </summary>
	private static long StationaryTime = 0;
	public static void Start(bool boolMoveScreenMode)
	{
		// Resets pan and pinch state only; isCameraRotation and isCameraZoom keep their values.
		olddistance = 0;
		curdistance = 0;
		isCameraMoved = false;
		InertiaValForMove = Vector2.zero;
		InertiaValForScaler = 0;

		// On phones offsetRatio is forced to 0.06; elsewhere only the glide strength changes and
		// offsetRatio keeps whatever it was given.
		if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
		{
			CONST_INERTIAOFFSET = 5.0f;
			offsetRatio = 0.06f;
		}
		else 
		{
			CONST_INERTIAOFFSET = 8.0f;
		}

		
	}
	
	
	public static void Update()
	{
		
		// Runs before the area check, so a glide already started keeps moving while the pointer is
		// outside the touch area.
		InertiaProcScreenMove(new Vector2(0.0f,0.0f),new Vector2(100.0f,100.0f));
		
		
		validRange = USMain.rectTouch();
		
		
		// Any input outside this area is ignored for the rest of the frame.
		if(!Utilities.changToTouchRect(validRange).Contains(Input.mousePosition))
		{
			return;
		}
		
		
		
		
		if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
		{
			Vector2 pos1 = Vector2.zero;
			Vector2 pos2 = Vector2.zero;
			if(Input.touchCount == 2)
			{
				pos1 = Input.touches[0].position;
				pos2 = Input.touches[1].position;
				
				curdistance = Utilities.deltaDistance(pos1,pos2);
				
				
				// A new finger restarts pinch tracking; olddistance 0 makes scalerprocSoft record
				// the first distance without zooming. Zoom only starts if no pan or rotation is
				// already active.
				if(Input.touches[0].phase == TouchPhase.Began || Input.touches[1].phase == TouchPhase.Began)
				{
					InertiaOffsetForMove = 0;
					InertiaOffsetForScaler = 0;
					olddistance = 0;
					if(!isCameraMoved && !isCameraRotation)
					{
						
						isCameraZoom = true;
					}
				}
				
				// When a finger lifts, one last fixed zoom step is taken in the direction of the
				// final frame's change in finger distance, and then zoom ends.
				if(Input.touches[0].phase == TouchPhase.Ended || Input.touches[1].phase == TouchPhase.Ended)
				{
					if(isCameraZoom)
					{
						scalerprocHard();
					}
					isCameraZoom = false;
				}
				
				
				if(isCameraZoom)
				{
					
					
					
					scalerprocSoft();
				}
			}
			
			
			else if(Input.touchCount == 1)
			{
				
				// endpos follows movetarget's x/z, not the finger, so the glide is measured from
				// how far the target actually moved.
				endpos = new Vector2(movetarget.transform.position.x, movetarget.transform.position.z);
				
				
				
				if(Input.touches[0].phase == TouchPhase.Moved)
				{//移动判定1
					//移动视角
					if(!isCameraRotation)
					{
						isCameraMoved = true;
						if(System.DateTime.Now.ToFileTime()-distanceTime>CONST_DISTANCETIME)
						{
							distanceTime = System.DateTime.Now.ToFileTime();
							beginpos = new Vector2(endpos.x,endpos.y);
						}	
						ScreenMoveProc();
					}
					else
					{
						procAngleView();
					}
				}
				
				
				
				if(Input.touches[0].phase == TouchPhase.Stationary)
				{
					
					if(!isCameraMoved && !isCameraRotation)
					{
						//如果一直不动,那么将进行视角转动
						if(System.DateTime.Now.ToFileTime() - StationaryTime>0)
						{
							
							isCameraRotation = true;
							
							AngleViewProcPos = Input.touches[0].position;
						}
					}
					
				}
				
				
				if(Input.touches[0].phase == TouchPhase.Began)
				{
					InertiaOffsetForMove = 0;
					InertiaOffsetForScaler = 0;
					beginpos = new Vector2(endpos.x,endpos.y);
					
					isCameraMoved = false;
					
					// From here, a touch that stays still for more than one second becomes a
					// rotation, unless it has already panned.
					StationaryTime = System.DateTime.Now.AddSeconds(1.0f).ToFileTime();
					

					
					isCameraRotation = false;
					AngleViewProcPos = Vector2.zero;
					
				}
				
				
				
				
				
				
				if(Input.touches[0].phase == TouchPhase.Ended)
				{
					
					// Only a touch that really panned gets a glide, using the target's
					// displacement since beginpos.
					if(isCameraMoved)
					{
						InertiaOffsetForMove = CONST_INERTIAOFFSET;
						InertiaValForMove = endpos - beginpos;
					}
					isCameraMoved = false;
					isCameraRotation = false;
					
				}
				
			}
			
			
			if(isCanAcceleration)
			{
				Vector3 tilt = Input.acceleration;
				
				if(Application.platform == RuntimePlatform.IPhonePlayer)
				{//陀螺仪控制飞机
					tilt.y = 0.0f;
					tilt.z = 0.0f;
					
					// Tilt below 0.15 is ignored. Rotate with one vector turns about local axes,
					// so iPhone turns about x and Android about y, at 60 times the tilt in degrees
					// per second.
					if(Mathf.Abs(tilt.x)>0.15f)
					{
						movetarget.transform.Rotate(tilt*Time.deltaTime*60.0f);
					}
				}
				else if(Application.platform == RuntimePlatform.Android)
				{//陀螺仪控制飞机
					tilt.x = 0.0f;
					tilt.z = 0.0f;
					
					if(Mathf.Abs(tilt.y)>0.15f)
					{
						movetarget.transform.Rotate(tilt*Time.deltaTime*60.0f);
					}
				}
				
			}
			


		}
		else
		{
			if(Input.GetMouseButtonDown(0))
			{
				endpos = new Vector2(movetarget.transform.position.x, movetarget.transform.position.z);
				InertiaOffsetForMove = 0;
				beginpos = new Vector2(endpos.x,endpos.y);
				isCameraMoved = false;
			}

			if(Input.GetMouseButton(0))
			{
				endpos = new Vector2(movetarget.transform.position.x, movetarget.transform.position.z);
				InertiaOffsetForMove = 0;


				Vector3 movetoPosition = Vector3.zero;
				// Mouse axes are rotated by the camera's yaw so the pan follows screen directions;
				// at yaw 0 this is x = -dt*offsetRatio*MouseX and z = -dt*offsetRatio*MouseY.
				// Unlike touch pans, it is not scaled by orthographicSize.
				movetoPosition.x += -(Time.deltaTime*offsetRatio*Input.GetAxis("Mouse X")*Mathf.Cos (cam.transform.rotation.eulerAngles.y*Mathf.PI/180.0f) + Time.deltaTime*offsetRatio*Input.GetAxis("Mouse Y")*Mathf.Sin( cam.transform.rotation.eulerAngles.y*Mathf.PI/180.0f));
				movetoPosition.z += -(Time.deltaTime*offsetRatio*Input.GetAxis("Mouse Y")*Mathf.Cos(cam.transform.rotation.eulerAngles.y*Mathf.PI/180.0f)-Time.deltaTime*offsetRatio*Input.GetAxis("Mouse X")*Mathf.Sin(cam.transform.rotation.eulerAngles.y*Mathf.PI/180.0f));
				movetoPosition = moveCameraLimit(movetoPosition);
				movetarget.transform.Translate(movetoPosition,Space.World);

				endpos = new Vector2(movetarget.transform.position.x, movetarget.transform.position.z);
				if(endpos!=beginpos)
				{
					isCameraMoved= true;
				}
			}

			if(Input.GetMouseButtonUp(0))
			{
				if(isCameraMoved)
				{
					InertiaValForMove = endpos - beginpos;
					InertiaOffsetForMove = CONST_INERTIAOFFSET;
				}
			}

			// On desktop, beginpos is resampled every 0.7 s whether or not a button is held.
			if(System.DateTime.Now.ToFileTime()-distanceTime>CONST_DISTANCETIME)
			{
				distanceTime = System.DateTime.Now.ToFileTime();
				beginpos = new Vector2(endpos.x,endpos.y);
			}

			if(Input.GetMouseButtonDown(1))
			{
				endpos = new Vector2(movetarget.transform.position.x, movetarget.transform.position.z);
				InertiaOffsetForMove = 0;
				beginpos = new Vector2(endpos.x,endpos.y);
				isCameraMoved = false;
			}

			if(Input.GetMouseButton(1))
			{
				endpos = new Vector2(movetarget.transform.position.x, movetarget.transform.position.z);
				if(Input.GetKey("right ctrl") || Input.GetKey("left ctrl"))
				{
					// The right button spins movetarget about its up axis at 20 degrees per
					// second; holding Ctrl reverses the direction.
					movetarget.transform.Rotate(Vector3.up, -20.0f*Time.deltaTime);
				}
				else
				{
					movetarget.transform.Rotate(Vector3.up, 20.0f*Time.deltaTime);
				}
			}
			
			//鼠标滚轮缩放视角
			if(Input.GetAxis("Mouse ScrollWheel") != 0)
			{
				isCameraZoom = true;
			}
			
			// Each frame the wheel moves gives one zoom snap step; the flag is cleared at once, so
			// nothing carries into the next frame.
			if(isCameraZoom)
			{
				isCameraZoom = false;
				if(Input.GetAxis("Mouse ScrollWheel") > 0)
				{//向上缩小视角					
					scalerproc(true);
				}
				else
				{//向下放大视角
					scalerproc(false);
				}
			}
			
			
			
		}
	}
	
	/// <summary>
	/// Clears the zoom glide and uses the last frame's change in finger distance to choose one snap
	/// step: fingers spreading zooms in, anything else zooms out.
	/// </summary>
	private static void scalerprocHard()
	{
		InertiaOffsetForScaler = 0;
		
		InertiaValForScaler = curdistance - olddistance;
		if(InertiaValForScaler > 0)
		{
			scalerproc(true);			
		}
		else
		{
			scalerproc(false);
		}
	}
	
	
	/// <summary>
	/// Snaps between three sizes instead of scaling smoothly; true zooms in to a smaller size. With
	/// min 2 and max 10 the midpoint is 6: zooming in from 8 goes to 6 and then 2, and zooming out
	/// from 3 goes to 6 and then 10. Already at the end value, nothing changes.
	/// </summary>
	private static void scalerproc(bool magnify)
	{
		if(magnify)
		{
			if(cam.orthographicSize > (maxFieldOfView + minFieldOfView)*0.5f)
			{
				cam.orthographicSize = (maxFieldOfView+minFieldOfView)*0.5f;
			}
			else if(cam.orthographicSize > minFieldOfView)
			{
				cam.orthographicSize = minFieldOfView;
			}
			
		}
		else 
		{
			if(cam.orthographicSize < (maxFieldOfView + minFieldOfView)*0.5f)
			{
				cam.orthographicSize = (maxFieldOfView+minFieldOfView)*0.5f;
			}
			else if(cam.orthographicSize < maxFieldOfView)
			{
				cam.orthographicSize = maxFieldOfView;
			}
			
		}
	}
	
	private static void scalerprocSoft()
	{
		if(olddistance == 0)
		{
			olddistance = curdistance;
			return;
		}
		
		
		// The clamp runs before this frame's change is applied, so one frame can leave the size a
		// little past min or max; the next call pulls it back.
		if(cam.orthographicSize <= minFieldOfView)
		{
			cam.orthographicSize = minFieldOfView;
			InertiaOffsetForScaler = 0;
		}
		if(cam.orthographicSize >= maxFieldOfView)
		{
			cam.orthographicSize = maxFieldOfView;
			InertiaOffsetForScaler = 0;
		}
		
		float dt = Input.GetTouch(0).deltaTime;
		InertiaValForScaler = curdistance - olddistance;
		// Spreading fingers shrinks the size, which zooms in. Example: fingers 20 px further
		// apart, scaleRatio 1, 0.016 s frame: the size drops by 20*0.5*1*0.016 = 0.16.
		cam.orthographicSize -= InertiaValForScaler*0.5f*scaleRatio*dt;
		GlobalMemoryVar.tmpstr = cam.orthographicSize.ToString();
		olddistance = curdistance;
	}
	
	private static void ScreenMoveProc()
	{
		Vector2 tempVelocity = Input.GetTouch(0).deltaPosition;
		Vector3 movetoPosition = Vector3.zero;
		// The touch delta is rotated by camera yaw and scaled by orthographicSize, so the same
		// drag covers more ground when zoomed out.
		movetoPosition.x += -(Time.deltaTime*offsetRatio*tempVelocity.x*Mathf.Cos (cam.transform.rotation.eulerAngles.y*Mathf.PI/180.0f) + Time.deltaTime*offsetRatio*tempVelocity.y*Mathf.Sin( cam.transform.rotation.eulerAngles.y*Mathf.PI/180.0f))*cam.orthographicSize;
		movetoPosition.z += -(Time.deltaTime*offsetRatio*tempVelocity.y*Mathf.Cos(cam.transform.rotation.eulerAngles.y*Mathf.PI/180.0f)-Time.deltaTime*offsetRatio*tempVelocity.x*Mathf.Sin(cam.transform.rotation.eulerAngles.y*Mathf.PI/180.0f))*cam.orthographicSize;
		movetoPosition = moveCameraLimit(movetoPosition);
		movetarget.transform.Translate(movetoPosition,Space.World);
	}
	
	/// <summary>
	/// Each axis is checked against the position after the move and zeroed on its own, so at one
	/// edge the target can still slide along the other axis.
	/// </summary>
	private static Vector3 moveCameraLimit(Vector3 movetoPosition)
	{
		Vector3 ret = movetoPosition;
		Vector2 tmppos = new Vector2(movetarget.transform.position.x+movetoPosition.x,movetarget.transform.position.z+movetoPosition.z);
		if(tmppos.x > moveRange.x+moveRange.width || tmppos.x < moveRange.x)
		{
			ret.x = 0;	
		}
		if(tmppos.y > moveRange.y+moveRange.height || tmppos.y < moveRange.y)
		{
			ret.z = 0;
		}
		return ret;
	}
	
	private static void InertiaProcScreenMove(Vector2 minRange,Vector2 maxRange)
	{
		// A pan displacement over 10 units on either axis cancels the glide instead of playing it.
		if(Mathf.Abs(InertiaValForMove.x) > 10f || Mathf.Abs(InertiaValForMove.y) > 10f)
		{
			InertiaOffsetForMove = 0;
			return;
		}
		
		
		if(InertiaOffsetForMove > 0)
		{
			Vector3 movetoPosition = Vector3.zero;
			// Each glide step is displacement * multiplier * dt * 0.6; for example, displacement
			// (2,0), multiplier 5 and dt 0.02 move x by 0.12.
			movetoPosition.x = InertiaValForMove.x*InertiaOffsetForMove*Time.deltaTime*0.6f;
			movetoPosition.z = InertiaValForMove.y*InertiaOffsetForMove*Time.deltaTime*0.6f;
			movetoPosition = moveCameraLimit(movetoPosition);
			movetarget.transform.Translate(movetoPosition,Space.World);
			
			// The glide stops at once when the range limit blocks both axes.
			if(movetoPosition.x == 0 && movetoPosition.z == 0)
			{
				InertiaOffsetForMove = 0;
			}
			else
			{
				InertiaOffsetForMove -= CONST_SETPVAL;
			}
		}
	}
	
	private static void InertiaProcScreenScale()
	{
		// Zoom counterpart of the pan glide: 5 size units per second times the decaying
		// multiplier, in the direction of the last pinch change.
		if(InertiaOffsetForScaler > 0)
		{
			if(InertiaValForScaler > 0)
			{
				cam.orthographicSize -= 5f*InertiaOffsetForScaler*Time.deltaTime;
			}
			else
			{
				cam.orthographicSize += 5f*InertiaOffsetForScaler*Time.deltaTime;
			}
			
			InertiaOffsetForScaler -= CONST_SETPVAL;
		}
	}
	
	
	//射线追踪获取当前镜头前方的点
	private static float getMainCamRayDist()
	{
		// Casts from the camera through the first touch and returns the hit distance stored in the
		// RaycastHit that Physics.Raycast fills.
		Ray shotRay = cam.ScreenPointToRay(Input.touches[0].position);
		
		Physics.Raycast(shotRay, out hitt);
		return hitt.distance;
	}

	private static void procAngleView()
	{
		// The offset is measured from where the hold started, so turning speed grows with how far
		// the finger has since moved; the larger axis of the offset, in pixels, becomes degrees
		// per second about the up axis.
		Vector2 alpha = Input.touches[0].position - AngleViewProcPos;
		
		float processY = 0;
		if(Mathf.Abs(alpha.x)>Mathf.Abs(alpha.y))
		{
			processY = alpha.x;
		}
		else
		{
			processY = alpha.y;
		}
		
		movetarget.transform.Rotate(Vector3.up,processY*Time.deltaTime);
	}
}
