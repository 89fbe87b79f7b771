using System.Collections.Generic;
using UnityEngine;

namespace com.rg.VeldeTor
{
	/// <summary>
	/// The marquee: a strip at the top of the screen that scrolls the server notices (running: gs
	/// global, ss server). When the queue is empty it asks again every RUNNING_TIME seconds.
	/// </summary>
	public class URunHorse : RgContainer
	{
		const float RUNNING_TIME = 30f;
		const float SPEED = 100f;
		const float STRIP_WIDTH = 600f;

		public UMain mRt;
		/// <summary>the strip; null while nothing is shown</summary>
		public RgContainer mCont;
		/// <summary>new notices arrived while the strip runs</summary>
		public bool GetNewMes = false;

		List<string> mMesList = new List<string>();
		RgLabel mLabel;
		bool mSending;

		public void Init(UMain _uMain)
		{
			mRt = _uMain;
			SendRunning(1);
		}

		void SendRunning(int _actionCode)
		{
			string tParam = string.Empty;
			if (Dt.inst.dRunning != null)
			{
				tParam = "&gid=" + Dt.inst.dRunning.gid + "&sid=" + Dt.inst.dRunning.sid;
			}
			RgNetwork.SendHttp(mRt, "running", tParam, _actionCode);
		}

		void RunningTick()
		{
			SendRunning(2);
		}

		/// <summary>每隔一段时间请求新的公告</summary>
		public void SendRunningHttp()
		{
			if (!mSending)
			{
				mSending = true;
				RegisterTimedUpdate(RunningTick, RUNNING_TIME);
			}
		}

		public void RemoveSendRunningHttp()
		{
			mSending = false;
			UnRegisterTimedUpdate(RunningTick);
		}

		/// <summary>跑马灯的底条</summary>
		public void AddRunHorse()
		{
			RemoveBg();
			mCont = RgCreator.CreateContainer(this, "mCont", 0, 230, 0);
			mCont.RegulateAdapter(UIWidget.Pivot.Top);
			RgSprite tBg = RgCreator.CreateSprite(mCont, "externalNGUI/Atlas/Base/Base", "panel_bg_18", 0, 0, 0);
			tBg.SetStyle(UIBasicSprite.Type.Sliced);
			tBg.SetWH(STRIP_WIDTH + 20, 36);
			RgContainer tMask = UtilUI.CreateMask(mCont, Vector3.zero, new Vector4(0, 0, STRIP_WIDTH, 36), 1, 1);
			mLabel = RgCreator.CreateText(tMask, string.Empty, STRIP_WIDTH / 2, 0, 2, 20, UIWidget.Pivot.Left);
			mLabel.active = false;
			if (!Cf.IS_SHOWRUNHORSE_FORSUMMON)
			{
				mCont.active = false;
			}
		}

		/// <summary>取出新的公告, 放进队列并开始滚动</summary>
		public void UpdateRunMess()
		{
			PullMes();
			if (mCont == null)
			{
				AddRunHorse();
			}
			if (!mLabel.active)
			{
				NextMes();
			}
		}

		void PullMes()
		{
			GetNewMes = false;
			DNetRunning tRunning = Dt.inst.dRunning;
			if (tRunning != null)
			{
				foreach (List<RDRunning.rs> tList in new List<RDRunning.rs>[] { tRunning.gs, tRunning.ss })
				{
					if (tList == null) continue;
					foreach (RDRunning.rs tItem in tList)
					{
						mMesList.Add(tItem.c);
					}
					tList.Clear();
				}
			}
		}

		void NextMes()
		{
			if (mMesList.Count == 0 && GetNewMes)
			{
				PullMes();
			}
			if (mMesList.Count == 0)
			{
				RemoveBg();
				SendRunningHttp();
				return;
			}
			mLabel.Text = mMesList[0];
			mMesList.RemoveAt(0);
			mLabel.X = STRIP_WIDTH / 2;
			mLabel.active = true;
			UnRegisterUpdate(Scroll);
			RegisterUpdate(Scroll);
		}

		void Scroll()
		{
			if (mLabel == null || mLabel.tf == null)
			{
				UnRegisterUpdate(Scroll);
				return;
			}
			mLabel.X -= SPEED * Time.deltaTime;
			if (mLabel.X < -STRIP_WIDTH / 2 - mLabel.Width)
			{
				NextMes();
			}
		}

		/// <summary>收起底条</summary>
		public void RemoveBg()
		{
			UnRegisterUpdate(Scroll);
			mLabel = null;
			mCont = UtilG.Destory(mCont);
		}
	}
}
