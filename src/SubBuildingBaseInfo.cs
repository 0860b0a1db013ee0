/// <summary>
/// A building of a dock and its level.
/// </summary>
public class SubBuildingBaseInfo {
	public int buildingID;
	public int currlev;
}
