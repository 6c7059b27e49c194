/*
 * Wraps a WebClient whose requests carry a per-instance timeout, and re-raises its asynchronous
 * file, data and progress events as plain Action events. The constructor creates the inner client
 * from the static Timeout value and subscribes its handlers. Download calls forward to that client
 * and return silently once Dispose has set it to null. The completion handlers pass listeners only
 * the error, the cancelled flag and, for data downloads, the bytes.
 */
using System;
using System.ComponentModel;
using System.Net;

namespace ObreVik.Net
{
	public class DownloadClient : IDisposable, IDownloadClient
	{
		/// <summary>
		/// Overrides request creation so that each request gets this client's timeout, converted
		/// from seconds to milliseconds.
		/// </summary>
		protected class InternalWebClient : WebClient
		{
			private readonly int m_Timeout;

			public InternalWebClient(int aTimeout)
			{
				m_Timeout = aTimeout;
			}

			protected override WebRequest GetWebRequest(Uri aAddress)
			{
				WebRequest _WebRequest = base.GetWebRequest(aAddress);
				// The timeout is in seconds, so 30 becomes 30000 ms; ReadWriteTimeout is set only
				// on HTTP requests, because the base WebRequest type has no such property.
				_WebRequest.Timeout = m_Timeout * 1000;

				HttpWebRequest _HTTPWebRequest = _WebRequest as HttpWebRequest;
				if (_HTTPWebRequest != null)
				{
					_HTTPWebRequest.ReadWriteTimeout = m_Timeout * 1000;
				}

				return _WebRequest;
			}
		}

		/// <summary>
		/// Read once in each constructor call, so changing it affects only clients created
		/// afterwards.
		/// </summary>
		public static int Timeout = 30;

		public event Action<Exception, bool> DownloadFileCompleted;

		public event Action<long, long> DownloadProgressChanged;

		public event Action<byte[], Exception, bool> DownloadDataCompleted;

		protected InternalWebClient m_Client;

		public DownloadClient()
		{
			m_Client = new InternalWebClient(Timeout);
			m_Client.DownloadFileCompleted += OnDownloadFileCompleted;
			m_Client.DownloadProgressChanged += OnDownloadProgressChanged;
			m_Client.DownloadDataCompleted += OnDownloadDataCompleted;
		}

		public void DownloadFileAsync(Uri aUrl, string aDownloadPath)
		{
			if (m_Client == null)
			{
				return;
			}
			m_Client.DownloadFileAsync(aUrl, aDownloadPath);
		}

		public void DownloadDataAsync(Uri aUrl)
		{
			if (m_Client == null)
			{
				return;
			}
			m_Client.DownloadDataAsync(aUrl);
		}

		public void Dispose()
		{
			if (m_Client == null)
			{
				return;
			}
			m_Client.Dispose();
			m_Client.DownloadFileCompleted -= OnDownloadFileCompleted;
			m_Client.DownloadProgressChanged -= OnDownloadProgressChanged;
			m_Client.DownloadDataCompleted -= OnDownloadDataCompleted;
			// With the handlers detached and the field cleared, later download calls and repeated
			// Dispose calls return without doing anything.
			m_Client = null;
		}

		private void OnDownloadFileCompleted(object aSender, AsyncCompletedEventArgs aEvent)
		{
			if (DownloadFileCompleted != null)
			{
				DownloadFileCompleted(aEvent.Error, aEvent.Cancelled);
			}
		}

		private void OnDownloadProgressChanged(object aSender, DownloadProgressChangedEventArgs aEvent)
		{
			if (DownloadProgressChanged != null)
			{
				DownloadProgressChanged(aEvent.BytesReceived, aEvent.TotalBytesToReceive);
			}
		}

		private void OnDownloadDataCompleted(object aSender, DownloadDataCompletedEventArgs aEvent)
		{
			if (DownloadDataCompleted != null)
			{
				// On an error or a cancel, Result is not read here, as its getter throws then.
				// Handlers receive null data with the error and the cancelled flag.
				DownloadDataCompleted(aEvent.Error != null || aEvent.Cancelled ? null : aEvent.Result, aEvent.Error, aEvent.Cancelled);
			}
		}
	}
}
