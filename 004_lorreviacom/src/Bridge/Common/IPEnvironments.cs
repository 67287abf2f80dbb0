using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
namespace lorrevia.com.Bridge.Common
{
	public class IPEnvironments
	{
		private static string[] s_MyIPAddrs;
		public static string[] MyIPAddrs
		{
			get
			{
				// Built on first read and never refreshed, so addresses added or removed later are
				// not seen.
				if(s_MyIPAddrs == null)
				{
					List<string> tmpList = new List<string>();
					NetworkInterface[] tmpNetworkInterfaces = NetworkInterface.GetAllNetworkInterfaces();
					foreach (NetworkInterface tmpNetworkInterface in tmpNetworkInterfaces)
					{
						PhysicalAddress tmpPhysicalAddress = tmpNetworkInterface.GetPhysicalAddress();
						// The name is lowercased before the suffix test, so the match ignores
						// case.
						if(tmpNetworkInterface.Name.ToLower().EndsWith("loopback interface"))
						{
							continue;
						}
						foreach (IPAddressInformation tmpIPAddressInformation in tmpNetworkInterface.GetIPProperties().UnicastAddresses)
						{
							if (tmpIPAddressInformation.Address.AddressFamily != AddressFamily.InterNetwork)
							{
								continue;
							}
							string tmpIPAddr = tmpIPAddressInformation.Address.ToString();
							if (tmpIPAddr == "127.0.0.1")
							{
								continue;
							}
							tmpList.Add(tmpIPAddr);
						}
					}
					s_MyIPAddrs = tmpList.ToArray();
				}
				return s_MyIPAddrs;
			}
		}
		public static string GetIPAddr4Access(string inFQDN)
		{
			if (inFQDN == "127.0.0.1")
			{
				return inFQDN;
			}
			foreach (string tmpIPAddr in MyIPAddrs)
			{
				if (inFQDN == tmpIPAddr)
				{
					return "127.0.0.1";
				}
			}
			return inFQDN;
		}
		public static bool CheckIP(string inIPAddr)
		{
			byte[] tmpByteArray;
			if (doCheckIP(inIPAddr, out tmpByteArray) == false)
			{
				return false;
			}
			return true;
		}
		private static bool doCheckIP(string inIPAddr, out byte[] outBytes)
		{
			outBytes = new byte[4];
			string[] tmpStrings = inIPAddr.Split('.');
			if (tmpStrings.Length != 4)
			{
				return false;
			}
			bool tmpAllZero = true;
			for (int i = 0; i < 4; i++)
			{
				int tmpInt;
				if (int.TryParse(tmpStrings[i], out tmpInt) == false)
				{
					return false;
				}
				if (tmpInt < 0)
				{
					return false;
				}
				if (tmpInt > 0)
				{
					tmpAllZero = false;
					if (tmpInt > 255)
					{
						return false;
					}
				}
				outBytes[i] = (byte)tmpInt;
			}
			if (tmpAllZero == true)
			{
				return false;
			}
			return true;
		}

		public static bool CheckPrivateIP(string inIPAddr)
		{
			byte[] tmpByteArray;
			if (doCheckIP(inIPAddr, out tmpByteArray) == false)
			{
				return false;
			}
			return CheckPrivateIP(tmpByteArray);
		}

		public static int[] GetIPAddrInt(byte[] inIPAddressBytes)
		{
			return new int[]
				{
					 inIPAddressBytes[0]
					,inIPAddressBytes[1]
					,inIPAddressBytes[2]
					,inIPAddressBytes[3]
				};
		}
		public static bool CheckPrivateIP(byte[] inIPAddressBytes)
		{
			return CheckPrivateIP(GetIPAddrInt(inIPAddressBytes));
		}

		/// <summary>
		/// Reads only the first two elements, so the input must have at least two.
		/// </summary>
		public static bool CheckPrivateIP(int[] inIPAddress)
		{
			if (inIPAddress[0] == 10)
			{	//10.0.0.0/8
				return true;
			}
			else if (inIPAddress[0] == 172)
			{
				if ((inIPAddress[1] >= 16) && (inIPAddress[1] <= 31))
				{	//172.16.0.0／12
					return true;
				}
			}
			else if (inIPAddress[0] == 192)
			{
				if (inIPAddress[1] == 168)
				{	//192.168.0.0／16
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// True for a first octet from 224 to 239.
		/// </summary>
		public static bool IsClassD(int[] inIPAddress)
		{
			if (inIPAddress[0] < 224)
			{
				return false;
			}
			else if (inIPAddress[0] < 240)
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// True for any first octet of 240 or higher.
		/// </summary>
		public static bool IsClassE(int[] inIPAddress)
		{
			if (inIPAddress[0] < 240)
			{
				return false;
			}
			return true;
		}

		public static bool CheckIPMask(string inIP, string inNetwork, string inMask)
		{
			uint[] tmpIP = doGetIPs_Int(inIP);
			if(tmpIP == null)
			{
				return false;
			}
			uint[] tmpNetwork = doGetIPs_Int(inNetwork);
			if (tmpNetwork == null)
			{
				return false;
			}
			uint[] tmpMask = doGetIPs_Int(inMask);
			if (tmpMask == null)
			{
				return false;
			}
			for (int i = 0; i < 4; i++)
			{
				if(tmpNetwork[i] != (tmpIP[i] & tmpMask[i]))
				{
					return false;
				}
			}
			return true;
		}
		/// <summary>
		/// Returns null when the string does not split into exactly four parts or a part is not an
		/// unsigned integer.
		/// </summary>
		private static uint[] doGetIPs_Int(string inIPString)
		{
			string[] tmpStrings = inIPString.Split('.');
			if (tmpStrings.Length != 4)
			{
				return null;
			}
			uint[] tmpInt4 = new uint[4];
			for (int i = 0; i < 4; i++)
			{
				if (uint.TryParse(tmpStrings[i], out tmpInt4[i]) == false)
				{
					return null;
				}
			}
			return tmpInt4;
		}

	}
}
