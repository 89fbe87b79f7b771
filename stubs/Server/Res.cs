// Stand-in for the game's resource server (the "AD/" folder of the resource URL): hash.txt, cf.txt and the files
// cf.txt lists. The four databases are built from the SQL text in data/ (DB.sql -> DB&DB.unity3d, a "bundle" whose
// one asset is the SQLite file, as the engine stand-in's AssetBundle reads it). Art the startup checks for (one
// scene bundle per config_scene.sceneName, the shared particle bundle, the intro video) is a blank placeholder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Mono.Data.Sqlite;

public class Res {
	// cf.txt groups the game looks up by name (AssetConfig.RES_*); each must be present.
	static readonly string[] GROUPS = { "uiatlas", "uitexture", "model", "scene", "lightmap", "sound", "homebuilding", "particle" };
	// AssetType numbers used here
	const int T_SCENE = 6, T_PARTICLE = 10, T_DB = 11, T_VIDEO = 13;

	readonly Dictionary<string, byte[]> mFiles = new Dictionary<string, byte[]>();
	readonly string mDbDir;

	public Res(string _dataDir, string _workDir) {
		mDbDir = Path.Combine(_workDir, "DB");
		Directory.CreateDirectory(mDbDir);
		Dictionary<string, List<Dictionary<string, object>>> tDic = new Dictionary<string, List<Dictionary<string, object>>>();
		foreach(string tGroup in GROUPS) tDic[tGroup] = new List<Dictionary<string, object>>();
		tDic["db"] = new List<Dictionary<string, object>>();
		tDic["video"] = new List<Dictionary<string, object>>();
		foreach(string tSql in Directory.GetFiles(_dataDir, "*.sql")) {
			string tName = Path.GetFileNameWithoutExtension(tSql);
			string tDb = Path.Combine(mDbDir, tName + ".bytes");
			Build(tSql, tDb);
			int tVersion = (int)(File.GetLastWriteTimeUtc(tSql) - new DateTime(2000, 1, 1)).TotalSeconds;
			Add(tDic["db"], "DB&" + tName + ".unity3d", File.ReadAllBytes(tDb), T_DB, tVersion);
		}
		foreach(string tScene in Column("DB", "SELECT DISTINCT sceneName FROM config_scene WHERE sceneName <> ''"))
			Add(tDic["scene"], "Scene&" + tScene + ".unity3d", new byte[0], T_SCENE, 1);
		Add(tDic["particle"], "Particle&Particle.unity3d", new byte[0], T_PARTICLE, 1);
		Add(tDic["video"], "EVideo&guidevideo.unity3d", new byte[0], T_VIDEO, 1);
		string tCf = LitJson.JsonMapper.ToJson(new Dictionary<string, object> { { "dic", tDic } });
		mFiles["cf.txt"] = Encoding.UTF8.GetBytes(tCf);
		// hash.txt: md5 of cf.txt, then of DB, DB_Unit, DB_Skill, DB_Res
		StringBuilder tHash = new StringBuilder(Md5(mFiles["cf.txt"]) + "\n");
		foreach(string tName in new[] { "DB", "DB_Unit", "DB_Skill", "DB_Res" }) {
			byte[] tBytes;
			tHash.Append(mFiles.TryGetValue("DB/" + tName + ".unity3d", out tBytes) ? Md5(tBytes) : "").Append('\n');
		}
		mFiles["hash.txt"] = Encoding.UTF8.GetBytes(tHash.ToString());
		Console.WriteLine("[server] resources: " + string.Join(", ", mFiles.Keys));
	}

	// A file of the resource folder, or null.
	public byte[] Get(string _path) {
		byte[] tBytes;
		return mFiles.TryGetValue(_path, out tBytes) ? tBytes : null;
	}

	// The values of the first column of a query on a built database (none if it or the table is missing).
	public List<string> Column(string _db, string _sql) {
		List<string> tList = new List<string>();
		string tFile = Path.Combine(mDbDir, _db + ".bytes");
		if(!File.Exists(tFile)) return tList;
		try {
			using(SqliteConnection tConn = new SqliteConnection("URI=file:" + tFile))
			using(SqliteCommand tCmd = tConn.CreateCommand()) {
				tConn.Open();
				tCmd.CommandText = _sql;
				using(SqliteDataReader tReader = tCmd.ExecuteReader())
					while(tReader.Read()) tList.Add(Convert.ToString(tReader[0]));
			}
		} catch(SqliteException e) {
			Console.WriteLine("[server] " + _db + ": " + e.Message);
		}
		return tList;
	}

	// Item n "A&B.unity3d" is served at p "A/B.unity3d".
	void Add(List<Dictionary<string, object>> _group, string _name, byte[] _bytes, int _type, int _version) {
		string tPath = _name.Replace('&', '/');
		mFiles[tPath] = _bytes;
		_group.Add(new Dictionary<string, object> { { "n", _name }, { "p", tPath }, { "v", _version }, { "m", Md5(_bytes) }, { "t", _type }, { "d", 1 } });
	}

	static void Build(string _sql, string _db) {
		if(File.Exists(_db)) File.Delete(_db);
		using(SqliteConnection tConn = new SqliteConnection("URI=file:" + _db))
		using(SqliteCommand tCmd = tConn.CreateCommand()) {
			tConn.Open();
			tCmd.CommandText = File.ReadAllText(_sql);
			tCmd.ExecuteNonQuery();
		}
	}

	static string Md5(byte[] _bytes) {
		using(MD5 tMd5 = MD5.Create()) return BitConverter.ToString(tMd5.ComputeHash(_bytes)).Replace("-", "").ToLowerInvariant();
	}
}
