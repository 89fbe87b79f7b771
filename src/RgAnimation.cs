using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.rg.VeldeTor
{
	// A frame animation: the sprites of an atlas whose names start with a prefix, shown one
	// after another (NGUI UISprite).
	public class RgAnimation : RgView
	{
		public class WrapMode
		{
			public const int Loop = -1;
		}

		public UISprite mUISprite;
		List<string> mFrameList = new List<string>();
		string mPrefix = string.Empty;
		int mLoops;				// loops left, -1 = forever
		int mLoopsDone;
		float mFrameTime;
		float mElapsed;
		int mFrame;
		bool mPlaying;
		Action<int> mFinished;

		public RgAnimation()
		{
			mUISprite = go.AddComponent<UISprite>();
			mWidget = mUISprite;
		}

		// _path is the atlas, _prefix starts the name of each frame ("" = all).
		public override void Show(string _path, string _prefix)
		{
			go.name = "Animation";
			mPrefix = _prefix ?? string.Empty;
			LoadAsset(_path, typeof(GameObject), AssetType.UIAtlas, (UnityEngine.Object _obj) => {
				GameObject tAtlasGo = _obj as GameObject;
				UIAtlas tAtlas = tAtlasGo != null ? tAtlasGo.GetComponent<UIAtlas>() : null;
				if (mUISprite == null || tAtlas == null) return;
				mUISprite.atlas = tAtlas;
				mFrameList.Clear();
				foreach (UISpriteData tData in tAtlas.spriteList)
					if (tData.name.StartsWith(mPrefix)) mFrameList.Add(tData.name);
				mFrameList.Sort(string.CompareOrdinal);
				ShowFrame();
			});
		}

		// Plays _loops times (WrapMode.Loop = forever) at _fps frames a second.
		public void Play(int _loops, int _fps)
		{
			mLoops = _loops;
			mLoopsDone = 0;
			mFrameTime = 1f / Mathf.Max(1, _fps);
			mElapsed = 0f;
			mFrame = 0;
			mPlaying = true;
			ShowFrame();
			SetTicker(Tick);
		}

		// _callback gets the number of loops played when the last one ends.
		public void RegisterFinished(Action<int> _callback)
		{
			mFinished = _callback;
		}

		void ShowFrame()
		{
			if (mUISprite == null || mFrameList.Count == 0) return;
			mUISprite.spriteName = mFrameList[mFrame % mFrameList.Count];
			if (!mSizeSet) mUISprite.MakePixelPerfect();
		}

		void Tick()
		{
			if (!mPlaying) return;
			mElapsed += Time.deltaTime;
			while (mPlaying && mElapsed >= mFrameTime)
			{
				mElapsed -= mFrameTime;
				int tCount = Mathf.Max(1, mFrameList.Count);
				if (++mFrame < tCount) continue;
				mFrame = 0;
				mLoopsDone++;
				if (mLoops >= 0 && mLoopsDone >= mLoops)
				{
					mPlaying = false;
					mFrame = tCount - 1;
					if (mFinished != null) mFinished(mLoopsDone);
				}
			}
			ShowFrame();
		}

		protected internal override void OnDestory()
		{
			mPlaying = false;
			mUISprite = null;
			base.OnDestory();
		}
	}
}
