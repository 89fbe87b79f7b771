// Stand-in for the TalkingData Game Analytics SDK (TDGAAccount): holds the account's values; each call is written to the log.
using UnityEngine;

public class TDGAAccount
{
	string mAccountId;

	TDGAAccount(string _accountId)
	{
		mAccountId = _accountId;
	}

	public static TDGAAccount SetAccount(string _accountId)
	{
		Debug.Log("[TalkingData stand-in] SetAccount " + _accountId);
		return new TDGAAccount(_accountId);
	}

	public void SetAccountName(string _accountName)
	{
		Debug.Log("[TalkingData stand-in] account " + mAccountId + " SetAccountName " + _accountName);
	}

	public void SetLevel(int _level)
	{
		Debug.Log("[TalkingData stand-in] account " + mAccountId + " SetLevel " + _level);
	}

	public void SetGameServer(string _gameServer)
	{
		Debug.Log("[TalkingData stand-in] account " + mAccountId + " SetGameServer " + _gameServer);
	}
}
