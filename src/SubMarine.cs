using System.Collections.Generic;

/// <summary>
/// A captain's fleet: the tonnage it may carry and its slots.
/// </summary>
public class SubMarine {
	public int totaltonnage;
	public List<SubMarineShipInfo> shipInfos = new List<SubMarineShipInfo> ();
}

/// <summary>
/// A fleet slot: the ship type it carries (Jc id, 0 for none), its position and how many.
/// </summary>
public class SubMarineShipInfo {
	public int id;
	public int pos;
	public int usednumber;
}

/// <summary>
/// A captain's skill or formation: its id (Jn or Zx, 0 for none), level and experience.
/// </summary>
public class SubSkill {
	public int id;
	public int lev;
	public int experience;
	public int nextExperience;
}
