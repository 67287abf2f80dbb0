using System;
using System.Net.NetworkInformation;

namespace lorrevia.com.Bridge.Common
{
	/// <summary>
	/// Checks that a host answers an ICMP echo within the timeout; same shape as TCPPortCheck.
	/// </summary>
	public class PingCheck
	{
		public string FQDN
		{
			get;
			private set;
		}
		public int TimeoutMilliseconds
		{
			get;
			private set;
		}
		public PingCheck(string inFQDN, int inTimeoutMilliseconds)
		{
			this.FQDN = inFQDN;
			this.TimeoutMilliseconds = inTimeoutMilliseconds;
			this.ResultMessage = string.Empty;
			this.RoundTripTime = -1.0;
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
		/// <summary>
		/// Returns true when the host replies with Success within the timeout. ResultMessage and
		/// RoundTripTime describe the outcome, and RoundTripTime stays -1 when the check fails.
		/// </summary>
		public bool Check()
		{
			this.ResultMessage = string.Empty;
			this.RoundTripTime = -1.0;
			try
			{
				using (Ping tmpPing = new Ping())
				{
					PingReply tmpPingReply = tmpPing.Send(this.FQDN, this.TimeoutMilliseconds);
					if (tmpPingReply.Status != IPStatus.Success)
					{
						this.ResultMessage = string.Format("Ping {0} [{1}]", tmpPingReply.Status.ToString(), this.FQDN);
						return false;
					}
					this.RoundTripTime = tmpPingReply.RoundtripTime;
				}
				this.ResultMessage = string.Format("Ping Success [{0}]", this.FQDN);
				return true;
			}
			catch (Exception tmpException)
			{
				this.ResultMessage = string.Format("Exception occurred [{1}]{0}{2}", System.Environment.NewLine, this.FQDN, tmpException.Message);
				return false;
			}
		}
	}
}
