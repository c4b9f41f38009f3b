// Stand-in for the app store (not rebuilt): every purchase answers unpaid.
using UnityEngine;

public static class StoreKit
{
	public static bool Purchase(string offer)
	{
		Engine.Print("Store: purchase not paid (" + offer + ")");
		return false;
	}
}
