/**
 * 
 * 武将分解的经验物品模板
 */
using System.Collections;

using SelraNex;
namespace SelraNex {
/// <summary>
/// Experience item template with the same integer-keyed Hashtable round trip as the other records,
/// where id and mz reuse keys 3355 and 3501 just as CaptainItem does.
/// </summary>
public class CaptainExpReward
{
	public const int _CID = 1271934216;

	public int id;
	public string mz = string.Empty;
	public int exp;

	public CaptainExpReward()
	{

	}


	public Hashtable toMap()
	{
		Hashtable map = new Hashtable();
 		map.Add(-1, _CID);
 		map.Add(3355, this.id);
 		map.Add(3501, this.mz);
 		map.Add(100893, this.exp);
		return map;
	}

	public static CaptainExpReward parse(Hashtable map)
	{
		// Returns null for a null map, and the _CID entry under key -1 is not checked.
		if(map == null) return null;
		NewMap nmap = NewMap.create(map);
		CaptainExpReward value = new CaptainExpReward();
 		value.id = nmap.getInt(3355);
 		value.mz = nmap.getString(3501);
 		value.exp = nmap.getInt(100893);
		return value;
	}
}
}
