/*
 * Exposes the ocean scene's inspector-assigned panels, label and mini-map sprite through static
 * getters that read a private static self set in the constructor. Each getter dereferences self,
 * so calling one before the component exists throws a null reference.
 */
using UnityEngine;

// 全域NGUIPanel-海
public class NGUIGlobalOcean : MonoBehaviour {

	/// <summary>
	/// Private, so other code can reach these references only through the getters below.
	/// </summary>
	private static  NGUIGlobalOcean self = null;
	public  UIPanel _PanelOceanWorld;//世界panel
	public  UIPanel _PanelOceanHead;//上部panel
	public  UIPanel _PanelOceanTail;//下部panel;
	public  UIPanel _PanelSearchIsland;//搜索浮岛panel
	public  UIPanel _PanelOceanOperationIsland;//浮岛面板;//海上操作浮岛;
	public  UILabel _LabelSelectedPort;//选中的物件;
	public  UIPanel _PanelDepart;//出发;

    public UISprite _SmallMapPos;//小地图自己点


	public NGUIGlobalOcean()
	{
		self = this;
	}

    public static UIPanel PanelOceanWorld()
    {
        return self._PanelOceanWorld;
    }

    public static UIPanel PanelOceanHead()
    {
        return self._PanelOceanHead;
    }

    public static UIPanel PanelOceanTail()
    {
        return self._PanelOceanTail;
    }

    public static UIPanel PanelSearchIsland()
    {
        return self._PanelSearchIsland;
    }

    public static UIPanel PanelOceanOperationIsland()
    {
        return self._PanelOceanOperationIsland;
    }

    public static UILabel LabelSelectedPort()
    {
        return self._LabelSelectedPort;
    }

    public static UIPanel PanelDepart()
    {
        return self._PanelDepart;
    }

    public static UISprite SmallMapPos()
    {
        return self._SmallMapPos;
    }
}
