using UnityEngine;
using Xunit;

[Collection("Scene")]
public class ButtonTests
{
    class Receiver : MonoBehaviour
    {
        public string got;
        void OnPick(string value) { got = value; }
        void OnPlain() { got = "plain"; }
    }

    [Fact]
    public void ClickSendsItsMessageOpensItsScreenAndClosesTheTopOne()
    {
        GameObject receiver = new GameObject("receiver");
        Receiver r = receiver.AddComponent<Receiver>();
        NPanelVIP screen = new GameObject("screen").AddComponent<NPanelVIP>();
        screen.gameObject.SetActiveRecursively(false);
        GameObject button = new GameObject("button");
        NGUIPubButtonClick click = button.AddComponent<NGUIPubButtonClick>();
        click.eventReceiver = receiver;
        click.functionName = "OnPick";
        click.argument = "2";
        click.showPanel = screen;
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
        FrameLoop.Step(0.3f);
        Assert.Equal("plain", r.got);
        Assert.False(screen.gameObject.active);
        Object.Destroy(receiver); Object.Destroy(screen.gameObject); Object.Destroy(button);
        FrameLoop.Step(0);
    }
}
