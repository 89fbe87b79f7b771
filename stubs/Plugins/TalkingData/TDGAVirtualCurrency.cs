// Stand-in for the TalkingData Game Analytics SDK (TDGAVirtualCurrency): nothing is sent; each call is written to the log.
using UnityEngine;

public static class TDGAVirtualCurrency
{
	public static void OnChargeRequest(string _orderId, string _iapId, double _currencyAmount, string _currencyType, double _virtualCurrencyAmount, string _paymentType)
	{
		Debug.Log("[TalkingData stand-in] OnChargeRequest order=" + _orderId + " item=" + _iapId + " " + _currencyAmount + " " + _currencyType
			+ " coins=" + _virtualCurrencyAmount + " payment=" + _paymentType);
	}

	public static void OnChargeSuccess(string _orderId)
	{
		Debug.Log("[TalkingData stand-in] OnChargeSuccess order=" + _orderId);
	}

	public static void OnReward(double _virtualCurrencyAmount, string _reason)
	{
		Debug.Log("[TalkingData stand-in] OnReward " + _virtualCurrencyAmount + " for " + _reason);
	}
}
