using UnityEngine;
using SeaGlobal;

/// <summary>
/// A task of the task screen: its name, description and reward; the done mark when finished. Its
/// guide button takes the reward of a finished task, and starts the task guide of another.
/// </summary>
public class NPanelTaskCell : UIEventListener {
	public SubRwInfo content;
	public UILabel LabelName;
	public UILabel LabelDesc;
	public UILabel LabelReward;
	public GameObject Finished;
	public GameObject ButtonGuide;

	public void showPanel (SubRwInfo rw) {
		content = rw;
		LabelName.text = rw.mz;
		LabelDesc.text = rw.ms;
		LabelReward.text = rw.jl.ToString ();
		NGUITools.SetActive (Finished, rw.isFinish ());
	}

	void OnClickButtonGuide () {
		if (content.isFinish ()) {
			G.net ().getRwReward (content.id);
			NHotWheel.show (20000L);
		} else if (content.zylx > 0) {
			TaskGuide.self.startGuide (content);
		}
	}
}
