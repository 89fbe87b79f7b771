/*
 * Reads task definitions from config_task through DbAccessCommon into a static cache of RDTaskItem
 * keyed by id, and merges server task progress with those definitions. CombineNet gathers the ids
 * from a DNetTask payload and resolves them in one batch through GetByIds. It then builds a new
 * RDTaskItem for each server entry, combining the server's num and flag with the cached text and
 * rewards. ProcessResult is the single place that parses rows and fills the cache, and InitAll,
 * GetById and GetByIds all use it. InitAll loads the whole table once, guarded by mHasAll.
 */
using System.Collections.Generic;


using Mono.Data.Sqlite;


namespace com.rg.VeldeTor
{
    public class RDTask : RD
    {
        /// <summary>
        /// Set after InitAll has loaded the table, so later InitAll calls do nothing. GetById and
        /// GetByIds ignore this flag and go by the cache contents.
        /// </summary>
        private static  bool mHasAll = false;
        private static Dictionary<int, RDTaskItem> dbDic = new Dictionary< int ,RDTaskItem>();
        /// <summary>
        /// Maps column names to ordinals in the SELECT * result. The order must match config_task.
        /// </summary>
        private static Dictionary<string, int> ModelTask = new Dictionary<string, int>();
        static RDTask( )
        {
            ModelTask.Add("id", 0);
            ModelTask.Add("name", 1);
            ModelTask.Add("desc", 2);
            ModelTask.Add("kind", 3);
            ModelTask.Add("awardGold", 4);
            ModelTask.Add("awardSilver", 5);
            ModelTask.Add("friendPoint", 6);
            ModelTask.Add("awardPower", 7);
            ModelTask.Add("awardXp", 8);
            ModelTask.Add("awardVipXp",9);
            ModelTask.Add("awardJJCPower", 10);
            ModelTask.Add("awardItem", 11);
            ModelTask.Add("needNum", 12);
            ModelTask.Add("url", 13);
        }
        /// <summary>
        /// 大类，与01,00 无关
        /// </summary>
        public int cnt;
        /// <summary>
        /// 客户端数据
        /// </summary>
        public List<RDTaskItem> list = new List<RDTaskItem>();


        public RDTask()
        {
        }

        /// <summary>
        /// 等于打开了任务界面才会调用。
        /// </summary>
        /// <param name="_data"></param>
        public override void CombineNet(DNet _data)
        {
            if (_data == null)
            {
                return;
            }
            DNetTask data = (DNetTask)_data;
            this.cnt =  data.cnt;          
            // When ts is null, only cnt changes and list is left as it was.
            if ( data.ts != null )
            {
                // The ids are gathered first so that every missing definition is fetched in one
                // query rather than one query per task.
                List<int> _idList = new List<int>();
                foreach (DNetTask.Task item in data.ts)
                {
                    _idList.Add(item.i);
                }
                Dictionary<int, RDTaskItem> dic = GetByIds(_idList);

                foreach (DNetTask.Task item in data.ts)
                {
                    RDTaskItem add = new RDTaskItem();
                    add.id = item.i;
                    add.num = item.num;
                    add.flag = item.flag;
                    RDTaskItem temp;
                    // An id with no config row is logged and skipped, so list can end up shorter
                    // than data.ts.
                    if (!dic.TryGetValue(add.id, out temp))
                    {
                        UtilG.LogWarning("任务数据异常id========" + add.id);
                        continue;
                    }
                    add.name = temp.name;
                    add.kind = temp.kind;
                    add.desc = temp.desc;
                    add.awardXp = temp.awardXp;
                    add.awardVipXp = temp.awardVipXp;
                    add.awardPower = temp.awardPower;
                    add.awardSilver = temp.awardSilver;
                    add.awardGold = temp.awardGold;
                    add.awardJJCPower = temp.awardJJCPower;
                    add.needNum = temp.needNum;
                    add.awardItem = temp.awardItem;
                    add.url = temp.url;
                    // Entries are appended to list, which is never cleared here, so a second
                    // CombineNet on the same instance keeps the earlier entries as well.
                    this.list.Add(add);
                }

            }

        }
        #region 数据库静态

        public static void InitAll()
        {
            if (!RDTask.mHasAll)
            {
                // The id > 0 filter leaves out rows with id zero or below; ProcessResult would
                // also skip an id of 0.
                string sql = "SELECT * FROM config_task WHERE id > 0";
                SqliteDataReader reader = DbAccessCommon.Instance().ExecuteQuery(sql);
                RDTask.ProcessResult(reader);
                RDTask.mHasAll = true;
            }           
        }

