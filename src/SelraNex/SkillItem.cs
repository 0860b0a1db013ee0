using System.Collections;

namespace SelraNex
{
	/// <summary>
	/// A captain's or fleet's skill. toMap gives a NewMap, since parse's callers read the nested
	/// record back with getNewMap.
	/// </summary>
	public class SkillItem
	{
		public const int _CID = -300136220;
		public int id;// key=3355
		public int lvl;// key=107554
		public int exp;// key=100893
		public int nextExp;// key=1847049770

		public Hashtable toMap(){
			return NewMap.create(-1,_CID, 3355,id, 107554,lvl, 100893,exp, 1847049770,nextExp);
		}

		/// <summary>
		/// Returns null for a null map.
		/// </summary>
		public static SkillItem parse(Hashtable map){
			if(map==null)return null;
			NewMap data = NewMap.create(map);
			SkillItem item = new SkillItem();
			item.id = data.getInt(3355);
			item.lvl = data.getInt(107554);
			item.exp = data.getInt(100893);
			item.nextExp = data.getInt(1847049770);
			return item;
		}
	}
}
