using System.Collections;

/// <summary>
/// The list counterpart of NewMap: an ArrayList the pools and maps hand around.
/// </summary>
public class NewList : ArrayList {
}
