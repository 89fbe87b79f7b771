using System.Text;

namespace com.rg.VeldeTor
{
	// MD5 of text, as lower-case hex.
	public class MD5
	{
		public static string GetMd5String(string _str)
		{
			using (System.Security.Cryptography.MD5 tMd5 = System.Security.Cryptography.MD5.Create())
				return UtilHash.ToHex(tMd5.ComputeHash(Encoding.UTF8.GetBytes(_str ?? string.Empty)));
		}
	}
}
