/*
 * Contract for asynchronous file or data downloads with progress and completion events, disposed
 * when no longer needed.
 */
using System;

namespace ObreVik.Net
{
	public interface IDownloadClient : IDisposable
	{
		event Action<Exception, bool> DownloadFileCompleted;
		event Action<long, long> DownloadProgressChanged;
		event Action<byte[], Exception, bool> DownloadDataCompleted;

		void DownloadFileAsync(Uri aUrl, string aDownloadPath);
		void DownloadDataAsync(Uri aUrl);
	}
}
