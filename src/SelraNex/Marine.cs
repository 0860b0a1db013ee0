using System.Collections;

namespace SelraNex
{
	/// <summary>
	/// A captain's fleet: its berths, as XFleet carries them.
	/// </summary>
	public class Marine
	{
		public const int _CID = -1997440542;
		public ArrayList berths;// key=-1392523888

		public Hashtable toMap(){
			ArrayList list = new ArrayList();
			if(berths!=null)
				foreach(XBerth sb in berths) list.Add(sb.toMap());
			return NewMap.create(-1,_CID, -1392523888,list);
		}

		/// <summary>
		/// Returns null for a null map.
		/// </summary>
		public static Marine parse(Hashtable map){
			if(map==null)return null;
			Marine item = new Marine();
			item.berths = XFleet.maps_berths(NewMap.create(map).getList(-1392523888));
			return item;
		}
	}
}
