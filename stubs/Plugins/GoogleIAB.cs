// Stand-in for the Google in-app billing plug-in. Billing is not rebuilt: every purchase answers unpaid,
// so nothing is bought or unlocked.
using UnityEngine;

public static class GoogleIAB
{
	public static void purchaseProduct(string sku)
	{
		Debug.Log("GoogleIAB: purchase of " + sku + " was not completed");
	}
}
