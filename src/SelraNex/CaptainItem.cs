/**
 * 武将档案
 * 
 * 
 */
using System.Collections;

using SelraNex;
namespace SelraNex {
/// <summary>
/// Captain record stored in an integer-keyed Hashtable, where scalar fields go in directly and the
/// SkillItem, FormationItem and Marine fields become nested Hashtables through their own toMap and
/// parse.
/// </summary>
public class CaptainItem
{
	public const int _CID = 1010950199;

	public int id;
	public string mz = string.Empty;
	public int yhid;
	public string yhmz = string.Empty;
	public int jobId;
	public int type;
	public int lvl;
	/// <summary>
	/// exp, nextExp and acqGemEndTm are long, so toMap writes them as long and parse reads them
	/// back with getLong.
	/// </summary>
	public long exp;
	public long nextExp;
	public int icon;
	/// <summary>
	/// ability, ability2, equips and gains go into the map as the same references, not copied or
	/// converted.
	/// </summary>
	public Hashtable ability = null;
	public Hashtable ability2 = null;
	public string mainAttr = string.Empty;
	public string auxAttr1 = string.Empty;
	public string auxAttr2 = string.Empty;
	public SkillItem mainSkill = null;
	public SkillItem auxSkill = null;
	public FormationItem formation = null;
	public Hashtable equips = null; //int=EquipItem对象
	public Marine marine = null;
	public ArrayList gains = null;
	public bool autoFill = false;
	public bool isDelete = false; //是否已经删除，即是否是已经没有的武将了，为什么会有这个属性呢，因为当武将要作为物品的时候，缓存的数据没及时更新，在转化为物品的时候数据还是有的，但实际已经没有了，这就导致了数据的不同步
	public bool isTraining = false;
	/// <summary>
	/// This end time is kept as a string, unlike acqGemEndTm, which is a long.
	/// </summary>
	public string traningEndTm = string.Empty;
	public int trainingGem;
	public int acqGemIncome;
	public long acqGemEndTm;
	public int forceAcqGold;
	public int stat;
	public int dockId = 0;
	public bool isDef = false;
	public int potential;

	public CaptainItem()
	{

	}


	/// <summary>
	/// mainSkill, auxSkill, formation and marine must all be set, because toMap is called on each
	/// of them, so any one left at its null default throws NullReferenceException.
	/// </summary>
	public Hashtable toMap()
	{
		Hashtable map = new Hashtable();
 		map.Add(-1, _CID);
 		map.Add(3355, this.id);
 		map.Add(3501, this.mz);
 		map.Add(3708010, this.yhid);
 		map.Add(3708156, this.yhmz);
 		map.Add(101296568, this.jobId);
 		map.Add(3575610, this.type);
 		map.Add(107554, this.lvl);
 		map.Add(100893, this.exp);
 		map.Add(1847049770, this.nextExp);
 		map.Add(3226745, this.icon);
 		map.Add(-1200507606, this.ability);
 		map.Add(1438969928, this.ability2);
 		map.Add(-8990902, this.mainAttr);
 		map.Add(1511724028, this.auxAttr1);
 		map.Add(1511724029, this.auxAttr2);
 		map.Add(-262373352, this.mainSkill.toMap());
 		map.Add(1528068589, this.auxSkill.toMap());
 		map.Add(1811581105, this.formation.toMap());
 		map.Add(-1295475133, this.equips);
 		map.Add(-1081307710, this.marine.toMap());
 		map.Add(98116820, this.gains);
 		map.Add(1438308306, this.autoFill);
 		map.Add(-661424267, this.isDelete);
 		map.Add(482848804, this.isTraining);
 		// Insertion order does not matter in a Hashtable, which is why trainingGem is added before
 		// traningEndTm here while parse reads them in the other order.
 		map.Add(2113349653, this.trainingGem);
 		map.Add(429782557, this.traningEndTm);
 		map.Add(1993539081, this.acqGemIncome);
 		map.Add(-1047764908, this.acqGemEndTm);
 		map.Add(-659387356, this.forceAcqGold);
 		map.Add(3540564, this.stat);
 		map.Add(-1326486866, this.dockId);
 		map.Add(100464251, this.isDef);
 		map.Add(-1820082146, this.potential);
		return map;
	}

    /// <summary>
    /// Returns null for a null map. Each field is read with the NewMap getter that matches its
    /// type, and nested records are rebuilt by passing the result of getNewMap to that type's
    /// parse.
    /// </summary>
    public static CaptainItem parse(Hashtable map)
    {
        if(map == null) return null;
        NewMap nmap = NewMap.create(map);
        CaptainItem value = new CaptainItem();
		// These keys must stay the same as the ones in toMap, or a field reads a different entry
		// or none at all.
		value.id = nmap.getInt(3355);
		value.mz = nmap.getString(3501);
		value.yhid = nmap.getInt(3708010);
		value.yhmz = nmap.getString(3708156);
		value.jobId = nmap.getInt(101296568);
		value.type = nmap.getInt(3575610);
		value.lvl = nmap.getInt(107554);
		value.exp = nmap.getLong(100893);
		value.nextExp = nmap.getLong(1847049770);
		value.icon = nmap.getInt(3226745);
		value.ability = nmap.getMap(-1200507606);
		value.ability2 = nmap.getMap(1438969928);
		value.mainAttr = nmap.getString(-8990902);
		value.auxAttr1 = nmap.getString(1511724028);
		value.auxAttr2 = nmap.getString(1511724029);
		value.mainSkill = SkillItem.parse(nmap.getNewMap(-262373352));
		value.auxSkill = SkillItem.parse(nmap.getNewMap(1528068589));
		value.formation = FormationItem.parse(nmap.getNewMap(1811581105));
		value.equips = nmap.getMap(-1295475133);
		value.marine = Marine.parse(nmap.getNewMap(-1081307710));
		value.gains = nmap.getList(98116820);
		value.autoFill = nmap.getBool(1438308306);
		value.isDelete = nmap.getBool(-661424267);
		value.isTraining = nmap.getBool(482848804);
		value.trainingGem = nmap.getInt(2113349653);
		value.traningEndTm = nmap.getString(429782557);
		value.acqGemIncome = nmap.getInt(1993539081);
		value.acqGemEndTm = nmap.getLong(-1047764908);
		value.forceAcqGold = nmap.getInt(-659387356);
		value.stat = nmap.getInt(3540564);
		value.dockId = nmap.getInt(-1326486866);
		value.isDef = nmap.getBool(100464251);
		value.potential = nmap.getInt(-1820082146);
        return value;
    }
}
}
