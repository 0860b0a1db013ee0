using System.Collections;

namespace SelraNex
{
	/// <summary>
	/// One berth of a fleet: its position, ship type, ship count and remaining durability.
	/// </summary>
	public class XBerth
	{
		public const int _CID = -1711527477;
		public int pos;// key=111188
		public int jcid;// key=3256340
		public int num;// key=109446
		public double durable2;// key=-1992546121

		public Hashtable toMap(){
			return NewMap.create(-1,_CID, 111188,pos, 3256340,jcid, 109446,num, -1992546121,durable2);
		}

		/// <summary>
		/// Returns null for a null map.
		/// </summary>
		public static XBerth parse(Hashtable map){
			if(map==null)return null;
			NewMap data = NewMap.create(map);
			XBerth item = new XBerth();
			item.pos = data.getInt(111188);
			item.jcid = data.getInt(3256340);
			item.num = data.getInt(109446);
			item.durable2 = data.getDouble(-1992546121);
			return item;
		}
	}
}
