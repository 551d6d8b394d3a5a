/*
 * Maps a numeric root code to a registry hive and opens the subkey read-only, with trailing
 * backslashes trimmed. It returns the named value as text. Codes other than 0, 1, 2, 4 and 6, a
 * missing key and a missing value all give an empty string.
 */
using System;
using Microsoft.Win32;

namespace Eltalio.NGantt
{
	/// <summary>
	/// 注册表读取
	/// </summary>
	public class RegUtility
	{
		/// <summary>
		/// 读取注册表中的字符串值，键或值不存在时返回空串
		/// </summary>
		/// <param name="subKey">子键</param>
		/// <param name="valueName">值名称</param>
		/// <param name="root">根键：0 ClassesRoot，1 CurrentConfig，2 CurrentUser，4 LocalMachine，6 Users</param>
		public static string ReadString(string subKey, string valueName, int root)
		{
			RegistryKey rootKey;
			switch(root)
			{
				case 0:
					rootKey = Registry.ClassesRoot;
					break;
				case 1:
					rootKey = Registry.CurrentConfig;
					break;
				case 2:
					rootKey = Registry.CurrentUser;
					break;
				case 4:
					rootKey = Registry.LocalMachine;
					break;
				case 6:
					rootKey = Registry.Users;
					break;
				default:
					return "";
			}
			RegistryKey key = rootKey.OpenSubKey(subKey.TrimEnd('\\'));
			if(key == null)
				return "";
			object value = key.GetValue(valueName);
			// The key is closed before the null check, so both returns below leave it closed.
			key.Close();
			if(value == null)
				return "";
			// Values that are not strings come back as text, for example a DWORD 5 as "5".
			return value.ToString();
		}
	}
}
