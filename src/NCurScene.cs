/// <summary>
/// The scene numbers of GlobalControlVar.currScene: 1 is the splash, 2 the port, 3 the ocean.
/// </summary>
public static class NCurScene {
	public const int OCEAN = 3;
}
