/*
 * Runs a settings panel. On showing, it sets the music and horn checkboxes from the global
 * switches and shows the bind button only while the player's password is null or empty. The
 * checkbox handlers flip those switches, and the music choice is also saved to PlayerPrefs.
 * Account deletion goes through two confirmation dialogs before the request is sent.
 * onDeleteMySelf only raises a flag, and Update carries out the exit on a later frame.
 */
using System;
using UnityEngine;



public class NPanelSetting : NGUISeaPanel
{
    public static NPanelSetting self = null;
    /// <summary>
    /// Calling Update through this base-typed reference runs the NGUISeaPanel method. The private
    /// Update below hides that method rather than overriding it, so the call does not recurse into
    /// itself.
    /// </summary>
    private NGUISeaPanel super = null;//NGUISeaPanel
    public UICheckbox close;
    public UICheckbox open;
    public UICheckbox hornClose;
    public UICheckbox hornOpen;
	public GameObject PanelNew;
    public GameObject FiveBtn;
	public GameObject BindBtn;
    bool isDeleteMySelf = false;

    public NPanelSetting()
    {
        self = this;
        super = this;
    }

    public override void showPanel()
    {
        showWithEffect(true);
		NGUITools.SetActive(BindBtn, string.IsNullOrEmpty(YhEntity.yh.password));
        if (UIRoot.isAudioSwitch)
        {
            if (!NGUIGlobal.self.pubCamera.audio.isPlaying)
            {
                NGUIGlobal.self.pubCamera.audio.Play();
            }
            open.isChecked = true;
        } else
        {
            NGUIGlobal.self.pubCamera.audio.Stop();
            close.isChecked = true;
        }

        if (SeaGlobal.GlobalControlVar.IsHornOpen)
        {
            hornOpen.isChecked = true;
        } else
        {
            hornClose.isChecked = true;
        }
    }

    public override void hidePanel()
    {
        hideWithEffect(true);
    }

    public override void refreshPanel(object obj)
    {
    }

    void OnClickButtonDeleteAccount()
    {
        // This is the first of two confirmations. Accepting calls deleteAccountGoOn, which
        // refreshes the dialog with the second warning and routes acceptance to doDeleteAccount.
        NConfirm.show(SeaGUI.USWarnMsg.warnMsgDeleteAccountConfirm1(), deleteAccountGoOn, null, true);
    }

    void deleteAccountGoOn(object obj)
    {
        NConfirm.refresh(SeaGUI.USWarnMsg.warnMsgDeleteAccountConfirm2(), doDeleteAccount, null, null, null, false);
    }

    void doDeleteAccount(object obj)
    {
        if (LocalDataService.IsLJChannel)
        {
            LJSDK.Instance.Logout("LJLogout");
        }

        // The busy indicator shows while the request is pending. The panel itself exits only after
        // onDeleteMySelf sets the flag that Update reads.
        SeaGlobal.GlobalMemoryVar.newDisp.deleteMySelf();
        NHotWheel.show(20000L);
    }

    void OnClickCheckbox(string r)
    {
        // "0" stands for the on checkbox; any other value turns music off. Turning it off here
        // pauses the camera's audio, whereas showPanel stops it.
        if (r == "0")
        {
            UIRoot.isAudioSwitch = true;
            if (!NGUIGlobal.self.pubCamera.audio.isPlaying)
            {
                NGUIGlobal.self.pubCamera.audio.Play();
            }
            open.isChecked = true;
        } else
        {
            UIRoot.isAudioSwitch = false;
            NGUIGlobal.self.pubCamera.audio.Pause();
            close.isChecked = true;
        }
        // The choice is stored as 1 or 0 under "audioSwitch" and saved at once, so it is read back
        // from PlayerPrefs rather than lost with the session.
        PlayerPrefs.SetInt("audioSwitch", UIRoot.isAudioSwitch ? 1 : 0);
        PlayerPrefs.Save();
    }

    void OnHornCheckBoxClick(string r)
    {
        // This uses the same "0" means on convention as the music checkbox. The horn state is not
        // written to PlayerPrefs; it is only held in the global and passed to NPanelRunHead.
        if (r.Equals("0"))
        {
            SeaGlobal.GlobalControlVar.IsHornOpen = true;
            NPanelRunHead.self.HornStateChange(true);
            hornOpen.isChecked = true;
        } else
        {
            SeaGlobal.GlobalControlVar.IsHornOpen = false;
            NPanelRunHead.self.HornStateChange(false);
            hornClose.isChecked = true;
        }
    }

    void Update()
    {
        super.Update();

        // The exit request is only flagged in onDeleteMySelf and carried out on the next frame, so
        // the caller returns first. The deleted account is no longer kept, so the next start
        // registers a new player.
        if (isDeleteMySelf)
        {
            isDeleteMySelf = false;
            SLogin.saveAccount(0, string.Empty, string.Empty);
            SeaGlobal.GlobalMemoryVar.IsDeletAccount = true;
            DoProcess.doExitGame();
        }
    }

    public void onDeleteMySelf()
    {
        isDeleteMySelf = true;
    }

    void OnClickButtonGrade()
    {
        if (!string.IsNullOrEmpty(SeaGlobal.GlobalMemoryVar.ScoreUrl))
        {
            Application.OpenURL(SeaGlobal.GlobalMemoryVar.ScoreUrl);
        }
    }

    void SendCode()
    {
        Main.showTopPanel(NPanelSendIncvitationCode.self,true,true);
    }

    void gotoPJ()
    {
        Main.showTopPanel(NPanelFiveEcaluate.self,true,true);
    }

    void otherGames()
    {
        string url = string.Empty;
        // A missing global entry or empty text leaves url empty, and then nothing is opened.
        PDB2.Global g = PDB2.Globals.getById(12);
        if (g != null)
        {
            url = g.TextValue;
        }
        if (!string.IsNullOrEmpty(url))
        {
            Application.OpenURL(url);
        }
    }

    void BindAccount()
    {
        Main.showTopPanel(NPanelBindAccount.self);
    }

    void ChangeAccount()
    {
        Main.showTopPanel(NPanelChangeAccount.self);
    }

}
