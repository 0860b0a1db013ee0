using System.Collections;
using UnityEngine;
using SelraNex;

/// <summary>
/// A ship of the battle: a world fleet (attr, camp, target) or one square ship of a berth (mBerth).
/// </summary>
public class Fleet : MonoBehaviour {
	public HUDText mText;//伤害
	public HUDText mTextSkill;//技能
	public GameObject mTextName;//耐久
	public GameObject crew;//船员
	public bool isShowText = true;
	public XBerth mBerth;
	public FleetAttr attr = new FleetAttr();
	public Camp camp = new Camp();
	public Fleet target;
	public int jcid;

	public class Camp { public bool isAttacker; }
	/// <summary>berths by pos</summary>
	public class FleetAttr { public XFleet xfleet; public Hashtable berths = new Hashtable(); }

	public bool isDead { get { return mBerth != null ? mBerth.durable2 <= 0 : attr.xfleet == null || Battle.isSunk(attr.xfleet); } }

	public void init(int jcid, bool isAttacker, Camera cam, XBerth berth) {
		this.jcid = jcid;
		camp.isAttacker = isAttacker;
		mBerth = berth;
		mTextName.AddComponent<UILabel>().text = string.Empty + (int)berth.durable2;
	}

	/// <summary>Shows the share of crew left; none once sunk.</summary>
	public void doCutMember(float percent) {
		NGUITools.SetActive(crew, percent > 0);
	}

	public void doHurt_ShowText(int value) {
		if (isShowText) mText.Add(value, Color.red, 0f);
	}

	public void OnBecameInvisible() {
		isShowText = false;
	}

	public void clean() {
		target = null;
		mBerth = null;
	}
}

public class Berth {
	public int pos;
	public int jcid;
	public int num;
}
