
/*
 * Converts a fleet record to and from a Hashtable keyed by integer field codes. toMap writes each
 * field under its code, plus the class code under key -1, and nests skill, formation and berth
 * records as their own maps. parse reads the same codes back through a NewMap wrapper into a new
 * XFleet. Berths travel as a list of maps, converted by berths_maps and maps_berths. The codes in
 * toMap and parse must stay in step, or a field written by one is lost to the other.
 */
using Map = System.Collections.Hashtable;

using ArrayList = System.Collections.ArrayList;

namespace SelraNex
{
	public class XFleet
	{
		/// <summary>
		/// Written under key -1 by toMap as the record's class code; parse does not read it back.
		/// </summary>
		public const int _CID = -1707637802;
		public int id;// key=3355
		public string mz = string.Empty;//key=3501
		public int lvl;// key=107554
		public int icon;// key=3226745
		public int yhid;// key=3708010
		public string yhmz = string.Empty;//key=3708156
		public int ts;// key=3711
		public int ld;// key=3448
		public int zc;// key=3881
		public int js;// key=3401
		public int gj;// key=3299
		public int fy;// key=3283
		public int x;// key=120
		public int y;// key=121
		public double tech_strong;// key=-825148320
		public double tech_gunpowder;// key=836742544
		public SkillItem mainSkill;// key=-262373352
		public SkillItem auxSkill;// key=1528068589
		public FormationItem formation;// key=1811581105
		public double attackGain;// key=-1961866777
		public double defenseGain;// key=507915743
		public double skillGain;// key=1990785392
		public double formationGain;// key=1700169680
		///舰位
		public ArrayList berths;//key=-1392523888
		//阵营
		public int campId;//key=-1367742596
		/// <summary>
		/// No key comment here, but toMap and parse both carry this flag under key -314005469.
		/// </summary>
		public bool isPirate;
		/// <summary>
		/// Returns an empty list rather than null when berths is unset, and skips any berth whose
		/// toMap yields null, so the result can be shorter than berths.
		/// </summary>
		public ArrayList berths_maps(){
			ArrayList list = new ArrayList();
			if(berths==null)
				return list;
			foreach(XBerth sb in berths){
				Map map = sb.toMap();
				if(map==null)continue;
				list.Add(map);
			}
			return list;
		}
		
		/// <summary>
		/// The foreach casts every element to Hashtable, so a non-Hashtable element throws
		/// InvalidCastException. Entries that XBerth.parse turns into null are dropped.
		/// </summary>
		public static ArrayList maps_berths(ArrayList maps){
			ArrayList list = new ArrayList();
			foreach(Map map in maps){
				XBerth sb = XBerth.parse(map);
				if(sb==null)continue;
				list.Add(sb);
			}
			return list;
		}
		
		public Map toMap(){
			Map map = new Map();
			// Key -1 holds the class code, not a field.
			map.Add(-1,_CID);
			map.Add(3355,id);
			map.Add(3501,mz);
			map.Add(107554,lvl);
			map.Add(3226745,icon);
			map.Add(3708010,yhid);
			map.Add(3708156,yhmz);
			map.Add(3711,ts);
			map.Add(3448,ld);
			map.Add(3881,zc);
			map.Add(3401,js);
			map.Add(3299,gj);
			map.Add(3283,fy);
			map.Add(120,x);
			map.Add(121,y);
			map.Add(-825148320,tech_strong);
			map.Add(836742544,tech_gunpowder);
			// An unset mainSkill, auxSkill or formation is written as null, which parse reads back
			// as null.
			map.Add(-262373352,mainSkill==null?null:mainSkill.toMap());
			map.Add(1528068589,auxSkill==null?null:auxSkill.toMap());
			map.Add(1811581105,formation==null?null:formation.toMap());
			map.Add(-1961866777,attackGain);
			map.Add(507915743,defenseGain);
			map.Add(1990785392,skillGain);
			map.Add(1700169680,formationGain);
			// Always a list, even when berths is null.
			map.Add(-1392523888,berths_maps());
			map.Add(-1367742596,campId);
			map.Add(-314005469,isPirate);
			return map;
		}
		public static XFleet parse(Map map){
			// A null map yields null, not an empty fleet.
			if(map==null)return null;
			SelraNex.XFleet item = new SelraNex.XFleet();
			NewMap data = NewMap.create(map);
			item.id =data.getInt(3355);
			item.mz =data.getString(3501);
			item.lvl =data.getInt(107554);
			item.icon =data.getInt(3226745);
			item.yhid =data.getInt(3708010);
			item.yhmz =data.getString(3708156);
			item.ts =data.getInt(3711);
			item.ld =data.getInt(3448);
			item.zc =data.getInt(3881);
			item.js =data.getInt(3401);
			item.gj =data.getInt(3299);
			item.fy =data.getInt(3283);
			item.x =data.getInt(120);
			item.y =data.getInt(121);
			item.tech_strong =data.getDouble(-825148320);
			item.tech_gunpowder =data.getDouble(836742544);
			item.mainSkill = SkillItem.parse(data.getNewMap(-262373352));
			item.auxSkill = SkillItem.parse(data.getNewMap(1528068589));
			item.formation = FormationItem.parse(data.getNewMap(1811581105));
			item.attackGain =data.getDouble(-1961866777);
			item.defenseGain =data.getDouble(507915743);
			item.skillGain =data.getDouble(1990785392);
			item.formationGain =data.getDouble(1700169680);
			// Rebuilds XBerth objects from the list of maps that berths_maps wrote.
			item.berths =maps_berths(data.getList(-1392523888));
			item.campId =data.getInt(-1367742596);
			item.isPirate =data.getBool(-314005469);
			return item;
	    }
	}
}
