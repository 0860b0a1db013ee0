using System.Collections;

/// <summary>
/// What the dockyard (building 4) of a dock holds: its ships and its strong ships (SubProductInfor).
/// </summary>
public class SubDockyardFeature {
	public ArrayList shipList;
	public ArrayList strongList;
}

/// <summary>
/// A ship type of the dockyard: its values, what building one costs, and hadnumbercurrlev, the ships
/// of it the dock holds that no fleet slot carries.
/// </summary>
public class SubProductInfor {
	public int objectid;
	public int attack;
	public int Defence;
	public int durable;
	public int speed;
	public int tonnage;
	public int hadnumbercurrlev;
	public int maxProductNumber;
	public long needSilver;
	public long needTime;
	public ArrayList preconditionInfor;
}
