// Stand-in for the Unicom (wo) billing plugin: records the order; the payment is never made.
using UnityEngine;

public static class UnicomPayment
{
	public static void Order(string name, string amount, string orderId) { Debug.Log("UnicomPayment.Order " + orderId + " " + amount + ": unpaid"); }
}
