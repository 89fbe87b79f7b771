using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace com.rg.VeldeTor
{
	// 特效配置 (DB_Skill 的 config_particle: id, path, blind). path 前加 "internal" 即资源路径
	// 与 RgParticle (特效资源包的持有者) 不是一回事
	[Serializable]
	public class RDParticle
	{
		private static Dictionary<int, RDParticle> dbDic;

		public int id;
		public string path = string.Empty;
		public Cf.BlindingPosition blindingPosition;

		public static RDParticle Get(int _id)
		{
			if (dbDic == null) {
				dbDic = new Dictionary<int, RDParticle>();
				try {
					SqliteDataReader tReader = DbAccessSkill.Instance().ExecuteQuery("SELECT id, path, blind FROM config_particle");
					while (tReader.Read()) {
						RDParticle tParticle = new RDParticle {
							id = UtilG.ConvertToInt32(tReader["id"]),
							path = UtilG.ConvertToString(tReader["path"]),
							blindingPosition = (Cf.BlindingPosition)UtilG.ConvertToInt32(tReader["blind"])
						};
						dbDic[tParticle.id] = tParticle;
					}
					tReader.Close();
				} catch (Exception e) {
					UtilG.LogWarning("读取特效配置失败 config_particle: " + e.Message);
					dbDic = null;
					return null;
				}
			}
			RDParticle tResult;
			if (!dbDic.TryGetValue(_id, out tResult)) {
				UtilG.LogWarning("未能找到特效 _id = " + _id);
			}
			return tResult;
		}
	}
}
