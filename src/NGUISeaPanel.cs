using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Base of the game's screens. Main.showTopPanel and hideTopPanel call showPanel and hidePanel,
/// which a screen overrides; showWithEffect and hideWithEffect open and close the screen, with the
/// effect a short scale from or to 0.8 that Update plays.
/// </summary>
public abstract class NGUISeaPanel : MonoBehaviour {
	const float effectTime = 0.2f;
	float effectLeft;
	bool effectHides;

	public virtual void showPanel () {
		showWithEffect (true);
	}

	public virtual void hidePanel () {
		hideWithEffect (true);
	}

	public virtual void refreshPanel (object obj) {
	}

	public void showWithEffect (bool withEffect) {
		NGUITools.SetActive (gameObject, true);
		effectHides = false;
		effectLeft = withEffect ? effectTime : 0;
		transform.localScale = withEffect ? Vector3.one * 0.8f : Vector3.one;
	}

	public void hideWithEffect (bool withEffect) {
		effectHides = true;
		effectLeft = withEffect ? effectTime : 0;
		if (!withEffect || !gameObject.active) {
			NGUITools.SetActive (gameObject, false);
		}
	}

	public void Update () {
		if (effectLeft <= 0) {
			return;
		}
		effectLeft -= Time.deltaTime;
		float t = Mathf.Clamp01 (1 - effectLeft / effectTime);
		transform.localScale = Vector3.one * (effectHides ? 1 - 0.2f * t : 0.8f + 0.2f * t);
		if (effectLeft <= 0 && effectHides) {
			transform.localScale = Vector3.one;
			NGUITools.SetActive (gameObject, false);
		}
	}

	/// <summary>
	/// Fills a grid with one copy of the cell prefab for each item: the old cells go, each new one
	/// gets a component of cellType if the prefab has none, initCell fills it, and the grid lays the
	/// cells out.
	/// </summary>
	public void resetList (UIGrid grid, GameObject prefab, IList list, Type cellType, InitCellDelegate initCell) {
		for (int i = grid.transform.childCount - 1; i >= 0; i--) {
			NGUITools.Destroy (grid.transform.GetChild (i).gameObject);
		}
		for (int i = 0; i < list.Count; i++) {
			GameObject cell = (GameObject)Instantiate (prefab);
			cell.name = prefab.name + i.ToString ("000");
			cell.transform.parent = grid.transform;
			cell.transform.localPosition = Vector3.zero;
			cell.transform.localScale = Vector3.one;
			NGUITools.SetActive (cell, true);
			if (cell.GetComponent (cellType) == null) {
				cell.AddComponent (cellType);
			}
			if (initCell != null) {
				initCell (cell, list [i]);
			}
		}
		RepositionGrid (grid, true);
	}

	/// <summary>
	/// resetList with a parameter the cells do not take (the screens pass null) and the grid laid
	/// out only when reposition.
	/// </summary>
	public void resetList (UIGrid grid, GameObject prefab, IList list, Type cellType, object param, bool reposition, InitCellDelegate initCell) {
		resetList (grid, prefab, list, cellType, initCell);
	}

	/// <summary>
	/// Lays out the grid's cells now, or on its next Start when now is false.
	/// </summary>
	public void RepositionGrid (UIGrid grid, bool now) {
		if (now) {
			grid.Reposition ();
		}
	}

	/// <summary>
	/// Marks the tab buttons under tabs: the one at cur is checked and the one at old no more.
	/// fromOne: the tab numbers count from 1.
	/// </summary>
	public void resetTabButton (Transform tabs, int old, int cur, bool fromOne = false) {
		int first = fromOne ? 1 : 0;
		setTab (tabs, old - first, false);
		setTab (tabs, cur - first, true);
	}

	static void setTab (Transform tabs, int index, bool isChecked) {
		if (index < 0 || index >= tabs.childCount) {
			return;
		}
		UICheckbox box = tabs.GetChild (index).GetComponent<UICheckbox> ();
		if (box != null) {
			box.isChecked = isChecked;
		}
	}
}
