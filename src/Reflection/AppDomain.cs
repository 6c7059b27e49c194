/*
 * Static facade that forwards process-exit and domain-unload subscriptions, plus name and
 * directory queries, to the current application domain. Handlers added or removed through these
 * events go straight onto the current domain's own events.
 */
using System;
using System.Security;

namespace ObreVik.Reflection
{
	[SecuritySafeCritical]
	public static class AppDomain
	{
		public static event EventHandler ProcessExit
		{
			add
			{
				System.AppDomain.CurrentDomain.ProcessExit += value;
			}
			remove
			{
				System.AppDomain.CurrentDomain.ProcessExit -= value;
			}
		}

		public static event EventHandler DomainUnload
		{
			add
			{
				System.AppDomain.CurrentDomain.DomainUnload += value;
			}
			remove
			{
				System.AppDomain.CurrentDomain.DomainUnload -= value;
			}
		}

		public static string FriendlyName
		{
			get
			{
				return System.AppDomain.CurrentDomain.FriendlyName;
			}
		}

		public static string DynamicDirectory
		{
			get
			{
				return System.AppDomain.CurrentDomain.DynamicDirectory;
			}
		}

		public static string BaseDirectory()
		{
			return System.AppDomain.CurrentDomain.BaseDirectory;
		}
	}
}
