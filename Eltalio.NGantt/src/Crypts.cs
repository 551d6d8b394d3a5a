using System;
using System.Text;
using System.Security.Cryptography;

namespace Eltalio.NGantt
{
	/// <summary>
	/// 字符串加密
	/// </summary>
	public class Crypts
	{
		/// <summary>
		/// 以 SHA256 计算字符串的摘要，返回 Base64 文本
		/// </summary>
		public string EncryptString(string source)
		{
			SHA256 sha = SHA256.Create();
			byte[] bytes = sha.ComputeHash(Encoding.UTF8.GetBytes(source));
			return Convert.ToBase64String(bytes);
		}
	}
}
