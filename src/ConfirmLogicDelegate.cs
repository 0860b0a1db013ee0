/// <summary>
/// Callback with one object argument; confirm dialogs and socket connects here use it.
/// </summary>
public delegate void ConfirmLogicDelegate(System.Object p);