        public static RDTaskItem GetById( int id)
        {
            // Example: with 12 not cached, GetById(12) runs one query, ProcessResult stores the
            // row and it is returned. An id with no row logs a warning, returns null, and is
            // queried again on the next call.
            if (!dbDic.ContainsKey(id))
            {
                string sql = "SELECT * FROM config_task WHERE id  = " + id;
                SqliteDataReader reader = DbAccessCommon.Instance().ExecuteQuery(sql);
                RDTask.ProcessResult(reader);             
            }
            if (RDTask.dbDic.ContainsKey(id))
            {
                return RDTask.dbDic[id];
            }
            else
            {
                UtilG.LogWarning("任务数据异常id========"+ id);
                return null;
            }

        }
        /// <summary>
        /// 这里每次都在立即执行语句。
        /// </summary>
        /// <param name="_idList"></param>
        /// <returns></returns>
        private static Dictionary<int ,RDTaskItem> GetByIds(List<int> _idList)
        {
            // Splits the ids into cached ones, copied into ret directly, and missing ones, joined
            // with commas for a single IN query. Example: ids 3, 5 and 8 with only 5 cached give
            // _list "3,8". If the same cached id appears twice, ret.Add throws ArgumentException.
            Dictionary<int, RDTaskItem> ret = new Dictionary<int, RDTaskItem>();
            string _list = string.Empty;
            for (int i = 0; i < _idList.Count; i++)
            {
                int id = _idList[i];
                if (dbDic.ContainsKey(id))
                {
                    ret.Add(id, dbDic[id]);
                }
                else
                {
                    if (string.IsNullOrEmpty(_list))
                    {
                        _list = id.ToString();
                    }
                    else
                    {
                        _list = _list + "," + id;
                    }
                }
            }             
            // Skipped when every id was already cached, so no query runs.
            if ( ! string.IsNullOrEmpty(_list))
            {
                string sql = "SELECT * FROM config_task WHERE id in ( " + _list + ")";

                SqliteDataReader reader = DbAccessCommon.Instance().ExecuteQuery(sql);
                List<RDTaskItem> list = RDTask.ProcessResult(reader);  
                // Ids with no matching row are simply absent from ret; CombineNet checks for them
                // with TryGetValue.
                for (int i = 0; i < list.Count; i++)
                {
                    RDTaskItem it = list[i];
                    ret.Add(it.id, it);
                }
            }          
            return ret;
        }
        /// <summary>
        /// Reads every row, skips id 0, and stores each item in dbDic by indexer assignment, so a
        /// reloaded id replaces the old entry instead of throwing. Returns the items in row order.
        /// It closes the reader it was given, so callers must not use that reader afterwards.
        /// </summary>
        public static List<RDTaskItem> ProcessResult(SqliteDataReader _reader)
        {
            List<RDTaskItem> ret = new List<RDTaskItem>();
            while (_reader.Read())
            {
                RDTaskItem _temp = new RDTaskItem();


                _temp.id = UtilG.ConvertToInt32(_reader[RDTask.ModelTask["id"]]);
                if (_temp.id == 0)
                {
                    continue;
                }                               
                _temp.name = UtilG.ConvertToString(_reader[RDTask.ModelTask["name"]]);
                _temp.desc = UtilG.ConvertToString (_reader[RDTask.ModelTask["desc"]]);
                _temp.awardXp = UtilG.ConvertToInt32(_reader[RDTask.ModelTask["awardXp"]]);
                _temp.awardVipXp = UtilG.ConvertToInt32(_reader[RDTask.ModelTask["awardVipXp"]]);
                _temp.awardPower = UtilG.ConvertToInt32(_reader[RDTask.ModelTask["awardPower"]]);
                _temp.awardSilver = UtilG.ConvertToInt32(_reader[RDTask.ModelTask["awardSilver"]]);
                _temp.awardGold = UtilG.ConvertToInt32(_reader[RDTask.ModelTask["awardGold"]]);
                _temp.awardJJCPower = UtilG.ConvertToInt32(_reader[RDTask.ModelTask["awardJJCPower"]]);
                _temp.awardItem = UtilG.ConvertToString(_reader[RDTask.ModelTask["awardItem"]]);
                // The integer is cast to TaskType without a range check.
                _temp.kind = (TaskType)(UtilG.ConvertToInt32(_reader[RDTask.ModelTask["kind"]]));
                _temp.needNum = UtilG.ConvertToInt32 (_reader[RDTask.ModelTask["needNum"]]);
                _temp.url = UtilG.ConvertToString(_reader[RDTask.ModelTask["url"]]);

                dbDic[_temp.id] = _temp;

                ret.Add(_temp);                                                              
            }

            _reader.Close();
            return ret;            
        }
        #endregion





    }
}
