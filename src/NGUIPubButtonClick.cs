/*
 * Handles a button click in four steps: it may finish an active task guide, blocks screen touches,
 * forwards the click to a named method on a receiver object, and then closes the top panel and
 * opens another.
 */
using UnityEngine;

using SeaGlobal;

[AddComponentMenu("NGUI/NGUIPubButtonClick")]
public class NGUIPubButtonClick : UIEventListener
{
	public GameObject eventReceiver;
	public string functionName = string.Empty;
	public string argument;

    public NGUISeaPanel showPanel;
    public NGUISeaPanel hidePanel;

    void OnClick()
    {
        // During a task guide, clicking any button that lacks the guide arrow child finishes the
        // guide.
        if (GlobalControlVar.isTaskGuide && transform.FindChild("_taskGuideArrowFlicker_") == null)
        {
            TaskGuide.self.doFinishTaskGuide();
        }

        SRun.isCanTouchScreen = false;
		if (!string.IsNullOrEmpty(functionName) && Application.isPlaying && eventReceiver != null)
		{
            // A null argument calls the receiver's method with no parameter; DontRequireReceiver
            // keeps a missing method from raising an error.
            if (argument != null)
            {
                eventReceiver.SendMessage(functionName, argument, SendMessageOptions.DontRequireReceiver);
            }
            else {
                eventReceiver.SendMessage(functionName, SendMessageOptions.DontRequireReceiver);
            }
			
		}

        // Hiding runs before showing, so a button with both set closes the top panel and then
        // opens its own.
        if (hidePanel != null)
        {
            Main.hideTopPanel();
        }

        if (showPanel != null)
        {
            Main.showTopPanel(showPanel);
        }
    }
}
