/*
 * Tests whether a TCP connection to a host and port succeeds within a timeout. It reports the
 * outcome as a message and records the elapsed milliseconds. Check starts an asynchronous connect
 * whose callback sets an event. If the wait runs out, it closes the client and throws a timeout
 * exception that the first catch turns into the timeout message. Otherwise EndConnect completes
 * the connect and rethrows any connection error, which the general catch reports.
 */
using System;
using System.Net.Sockets;
using System.Threading;

namespace lorrevia.com.Bridge.Common
{
	public class TCPPortCheck
	{
		private ManualResetEvent m_ManualResetEvent;
		public string FQDN
		{
			get;
			private set;
		}
		public int PortNumber
		{
			get;
			private set;
		}
		public int TimeoutMilliseconds
		{
			get;
			private set;
		}
		/// <summary>
		/// Defaults to a 30000 ms (30 second) timeout.
		/// </summary>
		public TCPPortCheck(string inFQDN, int inPortNumber)
			: this(inFQDN, inPortNumber, 30000)
		{
		}
		public TCPPortCheck(string inFQDN, int inPortNumber, int inTimeoutMilliseconds)
		{
			this.FQDN = inFQDN;
			this.PortNumber = inPortNumber;
			this.TimeoutMilliseconds = inTimeoutMilliseconds;
			this.ResultMessage = string.Empty;
			// -1 means no time was measured; only a successful connect sets a real value.
			this.RoundTripTime = -1.0;
			m_ManualResetEvent = new ManualResetEvent(false);
		}

		public string ResultMessage
		{
			get;
			private set;
		}
		public double RoundTripTime
		{
			get;
			private set;
		}
		public bool Check()
		{
			this.ResultMessage = string.Empty;
			this.RoundTripTime = -1.0;
			try
			{
				UTCDateTime tmpBefore = UTCDateTime.NowDateTime;
				using (TcpClient tmpTcpClient = new TcpClient())
				{
					tmpTcpClient.SendTimeout = this.TimeoutMilliseconds;
					tmpTcpClient.ReceiveTimeout = this.TimeoutMilliseconds;
					m_ManualResetEvent.Reset();
					// The callback runs on both success and failure, so a refused connection also
					// wakes the wait, and EndConnect then throws.
					IAsyncResult tmpIAsyncResult = tmpTcpClient.BeginConnect(this.FQDN, this.PortNumber, this.doConnectCallBack, tmpTcpClient);
					if (m_ManualResetEvent.WaitOne(this.TimeoutMilliseconds) == false)
					{
						tmpTcpClient.Close();
						throw new ApplicationException("Timeout");
					}
					tmpTcpClient.EndConnect(tmpIAsyncResult);
					TimeSpan tmpTimeSpan = UTCDateTime.NowDateTime.DateTime - tmpBefore.DateTime;
					this.RoundTripTime = tmpTimeSpan.TotalMilliseconds;
				}
				this.ResultMessage = string.Format("TCP Port Connected [{0}:{1}]", this.FQDN, this.PortNumber.ToString());
				return true;
			}
			catch (ApplicationException)
			{
				this.ResultMessage = string.Format("TCP Port Connection Timeout [{0}:{1}]", this.FQDN, this.PortNumber.ToString());
				return false;
			}
			catch (Exception tmpException)
			{
				// Argument {0} is the newline, so the exception message appears on its own line
				// after the host and port.
				this.ResultMessage = string.Format("Exception occurred [{1}:{2}]{0}{3}", System.Environment.NewLine, this.FQDN, this.PortNumber.ToString(), tmpException.Message);
				return false;
			}
		}
		private void doConnectCallBack(IAsyncResult result)
		{
			m_ManualResetEvent.Set();
		}

	}
}
