/*
 * Drives NGUIPubButtonClick by sending its OnClick message and checks each part of its behaviour
 * in turn: calling the named method on its receiver, showing a panel as the top one and blocking
 * screen touches, hiding a panel, and, with both set, hiding one while showing the other.
 */
using UnityEngine;
using Xunit;

[Collection("Scene")]
public class ButtonTests
{
    /// <summary>
    /// Records which handler ran: OnPick stores the argument it was sent, and OnPlain marks a call
    /// made without one.
    /// </summary>
    class Receiver : MonoBehaviour
    {
        public string got;
        void OnPick(string value) { got = value; }
        void OnPlain() { got = "plain"; }
    }

    [Fact]
    public void ClickSendsItsMessageOpensItsScreenAndClosesTheTopOneOrBoth()
    {
        GameObject receiver = new GameObject("receiver");
        Receiver r = receiver.AddComponent<Receiver>();
        NPanelVIP screen = new GameObject("screen").AddComponent<NPanelVIP>();
        // The screen starts hidden, so the first click is what shows it.
        screen.gameObject.SetActiveRecursively(false);
        GameObject button = new GameObject("button");
        NGUIPubButtonClick click = button.AddComponent<NGUIPubButtonClick>();
        click.eventReceiver = receiver;
        click.functionName = "OnPick";
        click.argument = "2";
        click.showPanel = screen;
        // This is set true first so that the later false can only come from the click.
        SRun.isCanTouchScreen = true;

        button.SendMessage("OnClick");
        Assert.Equal("2", r.got);
        Assert.True(screen.gameObject.active);
        Assert.Same(screen, Main.topPanel());
        Assert.False(SRun.isCanTouchScreen);

        click.functionName = "OnPlain";
        click.argument = null;
        click.showPanel = null;
        click.hidePanel = screen;
        button.SendMessage("OnClick");
        // The hidden state is only checked after a 0.3 s frame step, so the hide is given frames
        // to finish.
        FrameLoop.Step(0.3f);
        Assert.Equal("plain", r.got);
        Assert.False(screen.gameObject.active);

        // A button with both closes its screen and opens the other one.
        NPanelVIP other = new GameObject("other").AddComponent<NPanelVIP>();
        // The screen is made top again, so the combined click has an open panel to close.
        Main.showTopPanel(screen);
        click.showPanel = other;
        button.SendMessage("OnClick");
        FrameLoop.Step(0.3f);
        Assert.False(screen.gameObject.active);
        Assert.True(other.gameObject.active);
        Assert.Same(other, Main.topPanel());
        Main.hideTopPanel();
        // Unity's Destroy takes effect at the end of a frame, so the zero step below lets the
        // removal happen before the next test in the shared "Scene" collection runs.
        Object.Destroy(receiver); Object.Destroy(screen.gameObject); Object.Destroy(other.gameObject); Object.Destroy(button);
        FrameLoop.Step(0);
    }
}
