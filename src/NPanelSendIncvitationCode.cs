/*
 * Takes a typed code and submits it: Send ignores empty input, otherwise passes the text to
 * exchangeCdKey on G.net() and closes the top panel; show and hide use effect transitions.
 */
using UnityEngine;
using SeaGlobal;

public class NPanelSendIncvitationCode : NGUISeaPanel {
	
	public static NPanelSendIncvitationCode self;
	
	public UILabel NoteLabel;
	
	public UIInput InputLabel;
	
	public NPanelSendIncvitationCode ()
	{
		self = this;
	}
	
	public override void showPanel() {
		showWithEffect (true);
	}

	public override void hidePanel() {
		hideWithEffect (true);
	}
	
	public override void refreshPanel (object obj)
	{
	}
	
	private void Send () {
		string _str = InputLabel.text;
		if (string.IsNullOrEmpty (_str)) {
			return;
		}
		
		G.net ().exchangeCdKey(_str);
		
		Main.hideTopPanel ();
	}
}
