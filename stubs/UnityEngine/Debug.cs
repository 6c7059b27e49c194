// A plain stand-in for Unity's UnityEngine assembly, which is a host engine and is not rebuilt
// here. It holds only what the library calls.
using System;

namespace UnityEngine
{
	public class Debug
	{
		public static void Log(object aMessage)
		{
			Console.WriteLine(aMessage);
		}
	}
}
