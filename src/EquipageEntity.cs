using System.Collections;

/// <summary>
/// The player's equipment (SelraNex.NEquipItem) by id.
/// </summary>
public static class EquipageEntity {
	public static Hashtable vars = new Hashtable ();
}
