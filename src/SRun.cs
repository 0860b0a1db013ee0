/*
 * Runs the in-port state: it shows the port's head and tail panels, hides or dims port buildings
 * by level and by whether this is the player's own dock, and keeps a board above each visible
 * building with its name, level and queue cooldown. Timer callbacks and static requests only set
 * flags, and update() does the matching scene work on its next tick. Two of those flags are
 * static, so other code can ask for a rebuild through showBuildingTab() and
 * hiddenZeroLevBuilding(). before() runs in two calls: the first only arms isDoBefore, and
 * update() makes the second call, which does the work.
 */
using System;

using System.Threading;
using UnityEngine;
using SeaPublic;
using SeaGlobal;

public class SRun : AbstractState {
    //主泊地建筑的分配状态
    private static bool isShowBuildingTab=true;
    /// <summary>
    /// Starts true, so the first update that gets past isDoUpdate runs the visibility pass; that
    /// pass then sets isShowBuildingTab, so the board pass follows in the same tick.
    /// </summary>
    private static bool isHiddenZeroLevBuilding = true;

    public static bool isCanTouchScreen = true;

    /// <summary>
    /// Stays false from before() until the scheduled doUpdate callback fires, so update() skips all
    /// building work while the port UI is being set up.
    /// </summary>
    private bool isDoUpdate;
    /// <summary>
    /// Set by doUpdate outside the novice guide, then used up once by update() to turn the scene
    /// drag panel on.
    /// </summary>
    private bool isCanTouchMove;
    private NToast toast;
    /// <summary>
    /// Arms the deferred before(): the first before() call only sets it, then update() calls
    /// before() again and clears the flag afterwards.
    /// </summary>
    private bool isDoBefore;
    /// <summary>
    /// Scene object names of the port buildings, filled by init(); both the visibility pass and the
    /// board pass walk it in this order.
    /// </summary>
    private System.Collections.ArrayList buildingNameList = new System.Collections.ArrayList();

    public SRun() { 
    }

    public override void update() {
        if (isDoBefore) {
            before();
            isDoBefore = false;
        }
        // Nothing below runs until doUpdate has fired after before().
        if (!isDoUpdate) return;
        if (isCanTouchMove) {
            isCanTouchMove = false;
            if (!SeaGlobal.GlobalControlVar.isNoviceGuide) {
                NGUITools.SetActive(S_Port.self._PanelDragScene.gameObject, true);
            }
                
        }
        // Visibility comes before the boards because showBuildingsTab() only labels active
        // objects. hiddenBuilding() ends by requesting the board pass, which the next check runs
        // in this same tick.
        if (isHiddenZeroLevBuilding)
        {
            isHiddenZeroLevBuilding = false;
            hiddenBuilding();
        }
        if (isShowBuildingTab) {
            isShowBuildingTab = false;
            showBuildingsTab();
        }
    }

    //在港口会影响到建筑的显示的才执行
    public static void showBuildingTab() {
        // Only sets the flag; a running SRun rebuilds the boards on its next update().
        isShowBuildingTab = true;
    }

    //调用这个方法后建筑是否显示有变化的话执行
    public static void hiddenZeroLevBuilding()
    {
        // Only sets the flag; the visibility pass runs on the next update() that gets past the
        // isDoUpdate check.
        isHiddenZeroLevBuilding = true;
    }
    public override AState.state state() {
		return AState.state.RUNNING;
    }


    /// <summary>
    /// Any reply closes the busy wheel; negative codes are errors and are shown with their message.
    /// </summary>
    public override void onNetwork(int succ, string obj) {
        NHotWheel.hide();

        if (succ < 0) {
            NAlert.show(succ, obj, true);
        }
    }

    public override void before() {
        if (!isDoBefore) {
            isDoBefore = true;
            return;
        }

        // Queues a visibility pass for when updates resume.
        hiddenZeroLevBuilding();
        GNoviceGuide.self.onEnterPort();
        
        // Pauses update() work until the timer below calls doUpdate.
        isDoUpdate = false;

        TimerEx.schedule(new TimerCallback(doUpdate), null, 50);

        doBeforeShowUI();


    }

