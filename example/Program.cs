/*
 * Downloads the URL given as the first argument into the file path given as the second and prints
 * each progress report. It then waits for the completion handler and exits with 1 on a wrong
 * argument count or a reported error, 0 otherwise.
 */
using System;
using System.Threading;
using ObreVik.Net;

namespace Example
{
	public static class Program
	{
		public static int Main(string[] aArgs)
		{
			if (aArgs.Length != 2)
			{
				Console.WriteLine("usage: Example.exe URL PATH");
				return 1;
			}

			Exception _Error = null;
			ManualResetEvent _Done = new ManualResetEvent(false);
			using (DownloadClient _Client = new DownloadClient())
			{
				_Client.DownloadProgressChanged += (aReceived, aTotal) => Console.WriteLine(aReceived + " / " + aTotal);
				_Client.DownloadFileCompleted += (aError, aCancelled) =>
				{
					_Error = aError;
					_Done.Set();
				};
				_Client.DownloadFileAsync(new Uri(aArgs[0]), aArgs[1]);
				// Waiting here keeps Main from leaving the using block, which disposes the client,
				// before the handler has stored the error.
				_Done.WaitOne();
			}

			Console.WriteLine(_Error == null ? "done" : _Error.Message);
			return _Error == null ? 0 : 1;
		}
	}
}
