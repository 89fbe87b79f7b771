/*
 * Plain data holder for an SDK result: the fields ck, password and userid, plus a nested SDKSever
 * record with a server's address, port, codes, names, type, status, flags and version strings.
 */
namespace Assets.Scripts.com.rg.VeldeTor.SDK
{
    internal class ResultConfig
    {
        public string ck;
        public string password;
        public SDKSever server;
        public int userid;

        public class SDKSever
        {
            public string address;
            public string game;
            public string info;
            public int iswalled;
            public string md5;
            public string name;
            public string port;
            public string server_code;
            public string server_name;
            public string server_type;
            public int serverid;
            public int status;
            public string type;
            public string vers;
        }
    }
}