    void ShowNotices(object obj)
    {
        // A port left before its notices open (the reload drops it) shows them no more.
        if (GlobalMemoryVar.notices.Length > 0 && GlobalMemoryVar.sRun == this)
            Main.post(() => Main.showTopPanel(NPanelNotification.self,true,true));
    }
    /// <summary>
    /// In the novice guide the tail panel appears only once yh.xsbz reaches 10, and chat, notices
    /// and the visibility request are skipped. Otherwise all of them run, with notices checked from
    /// a 2000 timer.
    /// </summary>
    public void doBeforeShowUI() {
        NPanelRunHead.show();

        if (SeaGlobal.GlobalControlVar.isNoviceGuide)
        {
            if (YhEntity.yh.xsbz >= 10) NPanelRunTail.show();
        }
        else
        {
            NPanelRunTail.show();
            S_Port.self.chatMini_port.showPanel(); 
            hiddenZeroLevBuilding();
            TimerEx.schedule(new TimerCallback(ShowNotices), null, 2000);
        }

        
        // Non-VIP players never see the daily chest.
        if (YhEntity.yh.vip>0)
        {
            // A missing key reads as 0, so a VIP player sees the chest until a stored value at
            // least equal to today's Year*10000+Month*100+Day exists.
            int logTimes = PlayerPrefs.GetInt("vipRwword", 0);
            DateTime dt = Utilities.GameNowTime();
            int nowT = dt.Year * 10000 + dt.Month * 100 + dt.Day;
            if ((nowT - logTimes) > 0)//不是当天登录
            {
                S_Port.self.baoxiang.SetActiveRecursively(true);
            }
            else
            {
                S_Port.self.baoxiang.SetActiveRecursively(false);
            }
        }
        else
        {
            S_Port.self.baoxiang.SetActiveRecursively(false);
        }
    }

    /// <summary>
    /// Timer callback from before(); it only sets flags and leaves the scene changes to update().
    /// </summary>
    private void doUpdate(System.Object obj) {
        isDoUpdate = true;
        if (!SeaGlobal.GlobalControlVar.isNoviceGuide) {
            isCanTouchMove = true;
        }
    }

    /// <summary>
    /// Leaving the port turns the scene drag panel off again.
    /// </summary>
    public override void after() {
        NGUITools.SetActive(S_Port.self._PanelDragScene.gameObject, false);
    }

    /// <summary>
    /// Gives each active building in buildingNameList a board showing its name, plus its level when
    /// above 0. The board is created on first use and only has its text refreshed later. Then it
    /// sets cooldowns on the boards of buildings 3, 4 and 5 and sets the silver-full marker from
    /// the current port info.
    /// </summary>
    public void showBuildingsTab()
    {
        GameObject bObj = null;
        OBuilding ro = null;
        foreach (string str in buildingNameList) {
            bObj = S_Port.self.getBuilding(str);

            // Inactive buildings, such as those hidden by hiddenBuilding(), get no new board and
            // no new text.
            if (bObj.active)
            {
                ro = (OBuilding)bObj.GetComponentInChildren(typeof(OBuilding));
                if (ro != null)
                {
                    int buildingID = Utilities.getBuildingID(str);
                    Jz bEntity = JzEntity.getByKey(buildingID);

                    string showName = string.Empty;
                    //不是港口显示相应的名字再加等级
                    if (str == "m_port_build_gameobject_00_7")
                    {
                        showName = bEntity.mz;
                    }
                    else
                    {
                        // For example, a level 3 building whose mz is "X" reads "X Lv3", while at
                        // level 0 it reads just "X".
                        showName = Utilities.getBuildingLev(str) == 0 ? bEntity.mz : bEntity.mz + " Lv" + Utilities.getBuildingLev(str);

                    }

                    // The board is created once per OBuilding and anchored to its HUDAnchor; later
                    // passes only change its text.
                    if (ro.board == null)
                    {
                        ro.board = BuildingBoard.instance();
                        ro.board.init(showName, ro.HUDAnchor.transform);
                    }
                    else
                    {
                        ro.board.refresh(showName);
                    }
                }
            }
        }

        

        // With no current port info, every cooldown is set to 0 and the silver marker stays off.
        SubPortInfo pInfo = GlobalMemoryVar.curPortInfo();
        bool isSilverCapacityFull = false;
        if (pInfo != null) {
            // Counts as full only when silver is strictly greater than maxCapacity; equal values
            // do not count.
            isSilverCapacityFull = (pInfo.maxCapacity < pInfo.silver);
        }
        

        //城镇
        bObj = S_Port.self.getBuilding(3);
        ro = null;
        if (bObj != null)
            ro = (OBuilding)bObj.GetComponentInChildren(typeof(OBuilding));

       
        // A building that got no board in the loop above, for example because it was inactive,
        // gets no cooldown.
        if (ro != null && ro.board != null) {
            ro.board.setCooldown(pInfo!=null?pInfo.upgradeQueue.finishTime:0);
        }

        //造船
        bObj = S_Port.self.getBuilding(4);
        ro = null;
        if (bObj != null) 
            ro = (OBuilding)bObj.GetComponentInChildren(typeof(OBuilding));
        
        if (ro != null && ro.board != null) {
            ro.board.setCooldown(pInfo != null ? pInfo.createQueue.finishTime : 0);
        }

        //科研所
        bObj = S_Port.self.getBuilding(5);
        ro = null;
        if (bObj != null) 
            ro = (OBuilding)bObj.GetComponentInChildren(typeof(OBuilding));
        
        if (ro != null && ro.board != null) {
            ro.board.setCooldown(pInfo != null ? pInfo.TechQueue.finishTime : 0);
        }
        S_Port.self.silverFull.SetActiveRecursively(isSilverCapacityFull);
    }

