/*
 * Reads the baseboard serial number through a WMI query and uses only the first result. Any
 * exception, an empty result or a null serial returns an empty string.
 */
using System;
using System.Management;

namespace Eltalio.NGantt
{
	/// <summary>
	/// 读取本机硬件信息
	/// </summary>
	public class Hardware
	{
		/// <summary>
		/// 取主板序列号，无法读取时返回空串
		/// </summary>
		public static string GetboardID()
		{
			string strID = "";
			try
			{
				ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT SerialNumber FROM Win32_BaseBoard");
				foreach(ManagementObject mo in searcher.Get())
				{
					if(mo["SerialNumber"] != null)
						strID = mo["SerialNumber"].ToString().Trim();
					break;
				}
			}
			catch
			{
				strID = "";
			}
			return strID;
		}
	}
}
