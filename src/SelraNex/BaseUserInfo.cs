/**
 *用户基本信息
 */
using System.Collections;

using SelraNex;
namespace SelraNex {
/// <summary>
/// Player summary that round-trips through a Hashtable keyed by fixed integers, so toMap and parse
/// must use the same key for each field or that value is lost.
/// </summary>
public class BaseUserInfo
{
	/// <summary>
	/// toMap stores this under key -1 to mark the map's type, and parse never reads it.
	/// </summary>
	public const int _CID = -1771748054;

	public int uid;
	public int icon;
	public string userMz = string.Empty;
	public int lvl;
	public int ranking;
	public string unionMz = string.Empty;
	public string unionTitle = string.Empty;
	public int knighthoodId;
	public string knighthood = string.Empty;

	public BaseUserInfo()
	{

	}


	/// <summary>
	/// Builds a new Hashtable on each call, and Add would throw if two fields shared a key.
	/// </summary>
	public Hashtable toMap()
	{
		Hashtable map = new Hashtable();
        map.Add(-1, _CID);
 		map.Add(115792, this.uid);
 		map.Add(3226745, this.icon);
 		map.Add(-836030760, this.userMz);
 		map.Add(107554, this.lvl);
 		map.Add(978111542, this.ranking);
 		map.Add(-286660388, this.unionMz);
 		map.Add(-1498561335, this.unionTitle);
 		map.Add(-289261532, this.knighthoodId);
 		map.Add(1814222121, this.knighthood);
        return map;
	}

	public static BaseUserInfo parse(Hashtable map)
	{
		// A null map gives null rather than an empty object; any other map is wrapped in NewMap
		// and read back by the keys that toMap writes.
		if(map == null) return null;
		NewMap nmap = NewMap.create(map);
		BaseUserInfo value = new BaseUserInfo();
 		value.uid = nmap.getInt(115792);
 		value.icon = nmap.getInt(3226745);
 		value.userMz = nmap.getString(-836030760);
 		value.lvl = nmap.getInt(107554);
 		value.ranking = nmap.getInt(978111542);
 		value.unionMz = nmap.getString(-286660388);
 		value.unionTitle = nmap.getString(-1498561335);
 		value.knighthoodId = nmap.getInt(-289261532);
 		value.knighthood = nmap.getString(1814222121);
		return value;
	}
}
}
