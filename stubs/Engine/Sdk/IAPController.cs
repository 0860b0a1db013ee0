// Stand-in for the store purchase plugin (App Store / Google Play): records the calls; no purchase is ever made.
using UnityEngine;

public static class IAPController
{
	public static void QueryInventory(string[] ids) { Debug.Log("IAPController.QueryInventory " + string.Join(",", ids)); }

	// The store answers unpaid: nothing is bought, so the game gets no receipt to charge with.
	public static void PurchaseProduct(string id) { Debug.Log("IAPController.PurchaseProduct " + id + ": unpaid"); }
}
