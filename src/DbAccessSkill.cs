/*
 * Gives lazy shared access to the DbSkill-kind file DB_Skill.bytes, through which DbBuf reads
 * config_buff. Instance creates the object on its first call, and Exist reports whether that has
 * happened. Close shuts the connection and keeps the object, so the next query reopens it.
 */
using com.rg.VeldeTor;
using Mono.Data.Sqlite;
using UnityEngine;

namespace com.rg.VeldeTor
{
    [ExecuteInEditMode]
    public class DbAccessSkill : DbAccess
    {
        public DbAccessSkill()
            : base()
        {
        }

        private static DbAccess mInstance = null;

        public static DbAccess.Info info = DbAccess.Info.Create(DbEnum.DbSkill, "DB_Skill.bytes");

        protected override void InitData()
        {
            // Assigned before base.InitData, which reads mDbName to build the path.
            mDbName = info.fileName;
            base.InitData();
        }
        public override string GetPassword()
        {
            return "SKILL_DB_PASSWORD_PLACEHOLDER";
        }
        public static bool Exist()
        {
            return mInstance != null;
        }

        public static DbAccess Instance()
        {
            if (mInstance == null)
            {
                mInstance = new DbAccessSkill();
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
