/*
 * Gives lazy shared access to the DbRes-kind file DB_Res.bytes. Instance creates the object once,
 * and Exist tells whether it has been created. Close only closes the connection and leaves the
 * instance in place for reuse, so the next query reconnects.
 */
using com.rg.VeldeTor;
using Mono.Data.Sqlite;
using UnityEngine;

namespace com.rg.VeldeTor
{
    [ExecuteInEditMode]
    public class DbAccessRes : DbAccess
    {
        public DbAccessRes()
            : base()
        {
        }

        private static DbAccess mInstance = null;
        public static DbAccess.Info info = DbAccess.Info.Create(DbEnum.DbRes, "DB_Res.bytes");

        protected override void InitData()
        {
            // The file name is set before base.InitData builds the URI from it.
            mDbName = info.fileName;
            base.InitData();
        }
        public override string GetPassword()
        {
            return "RES_DB_PASSWORD_PLACEHOLDER";
        }
        public static bool Exist()
        {
            return mInstance != null;
        }

        public static DbAccess Instance()
        {
            if (mInstance == null)
            {
                mInstance = new DbAccessRes();
            }
            return mInstance;
        }

        public static void Close()
        {
            if (mInstance != null)
            {
                mInstance.CloseSqlConnection();
            }
        }
    }
}
