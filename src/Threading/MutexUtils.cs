/*
 * Static helper that closes the given mutex.
 */
using System.Threading;

namespace ObreVik.Threading
{
	public class MutexUtils
	{
		public static void CloseMutex(Mutex aMutex)
		{
			aMutex.Close();
		}
	}
}
