using System;
using System.Net.NetworkInformation;

namespace lorrevia.com.Bridge.Common
{
	/// <summary>
	/// Checks that a host answers an ICMP echo within the timeout.
	/// </summary>
	public class PingCheck
	{
		private string m_FQDN;
		private int m_TimeoutMilliseconds;

		public PingCheck(string inFQDN, int inTimeoutMilliseconds)
		{
			m_FQDN = inFQDN;
			m_TimeoutMilliseconds = inTimeoutMilliseconds;
		}

		/// <summary>
		/// Returns true when the host replies with Success within the timeout.
		/// </summary>
		public bool Check()
		{
			try
			{
				using (Ping tmpPing = new Ping())
				{
					return tmpPing.Send(m_FQDN, m_TimeoutMilliseconds).Status == IPStatus.Success;
				}
			}
			catch (Exception)
			{
				return false;
			}
		}
	}
}
