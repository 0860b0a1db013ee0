// Stand-in for the interface's floating-text component: keeps the texts it shows, each for its stay time plus a fade.
using System.Collections.Generic;
using UnityEngine;

public class HUDText : MonoBehaviour
{
	// Seconds an entry fades out after its stay time before it is gone.
	const float fadeTime = 1f;

	public class Entry
	{
		public string text;
		public Color color;
		public float time;
		public float stay;
	}

	// The entries shown now, oldest first (a copy of the object starts with none).
	public List<Entry> entries
	{
		get { return mList ?? (mList = new List<Entry>()); }
	}

	List<Entry> mList;

	void Awake()
	{
		mList = new List<Entry>();
	}

	public void Add(object obj, Color c, float stayDuration)
	{
		Entry e = new Entry();
		e.text = obj == null ? string.Empty : obj.ToString();
		e.color = c;
		e.time = Time.time;
		e.stay = stayDuration;
		entries.Add(e);
	}

	void Update()
	{
		entries.RemoveAll(e => Time.time >= e.time + e.stay + fadeTime);
	}
}
