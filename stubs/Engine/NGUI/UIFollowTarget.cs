// Stand-in for the interface's follow-target component: keeps its object over a 3D target by mapping the target through the cameras.
using UnityEngine;

// The mapping (no projection matrices here): the game camera sees orthographically, so the target's
// offset from the camera along the camera's right and up axes, over the half height orthographicSize
// (and half width orthographicSize * screen aspect), gives its viewport point; the interface is laid out
// in pixels around the centre of the interface camera's part of the screen (its rect), as the interface
// root does, so the object's localPosition is that viewport point times that size, centred, with z 0.
public class UIFollowTarget : MonoBehaviour
{
	Transform mTarget;
	Vector3 mOffset;
	Camera mGameCamera;
	Camera mUICamera;

	public void setTarget(Transform target, Vector3 offset)
	{
		mTarget = target;
		mOffset = offset;
	}

	public void setCamera(Camera gameCamera, Camera uiCamera)
	{
		mGameCamera = gameCamera;
		mUICamera = uiCamera;
	}

	// Where the object belongs now, as a localPosition.
	public Vector3 getViewPos()
	{
		if (mTarget == null || mGameCamera == null)
		{
			return transform.localPosition;
		}
		Transform cam = mGameCamera.transform;
		Vector3 d = mTarget.position + mOffset - cam.position;
		float halfHeight = mGameCamera.orthographicSize;
		float halfWidth = halfHeight * Screen.width / Screen.height;
		float vx = Vector3.Dot(d, cam.rotation * Vector3.right) / halfWidth;
		float vy = Vector3.Dot(d, cam.rotation * Vector3.up) / halfHeight;
		float w = Screen.width;
		float h = Screen.height;
		if (mUICamera != null)
		{
			w *= mUICamera.rect.width;
			h *= mUICamera.rect.height;
		}
		return new Vector3(vx * w / 2f, vy * h / 2f, 0f);
	}

	void LateUpdate()
	{
		if (mTarget != null && mGameCamera != null)
		{
			transform.localPosition = getViewPos();
		}
	}
}
