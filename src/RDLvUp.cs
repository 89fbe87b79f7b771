/*
 * Reads level-up configuration from config_lv_up on demand and caches each row in dbDic by id.
 * GetById queries only on a cache miss and maps columns by position. It reads the powerFull column
 * into fullPower and returns null when no cached row exists for the id.
 */
using Mono.Data.Sqlite;
using System.Collections.Generic;

namespace com.rg.VeldeTor
{
    public class RDLvUp : RD
    {
        /// <summary>
        /// Positions 0 to 3 assume SELECT * yields id, powerAdd, goldAdd and powerFull in that
        /// order.
        /// </summary>
        private static Dictionary<string, int>    ModelLvUp
                = new Dictionary<string, int>(){
                        {"id",       0},
                        {"powerAdd",       1},
                        {"goldAdd",       2},
		{"powerFull", 	3}
        };
        private static Dictionary<int, RDLvUp> dbDic
                = new Dictionary<int, RDLvUp>();

        public int id;
        public int powerAdd;
        public int goldAdd;
	public bool fullPower;

        /// <summary>
        /// CombineNet reads nothing from the payload; these fields are filled only by GetById.
        /// </summary>
        public override void CombineNet(DNet _data)
        {
            if (_data == null)
            {
                return;
            }
        }

        public static RDLvUp GetById(int id)
        {
            if (!dbDic.ContainsKey(id))
            {
                string query = "SELECT * FROM config_lv_up WHERE id =" + id;
                SqliteDataReader sqReader = DbAccessCommon.Instance().ExecuteQuery(query);

                while (sqReader.Read())
                {
                    RDLvUp tmp = new RDLvUp();

                    tmp.id = UtilG.ConvertToInt32(sqReader[ModelLvUp["id"]]);
                    // Rows with id 0 are skipped, so GetById(0) always returns null.
                    if (tmp.id == 0)
                    {
                        continue;
                    }
                    tmp.powerAdd = UtilG.ConvertToInt32(sqReader[ModelLvUp["powerAdd"]]);
                    tmp.goldAdd = UtilG.ConvertToInt32(sqReader[ModelLvUp["goldAdd"]]);
			tmp.fullPower = UtilG.ConvertToBool(sqReader[ModelLvUp["powerFull"]]);
                    dbDic.Add(tmp.id, tmp);
                }
                sqReader.Close();
            }
            if (dbDic.ContainsKey(id))
            {
                return dbDic[id];
            }
            return null;
        }
    }
}
