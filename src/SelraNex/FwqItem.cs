using System.Collections;

namespace SelraNex
{
	/// <summary>
	/// One game server of the server list: its id, name, address and state (0 open).
	/// </summary>
	public class FwqItem
	{
		public const int _CID = 1214264531;
		public int id;// key=3355
		public string name = string.Empty;// key=3373707
		public string host = string.Empty;// key=3208616
		public int port;// key=3446913
		public int state;// key=109757585

		public Hashtable toMap(){
			return NewMap.create(-1,_CID, 3355,id, 3373707,name, 3208616,host, 3446913,port, 109757585,state);
		}

		/// <summary>
		/// Returns null for a null map.
		/// </summary>
		public static FwqItem parse(Hashtable map){
			if(map==null)return null;
			NewMap data = NewMap.create(map);
			FwqItem item = new FwqItem();
			item.id = data.getInt(3355);
			item.name = data.getString(3373707);
			item.host = data.getString(3208616);
			item.port = data.getInt(3446913);
			item.state = data.getInt(109757585);
			return item;
		}
	}
}
