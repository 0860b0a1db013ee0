/*
 * Gold-exchange template holding an id, a name and a value, converted to and from a Hashtable
 * keyed by fixed integers, with _CID stored under key -1.
 */
using System.Collections;

using SelraNex;
namespace SelraNex {
public class ExchangeGoldItem {

    public const int  _CID = 1401004790;

	/**模板id*/
	public int id;
	
	/**模板名称*/
	public string mz=string.Empty;
	
	/**能兑换的数值*/
	public int val=0;

	public ExchangeGoldItem(){

	}


	public Hashtable toMap(){
		Hashtable map = new Hashtable();
        map.Add(-1, _CID);
 		map.Add(3355, this.id);
 		map.Add(3501, this.mz);
 		map.Add(116513, this.val);
        return map;
	}
	
	
	public static ExchangeGoldItem parse(Hashtable map){
		if(map == null) return null;
		// Null input gives null, and the -1 type entry is not compared with _CID.
		NewMap nmap = NewMap.create(map);
		ExchangeGoldItem value = new ExchangeGoldItem();
 		value.id = nmap.getInt(3355);
 		value.mz = nmap.getString(3501);
 		value.val = nmap.getInt(116513);
		return value;
	}
}
}
