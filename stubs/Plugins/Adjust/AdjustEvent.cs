// Stand-in for the Adjust Unity SDK (com.adjust.sdk.AdjustEvent): holds the event's token, partner parameters and revenue.
using System.Collections.Generic;

namespace com.adjust.sdk
{
	public class AdjustEvent
	{
		string mEventToken;
		readonly List<string> mPartnerParams = new List<string>();
		string mRevenue = string.Empty;

		public AdjustEvent(string _eventToken)
		{
			mEventToken = _eventToken;
		}

		public void addPartnerParameter(string _key, string _value)
		{
			mPartnerParams.Add(_key + "=" + _value);
		}

		public void setRevenue(double _amount, string _currency)
		{
			mRevenue = " revenue=" + _amount + " " + _currency;
		}

		public override string ToString()
		{
			return mEventToken + " {" + string.Join(", ", mPartnerParams.ToArray()) + "}" + mRevenue;
		}
	}
}
