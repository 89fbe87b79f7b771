using System.Collections.Generic;
using UnityEngine;

namespace com.rg.VeldeTor
{
	// The network layer's screen part: the cover that blocks touches while a request is out,
	// the no-network and error prompts, and the count-downs kept while the game runs.
	public class UNetwork : RgContainer
	{
		UMain mRt;
		RgContainer mCoverCont;
		int mCoverCount;

		public void Init(UMain _uMain)
		{
			mRt = _uMain;
		}

		// Shows (true) or takes away (false) the cover of a request; the waiting text appears
		// when the reply takes longer than _delay seconds.
		public void UpdateNetCover(bool _show, float _delay)
		{
			mCoverCount = Mathf.Max(0, mCoverCount + (_show ? 1 : -1));
			if (mCoverCount == 0)
			{
				mCoverCont = UtilG.Destory(mCoverCont);
				return;
			}
			if (mCoverCont != null) return;
			mCoverCont = RgCreator.CreateContainer(this, "netCover", 0f, 0f, 0);
			mCoverCont.SetPanel(false).depth = Depth;
			UtilUI.CreateCoverLayerForPre(mCoverCont, 0u);
			RgContainer tCont = mCoverCont;
			tCont.RegisterDelay(() => {
				if (tCont != mCoverCont) return;
				RgCreator.CreateText(tCont, Lang.inst().Get(2, 561), 0f, 0f, 5);
			}, _delay);
		}

		// Without network: a prompt whose button checks again and then runs _callback.
		public void UpdateNetwork(NetworkReachability _state, MDele.MCallback _callback)
		{
			if (_state != NetworkReachability.NotReachable)
			{
				if (_callback != null) _callback();
				return;
			}
			UWinTool.ShowSubmitAlert(this, Lang.inst().Get(2, 1700), 10, () => RgNetwork.instance.CheckNetwork(_callback), null, 1);
		}

		// Runs _callback once the network is there, looking again every _interval seconds.
		public void NetworkReconnection(MDele.MCallback _callback, float _interval)
		{
			if (Application.internetReachability != NetworkReachability.NotReachable)
			{
				if (_callback != null) _callback();
				return;
			}
			UWinTool.ShowTextPrompt(this, Lang.inst().Get(2, 1700), 10);
			RegisterDelay(() => NetworkReconnection(_callback, _interval), _interval);
		}

		// After a failed download: tells so, and tries again (_callback) in _interval seconds.
		public void NetworkReconnection2(MDele.MCallback _callback, float _interval)
		{
			UWinTool.ShowTextPrompt(this, Lang.inst().Get(2, 542), 10);
			RegisterDelay(() => NetworkReconnection(_callback, _interval), _interval);
		}

		// Shows the text of an error the server answered with.
		public void ProcessErrorCode(string _er)
		{
			int tCode;
			string tText = int.TryParse(_er, out tCode) ? Lang.inst().Get(2, 542) + " (" + tCode + ")" : _er;
			UtilG.LogWarning("server error: " + _er);
			UWinTool.ShowTextPrompt(this, tText, 10);
		}

		// (Re)starts counting down the player's stamina and challenge times each second.
		public void TimeDownAll()
		{
			UnRegisterTimedUpdate(CubTimeDown);
			RegisterTimedUpdate(CubTimeDown, 1f);
		}

		void CubTimeDown()
		{
			MCub tCub = Dt.inst.dCub;
			if (tCub == null) return;
			if (tCub.t > 0) tCub.t--;
			if (tCub.pt > 0) tCub.pt--;
		}

		// (Re)starts counting down the times of the dungeon cities each second.
		public void CityTimeDown()
		{
			UnRegisterTimedUpdate(CitiesTimeDown);
			RegisterTimedUpdate(CitiesTimeDown, 1f);
		}

		void CitiesTimeDown()
		{
			if (Dt.inst.dMapTest == null || Dt.inst.dMapTest.cityList == null) return;
			foreach (RDMap tMap in Dt.inst.dMapTest.cityList)
			{
				if (tMap == null || tMap.cityDic == null) continue;
				foreach (RDMap.City tCity in tMap.cityDic.Values)
					if (tCity.t > 0) tCity.t--;
			}
		}
	}
}
