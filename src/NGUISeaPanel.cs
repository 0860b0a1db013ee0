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
	/// Fills a grid with one cell for each item and lays the cells out.
	/// </summary>
	public void resetList (UIGrid grid, GameObject prefab, IList list, Type cellType, InitCellDelegate initCell) {
		resetList (grid, prefab, list, cellType, null, true, initCell);
	}

	/// <summary>
	/// Fills a grid with one cell for each item: the grid's cells are kept and filled again, copies
	/// of the cell prefab are made only for the missing ones and the spare ones are hidden. Each cell
	/// gets a component of cellType if it has none, and param as its listener's parameter; initCell
	/// fills it, and the grid lays the cells out now when reposition.
	/// </summary>
	public void resetList (UIGrid grid, GameObject prefab, IList list, Type cellType, object param, bool reposition, InitCellDelegate initCell) {
		for (int i = list.Count; i < grid.transform.childCount; i++) {
			NGUITools.SetActive (grid.transform.GetChild (i).gameObject, false);
		}
		for (int i = 0; i < list.Count; i++) {
			GameObject cell;
			if (i < grid.transform.childCount) {
				cell = grid.transform.GetChild (i).gameObject;
			} else {
				cell = (GameObject)Instantiate (prefab);
				cell.name = prefab.name + i.ToString ("000");
				cell.transform.parent = grid.transform;
				cell.transform.localPosition = Vector3.zero;
				cell.transform.localScale = Vector3.one;
			}
			NGUITools.SetActive (cell, true);
			if (cell.GetComponent (cellType) == null) {
				cell.AddComponent (cellType);
			}
			UIEventListener listener = cell.GetComponent (cellType) as UIEventListener;
			if (listener != null) {
				listener.parameter = param;
			}
			if (initCell != null) {
				initCell (cell, list [i]);
			}
		}
		RepositionGrid (grid, reposition);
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
