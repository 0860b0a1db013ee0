/// <summary>
/// A building of a dock and its level.
/// </summary>
public class SubBuildingBaseInfo {
	public int buildingID;
	public int currlev;
	public string nextlevdesc = string.Empty;
	public System.Collections.ArrayList preconditionInfor;
	public long upgradeNeedSilver;
	public long upgradeNeedTime;
}
