/*
 * Holds one database server entry: a lowercased key with principal and mirror addresses, read from
 * or written as a three-field CSV line. It builds Data Source strings for a port, either the
 * principal alone or the principal with a failover partner, and caches each one with the port it
 * was built for. A rebuild is double-checked under a WaitMutex named after the server key. An
 * address that belongs to a non-loopback interface of this machine is replaced by 127.0.0.1.
 */
using System;
using System.Net.NetworkInformation;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.Bridge.DB
{
	public class INIDBEnvironments_Server {

		private string m_ServerKey;
		public string ServerKey{
			get{ return m_ServerKey; }
			// Lowercased so that it compares equal to the lowercased keys produced by
			// DBConnectionSQL.GetServerKey.
			set{ m_ServerKey = value.ToLower(); }
		}

		private string m_PrincipalServer_IP;
		public string PrincipalServer_IP{
			get{ return m_PrincipalServer_IP; }
			set{ m_PrincipalServer_IP = value; }
		}

		private string m_MirrorServer_IP;
		public string MirrorServer_IP{
			get{ return m_MirrorServer_IP; }
			set{ m_MirrorServer_IP = value; }
		}

		public INIDBEnvironments_Server(){
			m_ServerKey = string.Empty;
			m_PrincipalServer_IP = string.Empty;
			m_MirrorServer_IP = string.Empty;
		}

		public INIDBEnvironments_Server( string inCSVString ){
			CSVString = inCSVString;
		}

		public string CSVString{
			get{
				CSV aCSV = new CSV( 3 );
				aCSV[0] = m_ServerKey;
				aCSV[1] = m_PrincipalServer_IP;
				aCSV[2] = m_MirrorServer_IP;
				return aCSV.Plain;
			}
			// Any item count other than three throws DBUserException. The key is lowercased just
			// as the ServerKey setter does.
			set{
				CSV aCSV = new CSV( value, CSV.StringStyle.Plain );
				if( aCSV.Items.Length != 3 ) throw new DBUserException( "Invalid CSV Item Number:"+value );
				m_ServerKey = aCSV[0].ToLower();
				m_PrincipalServer_IP = aCSV[1];
				m_MirrorServer_IP = aCSV[2];
			}
		}

		private string m_DBConnectSource_PortString;
		private string m_DBConnectSource;
		public string GetDBConnectSource( string inPortString ){
			// The cache holds one port only, so a call with a different port rebuilds and replaces
			// it.
			if( !CheckChangeDBConnectSource( inPortString ) ) return m_DBConnectSource;
			using ( WaitMutex wMutex = new WaitMutex( "lorrevia.com.Bridge.DB.INIDBEnvironments_Server.DBConnectIP."+m_ServerKey ) ){
				// Checked again inside the mutex because another thread may have built the source
				// while this one waited.
				if( !CheckChangeDBConnectSource( inPortString ) ) return m_DBConnectSource;
				// The source is stored before the port, so a thread on the fast path that sees the
				// new port also sees its source.
				m_DBConnectSource = GetConnectionSource( m_PrincipalServer_IP, inPortString );
				m_DBConnectSource_PortString = inPortString;
				return m_DBConnectSource;
			}
		}

		private bool CheckChangeDBConnectSource( string inPortString ){
			if( m_DBConnectSource_PortString == null ) return true;
			if( m_DBConnectSource_PortString != inPortString ) return true;
			return false;
		}

		public static string GetConnectionSource( string inFQDN, string inPortString ){
			NetworkInterface[] aNetIFS = NetworkInterface.GetAllNetworkInterfaces();
			foreach( NetworkInterface aNetIF in aNetIFS ){
				if( !aNetIF.Name.ToLower().EndsWith( "loopback interface" ) ){
					UnicastIPAddressInformationCollection aUniCastIPAIC = aNetIF.GetIPProperties().UnicastAddresses;
					foreach( UnicastIPAddressInformation aUniCastIPAI in aUniCastIPAIC ){
						if( aUniCastIPAI.Address.ToString() == inFQDN ){
							return "127.0.0.1,"+inPortString;
						}
					}
				}
			}
			return inFQDN+","+inPortString;
		}

		private string m_DBConnectSourceWithFailoverPartner_PortString;
		private string m_DBConnectSourceWithFailoverPartner;
		public string GetDBConnectSourceWithFailoverPartner( string inPortString ){
			if( !CheckChangeDBConnectSourceWithFailoverPartner( inPortString ) ) return m_DBConnectSourceWithFailoverPartner; 
			using ( WaitMutex wMutex = new WaitMutex( "lorrevia.com.Bridge.DB.INIDBEnvironments_Server.DBConnectIPWithFailoverPartner."+m_ServerKey ) ){
				if( !CheckChangeDBConnectSourceWithFailoverPartner( inPortString ) ) return m_DBConnectSourceWithFailoverPartner; 
				string aPrincipalServer = GetConnectionSource( m_PrincipalServer_IP, inPortString );
				string aMirrorServer = GetConnectionSource( m_MirrorServer_IP, inPortString );
				m_DBConnectSourceWithFailoverPartner = string.Format( "{0}; failover partner={1}", aPrincipalServer, aMirrorServer );
				m_DBConnectSourceWithFailoverPartner_PortString = inPortString;
				return m_DBConnectSourceWithFailoverPartner;
			}
		}

		private bool CheckChangeDBConnectSourceWithFailoverPartner( string inPortString ){
			if( m_DBConnectSourceWithFailoverPartner_PortString == null ) return true;
			if( m_DBConnectSourceWithFailoverPartner_PortString != inPortString ) return true;
			return false;
		}

	}
}
