/*
 * Reads the machine's DNS host name and the current Windows user name. The user name falls back to
 * an empty string when no identity is returned or when a security exception is caught and logged.
 */
using System.Net;
using System.Security.Principal;
using UnityEngine;

namespace ObreVik.Net
{
	public class NetworkingUtils
	{
		public static string GetHostName()
		{
			return Dns.GetHostName();
		}

		public static string GetUserName()
		{
			try
			{
				WindowsIdentity _WindowsIdentity = WindowsIdentity.GetCurrent();

				if (_WindowsIdentity != null)
				{
					return _WindowsIdentity.Name;
				}
			}
			catch (System.Security.SecurityException)
			{
				Debug.Log("Security exception while trying to get current windows identity. Error Ignored. Empty user name.");
			}

			return string.Empty;
		}
	}
}
