using System;
using System.IO;
using com.rg.VeldeTor;
using UnityEngine;

namespace Game.Tests {
	// The game's local databases, built from data/ the way the server stand-in builds them.
	public static class TestData {
		public static string RepoDir {
			get {
				string tDir = AppDomain.CurrentDomain.BaseDirectory;
				while(!File.Exists(Path.Combine(tDir, "Game.sln"))) tDir = Path.GetDirectoryName(tDir.TrimEnd('/'));
				return tDir;
			}
		}

		static bool mBuilt;

		// Puts DB.bytes, DB_Unit.bytes ... where DbAccess opens them (Cf.APP_PERSIST/RgAssets/AD/DB/).
		public static void UseDatabases() {
			string tPersist = Path.Combine(Path.GetTempPath(), "game-tests-" + System.Diagnostics.Process.GetCurrentProcess().Id);
			StandIn.PersistentDataPath = tPersist;
			Cf.APP_PERSIST = tPersist;
			if(mBuilt) return;
			new Res(Path.Combine(RepoDir, "data"), Path.Combine(tPersist, "RgAssets", "AD"));
			mBuilt = true;
		}
	}
}
