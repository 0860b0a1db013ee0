/*
 * Handles presses on a scene building by tracking whether the pointer moved between press and
 * release. Only a release without a drag records the object name, then either opens a panel chosen
 * by that name or hands the click to the novice guide. Drag detection comes from two sources:
 * NGUI's OnDrag with a delta above 5, and Unity's OnMouseDown/OnMouseDrag position comparison.
 * Both set the shared isMouseDrag flag, which OnPress reads and clears. A release also needs scene
 * 2, the run state and SRun.isCanTouchScreen.
 */
using UnityEngine;

public class OBuilding : UIEventListener {
    public GameObject HUDAnchor = null;
    /// <summary>
    /// Set when the pointer moved during this press; cleared on press-down and in OnMouseDown.
    /// </summary>
    bool isMouseDrag = false;
    /// <summary>
    /// Mouse position at OnMouseDown, compared against newPos on every OnMouseDrag frame.
    /// </summary>
    Vector2 oldPos = Vector2.zero;
    Vector2 newPos = Vector2.zero;

    [HideInInspector]
    public BuildingBoard board;

    /// <summary>
    /// On release, a tap opens UI only when there was no drag and the scene, state and touch gate
    /// allow it. Any rejected release, including a drag, reopens the touch gate. Press-down resets
    /// the drag flag and also reopens the gate.
    /// </summary>
    void OnPress(bool isDown) {
        if (!isDown) {
            if (!isMouseDrag&& SeaGlobal.GlobalControlVar.currScene == 2 && SeaGlobal.GlobalMemoryVar.curStatus.state () == SeaGlobal.GlobalMemoryVar.sRun.state() && SRun.isCanTouchScreen) {
                SeaGlobal.GlobalMemoryVar.clickObjName = gameObject.name;
                if (!SeaGlobal.GlobalControlVar.isNoviceGuide) {
                    if(gameObject.name == "m_port_ship_00")
                    {
                        Main.showTopPanel(NPanelPirateStep1.self, true, true);
                    }
                    else if(gameObject.name == "m_port_build_gameobject_00_11")
                    {
                        if (SeaGlobal.GlobalControlVar.isTaskGuide) {
                            TaskGuide.self.OnClickButton (TaskGuide.FlagType.ClickQueue);
                        }
                        NPanelCaptainManageCollectAndTrain.self.setShowType (1);
                        Main.showTopPanel (NPanelCaptainManageCollectAndTrain.self, true, true);
                    }
                    else
                    {
                        // Unlike the two named buildings, this case also moves curStatus to sNgui
                        // before showing the panel.
                        SeaGlobal.GlobalMemoryVar.curStatus.changeTo (SeaGlobal.GlobalMemoryVar.sNgui);
                        Main.showTopPanel(NPanelBuildingMini.self, true, true);
                    }
                } else {
                    //新手
                    GNoviceGuide.self.onClickBuilding(SeaGlobal.GlobalMemoryVar.clickObjName);
                }
            } else {
                SRun.isCanTouchScreen = true;
            }
        } else {
            isMouseDrag = false;
            SRun.isCanTouchScreen = true;
        }
    }
    void OnDrag(Vector2 delta) {
        // A drag event moving 5 or less does not count as a drag.
        if (delta.magnitude > 5) {
            isMouseDrag = true;
        }
    }
    void OnMouseDown() {
        oldPos = Input.mousePosition;
        isMouseDrag = false;
    }
    void OnMouseDrag()
    {
        newPos = Input.mousePosition;
        // Any change at all marks a drag here, which is stricter than the threshold of 5 in
        // OnDrag.
        if(newPos != oldPos)
        {
            isMouseDrag = true;
        }
    }
}
