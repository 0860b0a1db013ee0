/// <summary>
/// Building kinds of the port.
/// </summary>
public class UIBuildLogic {

	/// <summary>
	/// Building type numbers, as building ids are counted (from 1).
	/// </summary>
	public enum BULID_TYPE {
		BUILD_CAMP = 1,
		BUILD_PUB,
		BUILD_ROLL_CALL,
		BUILD_GALLEON,
		BUILD_FARM,
		BUILD_ISLANDERS_VILLAGE,
		BUILD_ROCK,
		BUILD_STEAL,
		BUILD_HOOKTOWER,
		BUILD_DTOWER,
		BUILD_VTOWER
	}
}
