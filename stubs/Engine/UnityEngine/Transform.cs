// Stand-in for Unity's Transform: parent and children, local position/rotation/scale, and the world values through the parent chain; Translate, Rotate, RotateAround, FindChild.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		Transform parentT;
		readonly List<Transform> children = new List<Transform>();
		Vector3 lp = new Vector3(0, 0, 0);
		Quaternion lr = new Quaternion(0, 0, 0, 1);
		Vector3 ls = new Vector3(1, 1, 1);

		// Setting the parent keeps the world position, rotation and scale.
		public Transform parent
		{
			get { return parentT; }
			set { SetParent(value, true); }
		}

		internal void SetParent(Transform p, bool keepWorld)
		{
			if ((object)p == parentT) return;
			for (Transform t = p; t != null; t = t.parentT)
				if (t == this) return;
			Vector3 wp = position, ws = LossyScale;
			Quaternion wr = rotation;
			if (parentT != null) parentT.children.Remove(this);
			parentT = p;
			if (p != null) p.children.Add(this);
			if (keepWorld)
			{
				position = wp;
				rotation = wr;
				ls = p == null ? ws : Div(ws, p.LossyScale);
			}
			if (owner != null) FrameLoop.Refresh(owner);
		}

		internal void SetLocal(Vector3 pos, Quaternion rot, Vector3 scale)
		{
			lp = pos;
			lr = rot;
			ls = scale;
		}

		internal void Unlink()
		{
			if (parentT != null) parentT.children.Remove(this);
			parentT = null;
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index)
		{
			return children[index];
		}

		// The child with that name (or path of names "a/b"), active or not; null if none.
		public Transform FindChild(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				t = t.children.Find(c => c.name == part);
				if (t == null) return null;
			}
			return t;
		}

		public Vector3 localPosition { get { return lp; } set { lp = value; } }

		public Quaternion localRotation { get { return lr; } set { lr = value; } }

		public Vector3 localScale { get { return ls; } set { ls = value; } }

		public Vector3 localEulerAngles
		{
			get { return lr.eulerAngles; }
			set { lr = Quaternion.Euler(value); }
		}

		public Vector3 position
		{
			get { return parentT == null ? lp : Add(parentT.position, Rot(parentT.rotation, Mul(parentT.LossyScale, lp))); }
			set { lp = parentT == null ? value : Div(Rot(Inv(parentT.rotation), Sub(value, parentT.position)), parentT.LossyScale); }
		}

		public Quaternion rotation
		{
			get { return parentT == null ? lr : Mul(parentT.rotation, lr); }
			set { lr = parentT == null ? value : Mul(Inv(parentT.rotation), value); }
		}

		/// <summary>
		/// World scale here is the product of the local scales up the parent chain, taken axis by
		/// axis, with rotations ignored. Unity composes full matrices instead. So under a rotated
		/// parent with non-uniform scale, this stub's position, position setter and SetParent give
		/// results that differ from Unity's.
		/// </summary>
		internal Vector3 LossyScale
		{
			get { return parentT == null ? ls : Mul(parentT.LossyScale, ls); }
		}

		public void Translate(Vector3 translation, Space relativeTo = Space.Self)
		{
			position = Add(position, relativeTo == Space.World ? translation : Rot(rotation, translation));
		}

		// Turns by Euler angles (degrees), about the object's own axes unless World.
		public void Rotate(Vector3 eulerAngles, Space relativeTo = Space.Self)
		{
			Turn(Quaternion.Euler(eulerAngles), relativeTo);
		}

		public void Rotate(Vector3 axis, float angle, Space relativeTo = Space.Self)
		{
			Turn(AxisAngle(axis, angle), relativeTo);
		}

		void Turn(Quaternion q, Space relativeTo)
		{
			if (relativeTo == Space.Self) lr = Mul(lr, q);
			else rotation = Mul(q, rotation);
		}

		// Turns the object about a world axis through a world point.
		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = AxisAngle(axis, angle);
			position = Add(point, Rot(q, Sub(position, point)));
			rotation = Mul(q, rotation);
		}

		static Vector3 Add(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		static Vector3 Sub(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		static Vector3 Mul(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
		static Vector3 Div(Vector3 a, Vector3 b) { return new Vector3(Safe(a.x, b.x), Safe(a.y, b.y), Safe(a.z, b.z)); }
		static float Safe(float a, float b) { return b == 0 ? 0 : a / b; }

		static Quaternion Mul(Quaternion a, Quaternion b)
		{
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		static Quaternion Inv(Quaternion q)
		{
			float n = q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w;
			if (n == 0) return new Quaternion(0, 0, 0, 1);
			return new Quaternion(-q.x / n, -q.y / n, -q.z / n, q.w / n);
		}

		// Rotates v by q: v + 2w(u x v) + 2u x (u x v), u the vector part of q.
		static Vector3 Rot(Quaternion q, Vector3 v)
		{
			float tx = 2 * (q.y * v.z - q.z * v.y), ty = 2 * (q.z * v.x - q.x * v.z), tz = 2 * (q.x * v.y - q.y * v.x);
			return new Vector3(
				v.x + q.w * tx + q.y * tz - q.z * ty,
				v.y + q.w * ty + q.z * tx - q.x * tz,
				v.z + q.w * tz + q.x * ty - q.y * tx);
		}

		static Quaternion AxisAngle(Vector3 axis, float degrees)
		{
			float len = (float)Math.Sqrt(axis.x * axis.x + axis.y * axis.y + axis.z * axis.z);
			if (len == 0) return new Quaternion(0, 0, 0, 1);
			double half = degrees * Math.PI / 360.0;
			float s = (float)Math.Sin(half) / len;
			return new Quaternion(axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos(half));
		}
	}
}
