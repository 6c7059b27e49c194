/*
 * Tests DownloadClient against local files, so no network is involved. xUnit builds a new instance
 * for each test, and each instance creates a fresh temporary folder holding a five-character
 * source file; Dispose deletes that folder and its contents. Completion handlers set the shared
 * event m_Done. Each test waits on that event for up to ten seconds and resets it before using the
 * same client for a second download.
 */
using System;
using System.IO;
using System.Threading;
using ObreVik.Net;
using Xunit;

namespace ObreVik.Tests
{
	public class DownloadClientTests : IDisposable
	{
		/// <summary>
		/// A new GUID name for each instance stops tests from sharing each other's folders.
		/// </summary>
		private readonly string m_Folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
		private readonly ManualResetEvent m_Done = new ManualResetEvent(false);

		public DownloadClientTests()
		{
			Directory.CreateDirectory(m_Folder);
			File.WriteAllText(Path.Combine(m_Folder, "source.txt"), "hello");
		}

		public void Dispose()
		{
			Directory.Delete(m_Folder, true);
		}

		private Uri Source(string aName)
		{
			// The folder path is absolute, so this gives a file URI for a name inside it, whether
			// or not that file exists.
			return new Uri(Path.Combine(m_Folder, aName));
		}

		[Fact]
		public void DownloadFileAsync_CopiesTheSourceReportingProgressThenAnErrorForAMissingOne()
		{
			string _Target = Path.Combine(m_Folder, "target.txt");
			long _Received = 0, _Total = 0;
			Exception _Error = null;
			using (DownloadClient _Client = new DownloadClient())
			{
				_Client.DownloadProgressChanged += (aReceived, aTotal) => { _Received = aReceived; _Total = aTotal; };
				_Client.DownloadFileCompleted += (aError, aCancelled) => { _Error = aError; m_Done.Set(); };
				_Client.DownloadFileAsync(Source("source.txt"), _Target);
				Assert.True(m_Done.WaitOne(10000));
				Assert.Null(_Error);
				Assert.Equal("hello", File.ReadAllText(_Target));
				// The source text has five ASCII characters, written as five bytes, so the last
				// progress report must give 5 for both received and total.
				Assert.Equal(5, _Received);
				Assert.Equal(5, _Total);

				// The event stays signalled after the first Set; without Reset the next WaitOne
				// would return at once.
				m_Done.Reset();
				_Client.DownloadFileAsync(Source("missing.txt"), Path.Combine(m_Folder, "other.txt"));
				Assert.True(m_Done.WaitOne(10000));
				// _Error still holds null from the first download, so this passes only if the
				// handler replaced it for the missing file.
				Assert.NotNull(_Error);
			}
		}

		[Fact]
		public void DownloadDataAsync_HandsOnTheDataOrNullDataWithTheError()
		{
			byte[] _Data = null;
			Exception _Error = null;
			// _Cancelled starts true, so the later false check proves the handler really wrote it.
			bool _Cancelled = true;
			using (DownloadClient _Client = new DownloadClient())
			{
				_Client.DownloadDataCompleted += (aData, aError, aCancelled) => { _Data = aData; _Error = aError; _Cancelled = aCancelled; m_Done.Set(); };
				_Client.DownloadDataAsync(Source("source.txt"));
				Assert.True(m_Done.WaitOne(10000));
				Assert.Equal(new byte[] { 104, 101, 108, 108, 111 }, _Data);
				Assert.Null(_Error);

				m_Done.Reset();
				_Client.DownloadDataAsync(Source("missing.txt"));
				Assert.True(m_Done.WaitOne(10000));
				// _Data still held the first download's bytes, so null here shows the handler
				// hands on null data together with the error.
				Assert.Null(_Data);
				Assert.NotNull(_Error);
				Assert.False(_Cancelled);
			}
		}

		[Fact]
		public void Dispose_StopsLaterDownloads()
		{
			string _Target = Path.Combine(m_Folder, "target.txt");
			DownloadClient _Client = new DownloadClient();
			_Client.Dispose();
			_Client.DownloadFileAsync(Source("source.txt"), _Target);
			_Client.DownloadDataAsync(Source("source.txt"));
			// No completion event is hooked, so the test sleeps half a second and then only checks
			// that no target file appeared.
			Thread.Sleep(500);
			Assert.False(File.Exists(_Target));
		}
	}
}
