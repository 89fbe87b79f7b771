using UnityEngine;

namespace com.rg.VeldeTor
{
	// Plays the game's music and sound effects (each an ESound under the "Sound" object). The
	// music obeys the "BackgroundSound" switch of the settings window, the effects (in ESound)
	// the "EffectSound" switch.
	public class Sound : MonoBehaviour
	{
		public static Sound instance = null;
		const string BG_KEY = "BackgroundSound";

		public ESound mAccountESound;
		ESound mHomeESound;
		ESound mFightESound;
		ESound mFightResultESound;

		public static Sound Init(VeldeTor _veldeTor)
		{
			if (instance == null)
			{
				GameObject tGo = new GameObject("Sound");
				tGo.transform.parent = _veldeTor.tf;
				instance = tGo.AddComponent<Sound>();
			}
			return instance;
		}

		// Plays a sound effect once.
		public ESound Play(string _path)
		{
			return ESound.Create(gameObject, _path, null);
		}

		public void PlayGuide(string _name)
		{
			Play(Cf.SOUND_DIR_RES_EXT + "Guide/" + _name);
		}

		public void PlayAccount()
		{
			RemoveAccount();
			mAccountESound = PlayMusic("Music/account", true);
		}

		public void RemoveAccount() { mAccountESound = Stop(mAccountESound); }

		public void PlayHome()
		{
			RemoveHome();
			mHomeESound = PlayMusic(SceneMusic(RDScene.Home, "Music/home"), true);
		}

		public void RemoveHome() { mHomeESound = Stop(mHomeESound); }

		// The music of the scene being entered for the fight.
		public void PlayFight()
		{
			mFightESound = Stop(mFightESound);
			mFightESound = PlayMusic(SceneMusic(ULoading.destScene, "Music/fight"), true);
		}

		public void PlayFightResult(bool _win)
		{
			mFightESound = Stop(mFightESound);
			RemoveFightResult();
			mFightResultESound = PlayMusic(_win ? "Music/win" : "Music/lose", false);
		}

		public void RemoveFightResult() { mFightResultESound = Stop(mFightResultESound); }

		// Pauses (true) or resumes the music.
		public void SetBgSoundPause(bool _pause)
		{
			foreach (ESound tSound in new ESound[] { mAccountESound, mHomeESound, mFightESound, mFightResultESound })
			{
				if (tSound == null || tSound.audioSource == null) continue;
				if (_pause) tSound.Pause(); else tSound.ContinuePlay();
			}
		}

		static string SceneMusic(RDScene _scene, string _default)
		{
			return _scene != null && _scene.musicList != null && _scene.musicList.Count > 0 ? _scene.musicList[0] : _default;
		}

		ESound PlayMusic(string _name, bool _loop)
		{
			return ESound.Create(gameObject, Cf.SOUND_DIR_RES_EXT + _name, null, _loop);
		}

		// Music starts when its clip has loaded (frames later): keep it paused while the switch is off.
		void LateUpdate()
		{
			if (PlayerPrefs.GetInt(BG_KEY, 1) == 0) SetBgSoundPause(true);
		}

		static ESound Stop(ESound _sound)
		{
			if (_sound != null) _sound.Dispose();
			return null;
		}
	}
}