    /// <summary>
    /// Sets each building's visibility and look from its level and from whether the current port is
    /// the player's own dock, then requests a board pass.
    /// </summary>
    private void hiddenBuilding()
    {
        

        foreach (string str in buildingNameList){
            // The building with ID 11 is left exactly as it is.
            if (Utilities.getBuildingID(str) == 11)
                continue;

            int buildingLev = Utilities.getBuildingLev(str);

            GameObject bObj = S_Port.self.getBuilding(str);
            // Without current port info no building is changed, but the board pass is still
            // requested.
            if (GlobalMemoryVar.curPortInfo() == null)
                continue;
            // In a port other than yh.sdmtid, these four buildings are hidden and keep whatever
            // board they already had.
            if (YhEntity.yh.sdmtid != GlobalMemoryVar.curPortInfo().dockID)
            {
                if (str == "m_port_build_gameobject_00_7" || str == "m_port_build_gameobject_00_5" || str == "m_port_build_gameobject_00_8" || str == "m_port_build_gameobject_00_10")
                {
                    if (bObj != null)
                    {
                        NGUITools.SetActive(bObj, false);
                    }
                    continue;
                }
            }



            if (bObj != null) {
                NGUITools.SetActive(bObj, true);
                // Level 0 buildings stay visible but are drawn with an additive shader and without
                // their texiao child. Built ones get the unlit shader and the texiao child back.
                if (buildingLev == 0)
                {
                    OBuilding ro = bObj.GetComponentInChildren(typeof(OBuilding)) as OBuilding;
                    if (ro != null)
                    {
                        ro.renderer.material.shader = Shader.Find("Mobile/Particles/Additive Culled_sea");
                    }
                    Transform tiaoshouTran = bObj.transform.FindChild("texiao");
                    if (tiaoshouTran != null)
                    {
                        NGUITools.SetActive(tiaoshouTran.gameObject, false);
                    }
                }
                else
                {
                    OBuilding ro = bObj.GetComponentInChildren(typeof(OBuilding)) as OBuilding;
                    if (ro != null)
                    {
                        ro.renderer.material.shader = Shader.Find("Mobile/Unlit (Supports Lightmap)");
                    }

                    Transform tiaoshouTran = bObj.transform.FindChild("texiao");
                    if (tiaoshouTran != null)
                    {
                        NGUITools.SetActive(tiaoshouTran.gameObject, true);
                    }
                }
            }
        }
        // Visibility may have changed, so the board pass must run; update() picks it up in the
        // same tick.
        SRun.showBuildingTab();
    }

    //对建筑物加物理碰撞
    private void addBuildingMeshCollider()
    {
        // Adds a MeshCollider to each direct child of every building found by name.
        foreach (string str in buildingNameList)
        {
            GameObject bObj = GameObject.Find(str);

            if (bObj != null)
            {
                for (int index = 0; index < bObj.transform.childCount; index++)
                {

                    Transform comObj = bObj.transform.GetChild(index);
                    comObj.gameObject.AddComponent("MeshCollider");
                }
            }
        }
    }


    /// <summary>
    /// Fills the building list, starts the heartbeat timer and requests a board pass. The boards
    /// appear only once update() is running after before().
    /// </summary>
    public override int init() {
        ScreenDrag.isCanAcceleration = false;
        #region 港口建筑物列表
        // Cleared first so that a repeated init() does not list any building twice.
        buildingNameList.Clear();
        buildingNameList.Add("m_port_build_gameobject_00_1");
        buildingNameList.Add("m_port_build_gameobject_00_2");
        buildingNameList.Add("m_port_build_gameobject_00_3");
        buildingNameList.Add("m_port_build_gameobject_00_4");
        buildingNameList.Add("m_port_build_gameobject_00_5");
        buildingNameList.Add("m_port_build_gameobject_00_7");
        buildingNameList.Add("m_port_build_gameobject_00_8");
        buildingNameList.Add("m_port_build_gameobject_00_10");
        buildingNameList.Add("m_port_build_gameobject_00_11");
        #endregion
        TimerEx.schedule(new TimerCallback(DoProcess.doHeartbeat), null, 20000);

        showBuildingTab();


        S_Port.self.chatMini_port.refresh();
        return 0;
    }
}
