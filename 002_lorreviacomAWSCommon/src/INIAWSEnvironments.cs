/*
 * Loads AWS settings once from AWSEnvironments.ini and exposes them through a single instance
 * created on first access. The private constructor is reached only through INIInstance. It first
 * goes through AWSEnvironments.BRGEnvironments for the INI folder, then reads the service HTTP
 * timeouts, the EC2 instance metadata host, port, credentials path, cycle and timeout, and the
 * endpoint list. Each read passes a fallback value. AWSEndpoint parses and caches the endpoint
 * lines, so edits to the file after the first read are not picked up.
 */
using System.Collections.Generic;
using System.Linq;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.AWS.Common {
	public class INIAWSEnvironments {
		private static INIAWSEnvironments s_INIAWSEnvironments;
		public static INIAWSEnvironments INIInstance {
			get {
				if (INIAWSEnvironments.s_INIAWSEnvironments == null) {
					INIAWSEnvironments.s_INIAWSEnvironments = new INIAWSEnvironments();
				}
				return INIAWSEnvironments.s_INIAWSEnvironments;
			}
		}
		private const string c_EC2_HTTPTimeoutMilliseconds = "EC2_HTTPTimeoutMilliseconds";
		private const string c_S3_HTTPTimeoutMilliseconds = "S3_HTTPTimeoutMilliseconds";
		private const string c_RDS_HTTPTimeoutMilliseconds = "RDS_HTTPTimeoutMilliseconds";
		private const string c_EC2InstanceMetaData_FQDN = "EC2InstanceMetaData_FQDN";
		private const string c_EC2InstanceMetaData_Port = "EC2InstanceMetaData_Port";
		private const string c_EC2InstanceMetaData_SecurityCredentials_URI = "EC2InstanceMetaData_SecurityCredentials_URI";
		private const string c_EC2InstanceMetaData_SecurityCredentials_CycleSeconds = "EC2InstanceMetaData_SecurityCredentials_CycleSeconds";
		private const string c_EC2InstanceMetaData_HTTPTimeoutMilliseconds = "EC2InstanceMetaData_HTTPTimeoutMilliseconds";
		private const string c_Endpoints = "Endpoints";
		public int EC2_HttpTimeoutMilliseconds { get; private set; }
		public int S3_HttpTimeoutMilliseconds { get; private set; }
		public int RDS_HttpTimeoutMilliseconds { get; private set; }
		public string EC2InstanceMetaData_FQDN { get; private set; }
		public int EC2InstanceMetaData_Port { get; private set; }
		public string EC2InstanceMetaData_SecurityCredentials_URI { get; private set; }
		/// <summary>
		/// Given in seconds, unlike the other timing settings here, which are in milliseconds.
		/// </summary>
		public int EC2InstanceMetaData_SecurityCredentials_CycleSeconds { get; private set; }
		public int EC2InstanceMetaData_HTTPTimeoutMilliseconds { get; private set; }
		/// <summary>
		/// Raw lines in the order display name, system name, optional S3Standard flag and optional
		/// S3 endpoint, as AWSEndpoint's CSVString setter reads them.
		/// </summary>
		public string[] Endpoints { get; private set; }
		private INIAWSEnvironments() {
			INIFile iniFile = new INIFile(AWSEnvironments.BRGEnvironments.INIFileFolderPath, "AWSEnvironments.ini", false, false);
			this.EC2_HttpTimeoutMilliseconds = iniFile[INIAWSEnvironments.c_EC2_HTTPTimeoutMilliseconds].GetIntSingleValue(90000);
			this.S3_HttpTimeoutMilliseconds = iniFile[INIAWSEnvironments.c_S3_HTTPTimeoutMilliseconds].GetIntSingleValue(90000);
			this.RDS_HttpTimeoutMilliseconds = iniFile[INIAWSEnvironments.c_RDS_HTTPTimeoutMilliseconds].GetIntSingleValue(120000);
			this.EC2InstanceMetaData_FQDN = iniFile[INIAWSEnvironments.c_EC2InstanceMetaData_FQDN].GetStringSingleValue("169.254.169.254");
			this.EC2InstanceMetaData_Port = iniFile[INIAWSEnvironments.c_EC2InstanceMetaData_Port].GetIntSingleValue(80);
			this.EC2InstanceMetaData_SecurityCredentials_URI = iniFile[INIAWSEnvironments.c_EC2InstanceMetaData_SecurityCredentials_URI].GetStringSingleValue("/latest/meta-data/iam/security-credentials/");
			this.EC2InstanceMetaData_SecurityCredentials_CycleSeconds = iniFile[INIAWSEnvironments.c_EC2InstanceMetaData_SecurityCredentials_CycleSeconds].GetIntSingleValue(150);
			this.EC2InstanceMetaData_HTTPTimeoutMilliseconds = iniFile[INIAWSEnvironments.c_EC2InstanceMetaData_HTTPTimeoutMilliseconds].GetIntSingleValue(90000);
			// Each Params entry of the Endpoints key becomes one line. Only an empty result
			// switches to the built-in list, so listing any endpoint in the file replaces all
			// defaults rather than adding to them.
			this.Endpoints = iniFile[INIAWSEnvironments.c_Endpoints].Params;
			if (this.Endpoints.Length == 0) {
				this.Endpoints = this.doGetDefaultEndpoints();
			}
		}

		private string[] doGetDefaultEndpoints() {
			// Two-field entries get S3Standard true and a built S3 host. us-east-1 supplies its
			// own host. The Osaka and both China entries set False, so they are left out of
			// AWSEndpoint.AWSEndpoints_S3Standard.
			return new List<string>() {
					"US East (Ohio),us-east-2",
					"US East (N. Virginia),us-east-1,True,s3-external-1.amazonaws.com",
					"US West (N. California),us-west-1",
					"US West (Oregon),us-west-2",
					"Canada (Central),ca-central-1",
					"Asia Pacific (Mumbai),ap-south-1",
					"Asia Pacific (Osaka),ap-northeast-3,False",
					"Asia Pacific (Seoul),ap-northeast-2",
					"Asia Pacific (Singapore),ap-southeast-1",
					"Asia Pacific (Sydney),ap-southeast-2",
					"Asia Pacific (Tokyo),ap-northeast-1",
					"China (Beijing),cn-north-1,False,s3.cn-north-1.amazonaws.com.cn",
					"China (Ningxia),cn-northwest-1,False,s3.cn-northwest-1.amazonaws.com.cn",
					"EU (Frankfurt),eu-central-1",
					"EU (Ireland),eu-west-1",
					"EU (London),eu-west-2",
					"EU (Paris),eu-west-3",
					"South America (Sao Paulo),sa-east-1",
			}.ToArray();
		}
	}
}
