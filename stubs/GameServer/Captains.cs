// Stands in for the game's server: the captains' fleets, the dockyard's ships and the props used on captains.
using System;
using System.Collections;
using System.Text.Json.Nodes;

namespace GameServer {
	/// <summary>
	/// A dock's "ships" are the ships of each type (Jc id) that no fleet slot carries; a captain's
	/// marine slots take theirs from the captain's dock and give them back.
	/// </summary>
	public static partial class Server {
		static JsonObject captain (Connection c, NewMap r) {
			foreach (JsonObject o in (JsonArray)player ["captains"]) {
				if ((int)o ["captainID"] == num (r, "captainId")) return o;
			}
			c.answer ("code", -1, "msg", "no such captain");
			return null;
		}

		static JsonObject freeShips (JsonObject cp) {
			foreach (JsonObject p in (JsonArray)player ["ports"]) {
				if ((int)p ["dockID"] == (int)cp ["dockId"]) return (JsonObject)p ["ships"];
			}
			return null;
		}

		static int count (JsonObject ships, int id) {
			return (int?)ships [id.ToString ()] ?? 0;
		}

		static double tonnage (JsonNode slot) {
			Jc jc = JcEntity.getByKey ((int)slot ["id"]);
			return jc == null ? 0 : jc.dw * (int)slot ["usednumber"];
		}

		/// <summary>
		/// The dockyard (4) of a dock: its ship types with their values and free counts.
		/// </summary>
		static void buildingInfor (Connection c, NewMap r) {
			JsonObject p = dock (c, r);
			if (p == null) return;
			if (num (r, "buildingID") != 4 || p ["ships"] == null) {
				c.answer ("code", -1, "msg", "no such building");
				return;
			}
			ArrayList ships = new ArrayList ();
			foreach (var kv in (JsonObject)p ["ships"]) {
				Jc jc = JcEntity.getByKey (int.Parse (kv.Key));
				ships.Add (fields ("objectid", jc.id, "attack", jc.gjl, "Defence", jc.fyl, "durable", jc.nj, "speed", jc.sd,
					"tonnage", (int)jc.dw, "hadnumbercurrlev", (int)kv.Value));
			}
			c.answer ("code", 0, "dockID", num (r, "dockID"), "buildingID", 4, "shipList", ships, "strongList", new ArrayList ());
		}

		/// <summary>
		/// Puts n ships of type id in the slot: the slot's ships go back to the dock, the new ones
		/// come from it, within the ships free and the fleet's tonnage; n 0 empties the slot.
		/// </summary>
		static void assemble (Connection c, JsonObject cp, JsonNode slot, int id, int n) {
			JsonObject free = freeShips (cp);
			Jc jc = JcEntity.getByKey (id);
			double used = 0;
			foreach (JsonNode s in (JsonArray)cp ["marine"] ["shipInfos"]) {
				if (s != slot) used += tonnage (s);
			}
			int back = (int)slot ["id"] == id ? (int)slot ["usednumber"] : 0;
			if (n < 0 || n > 0 && (jc == null || n > count (free, id) + back || used + jc.dw * n > (int)cp ["marine"] ["totaltonnage"])) {
				c.answer ("code", -1, "msg", "too many ships");
				return;
			}
			int old = (int)slot ["id"];
			if (old > 0) free [old.ToString ()] = count (free, old) + (int)slot ["usednumber"];
			slot ["id"] = n > 0 ? id : 0;
			slot ["usednumber"] = n;
			if (n > 0) free [id.ToString ()] = count (free, id) - n;
			done (c);
		}

		static JsonNode slot (JsonObject cp, Func<JsonNode, bool> which) {
			if (cp ["marine"] == null) return null;
			foreach (JsonNode s in (JsonArray)cp ["marine"] ["shipInfos"]) {
				if (which (s)) return s;
			}
			return null;
		}

		static void assemblyShip (Connection c, NewMap r) {
			JsonObject cp = captain (c, r);
			if (cp == null) return;
			JsonNode s = slot (cp, o => (int)o ["pos"] == num (r, "pos"));
			if (s == null) c.answer ("code", -1, "msg", "no such slot");
			else assemble (c, cp, s, num (r, "shipId"), num (r, "count"));
		}

		/// <summary>
		/// The slot that holds the type, else the first empty one, takes as many as fit.
		/// </summary>
		static void autoAssemblyShip (Connection c, NewMap r) {
			JsonObject cp = captain (c, r);
			int id = num (r, "shipId");
			if (cp == null) return;
			JsonNode s = slot (cp, o => (int)o ["id"] == id) ?? slot (cp, o => (int)o ["id"] == 0);
			Jc jc = JcEntity.getByKey (id);
			if (s == null || jc == null || freeShips (cp) == null) {
				c.answer ("code", -1, "msg", "no slot for the ships");
				return;
			}
			double room = (int)cp ["marine"] ["totaltonnage"] + tonnage (s);
			foreach (JsonNode o in (JsonArray)cp ["marine"] ["shipInfos"]) room -= tonnage (o);
			int back = (int)s ["id"] == id ? (int)s ["usednumber"] : 0;
			assemble (c, cp, s, id, Math.Min (count (freeShips (cp), id) + back, (int)(room / jc.dw)));
		}

		/// <summary>
		/// A skill or formation book (PropsEntity) teaches the captain its skill at level 1; the book
		/// is used up.
		/// </summary>
		static void useProp (Connection c, NewMap r) {
			JsonObject cp = captain (c, r);
			if (cp == null) return;
			JsonArray props = (JsonArray)player ["props"];
			JsonNode prop = null;
			foreach (JsonNode p in props) {
				if ((int)p ["userDjid"] == num (r, "userDjid")) prop = p;
			}
			int type = prop == null ? -1 : Array.IndexOf (new[] { PropsEntity.MainSkillBook, PropsEntity.SubSkillBook, PropsEntity.LineupBook }, (int)prop ["type"]);
			if (type < 0) {
				c.answer ("code", -1, "msg", "no such book");
				return;
			}
			JsonObject skill = new JsonObject { ["id"] = (int)prop ["id"], ["lev"] = 1, ["experience"] = 0, ["nextExperience"] = rule ("skillExperience") };
			cp [new[] { "mainSkill", "subSkill", "lineup" } [type]] = skill;
			prop ["num"] = (int)prop ["num"] - 1;
			if ((int)prop ["num"] == 0) props.Remove (prop);
			done (c, "captainId", (int)cp ["captainID"], "type", type, "skill", skill.DeepClone ());
		}
	}
}
