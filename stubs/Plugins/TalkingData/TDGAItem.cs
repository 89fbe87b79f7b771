// Stand-in for the TalkingData Game Analytics SDK (TDGAItem): nothing is sent; each call is written to the log.
using UnityEngine;

public static class TDGAItem
{
	public static void OnPurchase(string _item, int _itemNumber, double _priceInVirtualCurrency)
	{
		Debug.Log("[TalkingData stand-in] Item.OnPurchase " + _item + " x" + _itemNumber + " for " + _priceInVirtualCurrency);
	}

	public static void OnUse(string _item, int _itemNumber)
	{
		Debug.Log("[TalkingData stand-in] Item.OnUse " + _item + " x" + _itemNumber);
	}
}
