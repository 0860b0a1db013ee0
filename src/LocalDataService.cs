using System.Runtime.CompilerServices;

/// <summary>
/// How this build is set up, from the same settings file as Config: IsTGS for the demo build,
/// IsLJChannel for the LJ partner channel.
/// </summary>
public static class LocalDataService {
	public static bool IsTGS;
	public static bool IsLJChannel;

	// The settings file is read by Config, so reading these first reads it.
	static LocalDataService () {
		RuntimeHelpers.RunClassConstructor (typeof (SeaPublic.Config).TypeHandle);
	}
}
