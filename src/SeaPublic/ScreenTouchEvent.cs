/*
 * Holds public touch-state fields, such as valid and ignored screen rectangles, deltas and clicked
 * object; Update only returns false.
 */
using System.Collections;
using UnityEngine;

namespace SeaPublic
{
	public class ScreenTouchEvent
	{
		public Rect _touchValidRect;

		public ArrayList _touchIgnorRectList;

		public Vector2 _deltaPosition;

		public bool _isCanAcceleration;

		public Vector2 _rotateDeltaValue;

		public GameObject _clickedObject;

		public bool Update()
		{
			return false;
		}
	}
}
