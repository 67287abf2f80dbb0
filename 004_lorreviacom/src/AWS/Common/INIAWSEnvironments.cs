/*
 * Loads AWS settings from AWSEnvironments.ini once and serves them through a single shared
 * instance. The settings are HTTP timeouts for EC2, S3 and RDS, where and how often to fetch
 * instance-metadata credentials, and a list of endpoint entries. Each reader call gets a fallback
 * value, and the endpoint list falls back to a built-in list when the Endpoints setting has no
 * entries. Values are read only in the private constructor, so changes to the file after first
 * access are not seen.
 */
using System.Collections.Generic;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.AWS.Common
{

    /// <summary>
    /// AWSの環境設定ファイルAWSEnvironments.iniを公開する。
    /// </summary>
    public class INIAWSEnvironments
    {
        /// <summary>
        /// Holds the single instance, created lazily by INIInstance.
        /// </summary>
        private static INIAWSEnvironments s_INIAWSEnvironments;

        /// <summary>
        /// AWSの環境設定ファイルのキー文字列"EC2_HTTPTimeoutMilliseconds"
        /// </summary>
        private const string c_EC2_HTTPTimeoutMilliseconds = "EC2_HTTPTimeoutMilliseconds";

        /// <summary>
        /// AWSの環境設定ファイルのキー文字列"S3_HTTPTimeoutMilliseconds"
        /// </summary>
        private const string c_S3_HTTPTimeoutMilliseconds = "S3_HTTPTimeoutMilliseconds";

        /// <summary>
        /// AWSの環境設定ファイルのキー文字列"RDS_HTTPTimeoutMilliseconds"
        /// </summary>
        private const string c_RDS_HTTPTimeoutMilliseconds = "RDS_HTTPTimeoutMilliseconds";

        /// <summary>
        /// AWSの環境設定ファイルのキー文字列"EC2InstanceMetaData_FQDN"
        /// </summary>
        private const string c_EC2InstanceMetaData_FQDN = "EC2InstanceMetaData_FQDN";

        /// <summary>
        /// AWSの環境設定ファイルのキー文字列"EC2InstanceMetaData_Port"
        /// </summary>
        private const string c_EC2InstanceMetaData_Port = "EC2InstanceMetaData_Port";

        /// <summary>
        /// AWSの環境設定ファイルのキー文字列"EC2InstanceMetaData_SecurityCredentials_URI"
        /// </summary>
        private const string c_EC2InstanceMetaData_SecurityCredentials_URI = "EC2InstanceMetaData_SecurityCredentials_URI";

        /// <summary>
        /// AWSの環境設定ファイルのキー文字列"EC2InstanceMetaData_SecurityCredentials_CycleSeconds"
        /// </summary>
        private const string c_EC2InstanceMetaData_SecurityCredentials_CycleSeconds = "EC2InstanceMetaData_SecurityCredentials_CycleSeconds";

        /// <summary>
        /// AWSの環境設定ファイルのキー文字列"EC2InstanceMetaData_HTTPTimeoutMilliseconds"
        /// </summary>
        private const string c_EC2InstanceMetaData_HTTPTimeoutMilliseconds = "EC2InstanceMetaData_HTTPTimeoutMilliseconds";

        /// <summary>
        /// AWSの環境設定ファイルのキー文字列"Endpoints"
        /// </summary>
        private const string c_Endpoints = "Endpoints";

        /// <summary>
        /// AWSの環境情報を公開する。
        /// </summary>
        public static INIAWSEnvironments INIInstance
        {
            get
            {
                // The file is read on first access only, and every later access returns the same
                // object.
                if (s_INIAWSEnvironments == null)
                {
                    s_INIAWSEnvironments = new INIAWSEnvironments();
                }
                return s_INIAWSEnvironments;
            }
        }

        /// <summary>
        /// AWS EC2サービスlのHttpTimeout値（ミリ秒）を公開する。
        /// </summary>
        public int EC2_HttpTimeoutMilliseconds { get; private set; }

        /// <summary>
        /// AWS S3サービスlのHttpTimeout値（ミリ秒）を公開する。
        /// </summary>
        public int S3_HttpTimeoutMilliseconds { get; private set; }

        /// <summary>
        /// AWS RDSサービスlのHttpTimeout値（ミリ秒）を公開する。
        /// </summary>
        public int RDS_HttpTimeoutMilliseconds { get; private set; }

        /// <summary>
        /// EC2 インスタンスメタデータの完全修飾ドメイン名（FQDN：Fully Qualified Domain Name）を公開する。
        /// </summary>
        public string EC2InstanceMetaData_FQDN { get; private set; }

        /// <summary>
        /// EC2 インスタンスメタデータ ポート番号
        /// </summary>
        public int EC2InstanceMetaData_Port { get; private set; }

        /// <summary>
        /// EC2 インスタンスメタデータ IAM セキュリティ認証情報ドキュメント URI
        /// </summary>
        public string EC2InstanceMetaData_SecurityCredentials_URI { get; private set; }

        /// <summary>
        /// EC2 インスタンスメタデータ インスタンス プロファイル認証情報更新サイクル
        /// </summary>
        public int EC2InstanceMetaData_SecurityCredentials_CycleSeconds { get; private set; }

        /// <summary>
        /// EC2 インスタンスメタデータサービスlのHttpTimeout値（ミリ秒）を公開する。
        /// </summary>
        public int EC2InstanceMetaData_HTTPTimeoutMilliseconds { get; private set; }

        /// <summary>
        /// AWSのEndpoint情報を公開する。
        /// </summary>
        public string[] Endpoints { get; private set; }

        /// <summary>
        /// 隠しコンストラクタ。
        /// </summary>
        private INIAWSEnvironments()
        {
            // Every setting below is read from this one INIFile, indexed by the key constants
            // above.
            var wINIFile = new INIFile(AWSEnvironments.BRGEnvironments.INIFileFolderPath, "AWSEnvironments.ini", false, false);
            // The argument to each reader call is its fallback value: 90000 ms for EC2 and S3, and
            // 120000 ms for RDS.
            this.EC2_HttpTimeoutMilliseconds = wINIFile[c_EC2_HTTPTimeoutMilliseconds].GetIntSingleValue(90000);
            this.S3_HttpTimeoutMilliseconds = wINIFile[c_S3_HTTPTimeoutMilliseconds].GetIntSingleValue(90000);
            this.RDS_HttpTimeoutMilliseconds = wINIFile[c_RDS_HTTPTimeoutMilliseconds].GetIntSingleValue(120000);
            // By default the metadata host and port point to the link-local EC2 instance metadata
            // service over plain HTTP on port 80. The URI default is the security-credentials path
            // of that service.
            this.EC2InstanceMetaData_FQDN = wINIFile[c_EC2InstanceMetaData_FQDN].GetStringSingleValue("169.254.169.254");
            this.EC2InstanceMetaData_Port = wINIFile[c_EC2InstanceMetaData_Port].GetIntSingleValue(80);
            this.EC2InstanceMetaData_SecurityCredentials_URI = wINIFile[c_EC2InstanceMetaData_SecurityCredentials_URI].GetStringSingleValue("/latest/meta-data/iam/security-credentials/");
            // The refresh cycle defaults to 150 seconds. This class only stores the value.
            this.EC2InstanceMetaData_SecurityCredentials_CycleSeconds = wINIFile[c_EC2InstanceMetaData_SecurityCredentials_CycleSeconds].GetIntSingleValue(150);
            this.EC2InstanceMetaData_HTTPTimeoutMilliseconds = wINIFile[c_EC2InstanceMetaData_HTTPTimeoutMilliseconds].GetIntSingleValue(90000);
            // Params holds the raw entries of the Endpoints setting as strings. When it is empty,
            // the 18 built-in entries are used instead, so any list in the file replaces the
            // defaults entirely rather than adding to them.
            this.Endpoints = wINIFile[c_Endpoints].Params;
            if (this.Endpoints.Length == 0)
            {
                this.Endpoints = doGetDefaultEndpoints();
            }
        }

        private string[] doGetDefaultEndpoints()
        {
            // Each entry is one comma-separated string with two to four fields: a display name, a
            // region code, and on some entries a True/False flag and a host name. This class does
            // not split them.
            return new List<string>
            {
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
                "South America (Sao Paulo),sa-east-1"
            }.ToArray();
        }
    }
}
