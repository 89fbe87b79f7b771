/*
 * Gives lazy shared access to the DbUnit-kind file DB_Unit.bytes. Instance constructs the object
 * on its first call, and Exist tells whether it exists yet. Close closes only the connection, and
 * the kept instance reconnects automatically on its next query through the base class.
 */
using com.rg.VeldeTor;
using Mono.Data.Sqlite;
using UnityEngine;

namespace com.rg.VeldeTor
{
    [ExecuteInEditMode]
    public class DbAccessUnit : DbAccess
    {
        public DbAccessUnit()
            : base()
        {
        }

        private static DbAccess mInstance = null;

        public static DbAccess.Info info = DbAccess.Info.Create(DbEnum.DbUnit, "DB_Unit.bytes");

        protected override void InitData()
        {
            // Must precede base.InitData, which builds the file URI from mDbName.
            mDbName = info.fileName;
            base.InitData();
        }
        public override string GetPassword()
        {
            return "UNIT_DB_PASSWORD_PLACEHOLDER";
        }
        public static bool Exist()
        {
            return mInstance != null;
        }

        public static DbAccess Instance()
        {
            if (mInstance == null)
            {
                mInstance = new DbAccessUnit();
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
