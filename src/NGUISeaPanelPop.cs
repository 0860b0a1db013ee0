/// <summary>
/// A screen that opens over another one, as a pop-up.
/// </summary>
public abstract class NGUISeaPanelPop : NGUISeaPanel {
}
