/*
 * Lists the player's tasks by tab and points a flickering arrow at one task cell for new players.
 * Showing the panel selects tab 1. Every tab click, refresh request or reward confirmation ends in
 * showContent, which gathers the tab's tasks, puts finished ones first, rebuilds the grid through
 * initCell and then runs guideTask. refreshPanel and OnNetRewardOK only raise flags, so the
 * rebuild happens in the next Update. The arrow is created once, held in ArrowGo, and destroyed
 * when the panel hides.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PDB2;

public class NPanelTask : NGUISeaPanel
{
    public static NPanelTask self = null;
    /// <summary>
    /// Lets Update call the NGUISeaPanel version. The private Update here hides that method, so
    /// calling it through this field does not recurse.
    /// </summary>
    private NGUISeaPanel super = null;//NGUISeaPanel
    public GameObject buttonClose;//关闭按钮
    public UIGrid parentOfCell;//子界面容器
    public GameObject prefTaskCell;//子界面
    public Transform PanelTap;//Tab类型

    public GameObject prefArrow;
    /// <summary>
    /// This is passed with currTab to resetTabButton and starts at 0, so the first call from
    /// showPanel passes 0 and 1.
    /// </summary>
    private int oldTab;
    NToast toast;
    private bool isRefresh = false;
    int currTab = 1;
    GameObject ArrowGo;

    bool isOnNetRewardOK = false;
    public NPanelTask()
    {
        self = this;
        super = this;
    }

    //刷新界面
    public override void refreshPanel(object obj)
    {
        isRefresh = true;
    }

    //显示界面
    public override void showPanel()
    {
        showWithEffect(true);
        OnClickTabType("1");
    }

    //显示内容
    public void showContent()
    {   
        ArrayList ls = new ArrayList();
        switch (currTab)
        {
            // Tabs 1 and 2 show the same main and side tasks. Any value outside 1 to 3 leaves the
            // list empty, so resetList gets no items and guideTask is skipped.
            case 1:
            case 2:
                ls.AddRange(RwEntity.getByType("主线任务"));
                ls.AddRange(RwEntity.getByType("支线任务"));
                break;
            case 3:
                ls = RwEntity.getByType("每日任务");
                break;

            default:
                break;
        }

        ArrayList haveDone = new ArrayList(); //已完成
        ArrayList noDone = new ArrayList();//未完成

        //已完成+未完成
        foreach (SubRwInfo task in ls)
        {
            if (task.isFinish())
            {
                //已完成
                haveDone.Add(task);
            }
            else
            {
                //未完成
                noDone.Add(task);
            }
        }
        ls.Clear();
        ls.AddRange(haveDone);
        ls.AddRange(noDone);
        
        resetList(parentOfCell, prefTaskCell, ls, typeof(NPanelTaskCell),null,false,initCell);
        RepositionGrid(parentOfCell, true);
        haveDone.Clear();
        noDone.Clear();

        if (ls.Count > 0)
        {
            guideTask();
        }
    }

    void initCell(GameObject go ,object obj)
    {
        NPanelTaskCell cell = go.GetComponent<NPanelTaskCell>();
        cell.showPanel((SubRwInfo)obj);
    }

    public override void hidePanel()
    {
        hideWithEffect(true);
        if (ArrowGo != null)
        {
            Destroy(ArrowGo);
        }
        ArrowGo = null;
    }

    public void OnNetRewardOK()
    {
        isOnNetRewardOK = true;
    }

    void Update()
    {
        super.Update();
        if (isOnNetRewardOK)
        {
            isOnNetRewardOK = false;
            // Both flags are checked on the same frame, so if both are set one Update rebuilds the
            // list twice.
            NHotWheel.hide();
            showContent();
        }
        if (isRefresh)
        {
            isRefresh = false;
            showContent();
        }
    }

    void OnClickButtonClose()
    {
        if (SeaGlobal.GlobalControlVar.isTaskGuide)
        {
            TaskGuide.self.OnClickButton(TaskGuide.FlagType.CloseTaskPanel);
        }
        SRun.isCanTouchScreen = false;
    }

    void OnClickTabType(string index)
    {
        SRun.isCanTouchScreen = false;
        // int.Parse throws on a non-numeric index, and the parsed value selects the task list in
        // showContent.
        currTab = int.Parse(index);
        resetTabButton(PanelTap, oldTab, currTab, true);
        showContent();
        oldTab = currTab;
    }

    void OnClickPanelBackground()
    {
        SRun.isCanTouchScreen = false;
    }

    Transform getUnfinishTask()
    {
        for (int i = 0; i < parentOfCell.transform.childCount; i++)
        {
            NPanelTaskCell cell = parentOfCell.transform.GetChild(i).GetComponent<NPanelTaskCell>();
            if (cell == null)
            {
                continue;
            }

            // Returns the first child cell whose task has zt equal to 1 or reports finished.
            // Children without an NPanelTaskCell are skipped.
            if ((cell.content.zt == 1) || cell.content.isFinish())
            {
                return cell.transform;
            }
        }
        return null; //没找到尚未完成的任务
    }

    //开场动画播放完成时，应当将箭头指向第1个任务的领取按钮上，作用应当和新手指引类似
    void guideTask()
    {
        if (YhEntity.yh.zyzt != 0)
        {
            return; //不是新手指引时才有提示
        }
        Transform unfinishTask = getUnfinishTask();

        if (unfinishTask == null)
        {
            return;
        }

        Transform buttonGuide = unfinishTask.FindChild("ButtonGuide");
        if (buttonGuide == null)
        {
            return;
        }

        // The arrow is created only when none exists and is parented to the cell found at that
        // moment. Later calls reuse it and only reposition it against ButtonGuide with the offset
        // (0, 65, -10).
        if (ArrowGo == null)
        {
            ArrowGo = Instantiate(prefArrow) as GameObject;
            ArrowGo.name = "_ArrowFlicker_";
            ArrowGo.transform.parent = unfinishTask;
            ArrowGo.transform.localScale = new Vector3(62f, 47f, 1f);
        }

        NGuideArrowsFlicker ra = ArrowGo.GetComponent<NGuideArrowsFlicker>();
        ra.setPosForShow(buttonGuide, 2, new Vector3(0f, 65f, -10f));
    }
}
