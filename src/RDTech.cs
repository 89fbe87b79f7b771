/*
 * Client-side tech screen state, plus a static cache of RDTechItem rows read from config_tech
 * through DbAccessCommon. pointtotal and pointcurrent each hold two point counts, and each of the
 * three verify methods reports whether either current count is below its total. GetByAll reads
 * every positive id and loads each one through GetById, which queries only on a cache miss;
 * GetByAll then returns the shared cache itself.
 */
using System.Collections.Generic;
using Mono.Data.Sqlite;


namespace com.rg.VeldeTor{
/// <summary>
/// 由于科技类似天赋，还没有很好的动画模块。先写道这里。
/// </summary> 
  public class RDTech  : RD {
    /// <summary>
    /// 考虑到以前写的太死了，只能用全局的属性来标记当前选中页。以后改。
    /// </summary>
    public int menuIndex = 1;
    public int techIndex;
    /// <summary>
    /// Index 0 and index 1 are compared pairwise with pointcurrent in the verify methods. Both
    /// arrays start at 10, so all three methods return false until a value changes.
    /// </summary>
    public int[] pointtotal = new int[]{10, 10};
    public int[] pointcurrent = new int[]{10,10};
    public int infoIndex;
    public List<Dictionary<string, string>> treeList;
    public List<Dictionary<string, string>> treeList1 = new List<Dictionary<string, string>>();
    public List<Dictionary<string, string>> treeList2 = new List<Dictionary<string, string>>();
    public List<Dictionary<string,string>> treeLvList = new List<Dictionary<string, string>>();
    #region 2015/5/9
    //是否需要小红点标记
    public bool verifyButterfly(){
      // Example: pointcurrent {8, 10} against pointtotal {10, 10} gives true, while {10, 10} gives
      // false.
      bool isClound = false;
      if( pointcurrent[0] < pointtotal[0] || pointcurrent[1] < pointtotal[1] ){
        isClound = true;
      }
      return isClound;
    }
    public bool verifyStars(){
      bool isClound = false;
      if( pointcurrent[0] < pointtotal[0] || pointcurrent[1] < pointtotal[1] ){
        isClound = true;
      }
      return isClound;
    }
    public bool verifyFirefly(){
      bool isClound = false;
      if( pointcurrent[0] < pointtotal[0] || pointcurrent[1] < pointtotal[1] ){
        isClound = true;
      }
      return isClound;
    }
    #endregion
    public RDTech() {
    }
    private static Dictionary<int, RDTechItem> dbDic = new Dictionary< int, RDTechItem > ();

    public override void CombineNet(DNet _data) {
    }
    /// <summary>
    /// Runs one query for the id list, then one more query for each id not yet cached. The returned
    /// dictionary is the static cache, so changes made to it affect later GetById calls.
    /// </summary>
    public static Dictionary<int, RDTechItem> GetByAll() {
      string sql = "SELECT id FROM config_tech WHERE id > 0";
      SqliteDataReader reader = DbAccessCommon.Instance().ExecuteQuery( sql );
      while (reader.Read()) {
         int _id = UtilG.ConvertToInt32(reader["id"]);
         GetById(_id);
      }
      reader.Close();
      return dbDic;
    }
    /// <summary>
    /// Rows with id 0 are skipped. An unknown id returns null and is queried again on the next
    /// call.
    /// </summary>
    public static RDTechItem GetById(int id) {
      if( !dbDic.ContainsKey( id ) ) {
          string sql = "SELECT * FROM config_tech WHERE id =" + id;
          SqliteDataReader reader = DbAccessCommon.Instance().ExecuteQuery(sql);
          while (reader.Read()) {
             RDTechItem _temp = new RDTechItem();
             _temp.id = UtilG.ConvertToInt32(reader["id"]);
             if (_temp.id == 0)
                continue;
             _temp.techid = UtilG.ConvertToInt32(reader["techid"]);
             _temp.techname = UtilG.ConvertToString (reader["techname"]);
             _temp.techintro = UtilG.ConvertToString (reader["techintro"]);
             _temp.techintro2 = UtilG.ConvertToString (reader["techintro2"]);
             _temp.techlv = UtilG.ConvertToInt32(reader["techlv"]);
             _temp.techlv1text = UtilG.ConvertToString (reader["techlv1text"]);
             _temp.techlv2text = UtilG.ConvertToString (reader["techlv2text"]);
             _temp.techlv3text = UtilG.ConvertToString (reader["techlv3text"]);
             _temp.techlv4text = UtilG.ConvertToString (reader["techlv4text"]);
             _temp.techlv5text = UtilG.ConvertToString (reader["techlv5text"]);
             _temp.techcost1 = UtilG.ConvertToString (reader["techcost1"]);
             _temp.techcost1cnt = UtilG.ConvertToInt32(reader["techcost1cnt"]);
             _temp.techcost2 = UtilG.ConvertToString (reader["techcost2"]);
             _temp.techcost2cnt = UtilG.ConvertToInt32(reader["techcost2cnt"]);
             _temp.techcost3 = UtilG.ConvertToString (reader["techcost3"]);
             _temp.techcost3cnt = UtilG.ConvertToInt32(reader["techcost3cnt"]);

             dbDic.Add( _temp.id, _temp );
          }
          reader.Close();
      }
      if( RDTech.dbDic.ContainsKey( id ) ) {
         return RDTech.dbDic[ id ];
      } else {
        return null;
      }
    }
  }
}
