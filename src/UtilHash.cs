using System.IO;
using System.Text;

namespace com.rg.VeldeTor
{
	// Hashes of downloaded files (MD5, lower-case hex) to compare with the server's list.
	public class UtilHash
	{
		public static string GetFileHash(string _path)
		{
			using (System.Security.Cryptography.MD5 tMd5 = System.Security.Cryptography.MD5.Create())
			using (FileStream tStream = File.OpenRead(_path))
				return ToHex(tMd5.ComputeHash(tStream));
		}

		public static string ToHex(byte[] _bytes)
		{
			StringBuilder tSb = new StringBuilder(_bytes.Length * 2);
			foreach (byte b in _bytes) tSb.Append(b.ToString("x2"));
			return tSb.ToString();
		}
	}
}
