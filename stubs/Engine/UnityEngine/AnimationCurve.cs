// Stand-in for Unity's AnimationCurve and Keyframe: a curve through keys, linear between them.
using System;

namespace UnityEngine
{
	public struct Keyframe
	{
		public float time { get; set; }
		public float value { get; set; }

		public Keyframe(float time, float value)
		{
			this.time = time;
			this.value = value;
		}
	}

	public class AnimationCurve
	{
		Keyframe[] mKeys;

		public AnimationCurve(params Keyframe[] keys)
		{
			this.keys = keys;
		}

		// Kept sorted by time.
		public Keyframe[] keys
		{
			get { return (Keyframe[])mKeys.Clone(); }
			set
			{
				mKeys = value == null ? new Keyframe[0] : (Keyframe[])value.Clone();
				Array.Sort(mKeys, (p, q) => p.time.CompareTo(q.time));
			}
		}

		// Linear between keys, clamped to the first and last key outside them; 0 with no keys.
		public float Evaluate(float time)
		{
			if (mKeys.Length == 0) return 0f;
			if (time <= mKeys[0].time) return mKeys[0].value;
			for (int i = 1; i < mKeys.Length; i++)
			{
				Keyframe p = mKeys[i - 1], q = mKeys[i];
				if (time <= q.time)
				{
					float span = q.time - p.time;
					return span <= 0f ? q.value : p.value + (q.value - p.value) * (time - p.time) / span;
				}
			}
			return mKeys[mKeys.Length - 1].value;
		}
	}
}
