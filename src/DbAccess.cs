/*
 * Wraps one SQLite database file behind an abstract base that each subclass names and configures.
 * Construction calls the virtual InitData, which builds a file URI under the persistent data
 * folder and opens the connection straight away. ExecuteNonQuery and ExecuteQuery reopen it from
 * the saved URI whenever CloseSqlConnection has set it to null. The nested Info records a database
 * kind, its packaged asset path and a version string read from the app config.
 */
using System.Collections.Generic;
using com.rg.VeldeTor;
using Mono.Data.Sqlite;
using UnityEngine;

namespace com.rg.VeldeTor
{
    [ExecuteInEditMode]
    public abstract class DbAccess
    {
        private SqliteConnection mDbConnection;

        private SqliteCommand mDbCommand;

        /// <summary>
        /// Each subclass returns its own fixed string here.
        /// </summary>
        public abstract string GetPassword();

        /// <summary>
        /// Saved by InitDB even when opening fails, so later queries retry with the same URI.
        /// </summary>
        private string mConnectionString = string.Empty;

        protected string mDbName = string.Empty;

        private string mVersion = "1.0";

        public DbAccess()
        {
            // Calling the virtual InitData from the base constructor runs the subclass override
            // before the subclass constructor body, so overrides must set mDbName first, because
            // it is still empty at this point.
            InitData();
        }

        #region InitData
        protected virtual void InitData()
        {
       
            string pathDB = string.Empty;
       
          // For mDbName DB_Skill.bytes this gives URI=file:<APP_PERSIST>/RgAssets/<platform
          // flag>/DB/DB_Skill.bytes.
          pathDB = "URI=file:" + Cf.APP_PERSIST + "/RgAssets/" + Cf.GetPlatFlag() + "/DB/" + mDbName;
           
            InitDB(pathDB);
        }

        private void InitDB(string _appDBPath)
        {
            mConnectionString = _appDBPath;

            //连接数据库
            try
            {
                mDbConnection = new SqliteConnection(_appDBPath);
                mDbConnection.Open();
            }
            catch (System.Exception e)
            {
                // Failures are only logged: mDbConnection stays null if the constructor threw, or
                // is set but unopened if Open threw, and the caller is not told.
                UtilG.Log("打开异常:" + e.ToString());
            }
        }

        #endregion

        /// <summary>
        /// Closes the Sql _connection.
        /// </summary>
        public void CloseSqlConnection()
        {
            //SqliteCommand
            if (mDbCommand != null)
            {
                mDbCommand.Dispose();
            }
            // Setting both fields to null makes the next ExecuteNonQuery or ExecuteQuery reconnect
            // through InitDB.
            mDbCommand = null;

            //SqliteConnection
            if (mDbConnection != null)
            {
                mDbConnection.Close();
            }
            mDbConnection = null;
        }

        /// <summary>
        /// 执行带参数的查询
        /// </summary>
        /// <param name="sqlQuery"></param>
        /// <param name="_paraArr"></param>
        /// <returns></returns>
        public int ExecuteNonQuery(string sqlQuery, SqliteParameter[] _paraArr)
        {
            if (mDbConnection == null)
            {
                this.InitDB(mConnectionString);
            }

            // Only one command is kept, and the previous one is disposed before each new
            // statement.
            if (mDbCommand != null)
            {
                mDbCommand.Dispose();
            }
            mDbCommand = mDbConnection.CreateCommand();
            mDbCommand.CommandText = sqlQuery;
            if (_paraArr != null)
            {
                mDbCommand.Parameters.AddRange(_paraArr);
            }

            // Returns the number of rows that SQLite reports as affected by the statement.
            int result = mDbCommand.ExecuteNonQuery();
            return result;
        }

        /// <summary>
        /// Executes the query.
        /// </summary>
        /// <param name="sqlQuery"></param>
        /// <returns>The query.</returns>
        public SqliteDataReader ExecuteQuery(string sqlQuery)
        {
            if (mDbConnection == null)
            {
                this.InitDB(mConnectionString);
            }

            SqliteCommand dbCmd = mDbConnection.CreateCommand();
            dbCmd.CommandText = sqlQuery;

            //读取
            SqliteDataReader reader = dbCmd.ExecuteReader();

            // The command is disposed before the reader is returned, so callers must Close the
            // reader themselves, as DbBuf and DbLoading do.
            dbCmd.Dispose();

            return reader;
        }

        public enum DbEnum
        {
            Undefined,

            Db,
            DbUnit,
            DbSkill,
            DbRes


        }

        public class Info
        {
            public DbAccess.DbEnum dbEnum = DbEnum.Undefined;

            public string fileName = string.Empty;

            public string path = string.Empty;

            public string version = string.Empty;

            private Info()
            {
            }

            public static DbAccess.Info Create(DbAccess.DbEnum _enum, string _dbName)
            {
                DbAccess.Info info = new Info();
                info.dbEnum = _enum;
                info.fileName = _dbName;

                string dbPath = "file://" + Cf.APP_STREAMING + "/";
                dbPath = "jar:file://" + Cf.APP_DATAPath + "!/assets/";
                info.path = dbPath + _dbName;
                info.Init();
                return info;
            }

            private void Init()
            {
                GetConfigVersion();
            }

            private void GetConfigVersion()
            {
               
                // This runs from the subclasses' static info initializers, so if RgAsset has no
                // instance at that moment, version stays empty.
                if (RgAsset.instance == null)
                {
                    Debug.Log("Instance == null");
                    return;
                }

                if (RgAsset.instance.configApp != null)
                {
                    EditorConfigApp config = RgAsset.instance.configApp;
                    // Undefined matches no case and leaves version empty.
                    switch (dbEnum)
                    {
                        case DbEnum.Db:
                            version = config.versionDb;
                            break;
                        case DbEnum.DbUnit:
                            version = config.versionDbUnit;
                            break;
                        case DbEnum.DbSkill:
                            version = config.versionDbSkill;
                            break;
                        case DbEnum.DbRes:
                            version = config.versionDbRes;
                            break;
                    }
                }
            }
        }
    }
}
