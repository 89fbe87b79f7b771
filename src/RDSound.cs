/*
 * Looks up sound rows, each an id and a path, from config_sound through DbAccessUnit, checking a
 * static dictionary keyed by id first. CombineNet is empty, so data comes only from the database.
 */
using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;


namespace com.rg.VeldeTor
{
    [Serializable]
    public class RDSound : RD
    {

        public int id;
        public string path = string.Empty;

        public RDSound()
        {
        }

        static Dictionary<int, RDSound> dbDic = new Dictionary<int, RDSound>();
        public override void CombineNet(DNet _data)
        {
            // 本体描述类无需实现
        }


        /// <summary>
        /// Returns the first row found for the id, or null when the table has none. The loop breaks
        /// after one row, so any further matching rows are ignored.
        /// </summary>
        public static RDSound GetByID(int _id)
        {
            RDSound ret = null;
            if (dbDic.ContainsKey(_id))
            {
                ret = dbDic[_id];
            }
            else
            {
                string sql = "select id, path from config_sound where id = " + _id;
                SqliteDataReader reader = DbAccessUnit.Instance().ExecuteQuery(sql);

                while (reader.Read())
                {
                    ret = DataReader(reader);
                    break;
                }

                reader.Close();
            }

            return ret;
        }


        /// <summary>
        /// Reads the columns by name rather than by position, matching the two columns named in the
        /// query.
        /// </summary>
        private static RDSound DataReader(SqliteDataReader _reader)
        {
            return (new RDSound()
            {
                id = UtilG.ConvertToInt32(_reader["id"]),
                path = UtilG.ConvertToString(_reader["path"]),
            });
        }
    }
}
