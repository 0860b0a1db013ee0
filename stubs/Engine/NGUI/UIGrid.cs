// Stand-in for NGUI's UIGrid: lays its active children out in rows of cells by their localPosition.
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	// Cells per row; 0 puts every child in one row.
	public int maxPerLine = 0;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	// Orders the children by name before laying them out.
	public bool sorted = false;

	void Start()
	{
		Reposition();
	}

	// The first child sits at the origin, the next ones go right by cellWidth, each new row down by
	// cellHeight; z is kept. Inactive children are skipped.
	public void Reposition()
	{
		List<Transform> list = new List<Transform>();
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform child = transform.GetChild(i);
			if (child.gameObject.activeSelf)
			{
				list.Add(child);
			}
		}
		if (sorted)
		{
			list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
		}
		int x = 0;
		int y = 0;
		foreach (Transform t in list)
		{
			t.localPosition = new Vector3(cellWidth * x, 0f - cellHeight * y, t.localPosition.z);
			if (++x >= maxPerLine && maxPerLine > 0)
			{
				x = 0;
				y++;
			}
		}
	}
}
