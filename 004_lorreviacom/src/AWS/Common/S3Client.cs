using System.Net.Http;

namespace lorrevia.com.AWS.Common
{
    /// <summary>
    /// S3のRest APIを呼び出すクラス。
    /// <para>オブジェクトはパス形式(/[バケット名][キー])で指定する。</para>
    /// <para>接続先は AWSEnvironments.ini の Endpoints に定義したリージョンのS3エンドポイント("ホスト" または "ホスト:ポート")。</para>
    /// </summary>
    public class S3Client : AWSClient
    {
        /// <summary>
        /// サービス名"s3"
        /// </summary>
        private const string c_ServiceName = "s3";

        /// <summary>
        /// S3エンドポイントのFQDN
        /// </summary>
        private string m_FQDN;

        /// <summary>
        /// S3エンドポイントのポート番号
        /// </summary>
        private int m_Port;

        /// <summary>
        /// 完全修飾ドメイン名（FQDN：Fully Qualified Domain Name）
        /// </summary>
        public override string FQDN { get { return this.m_FQDN; } }

        /// <summary>
        /// ポート番号
        /// </summary>
        public override int Port { get { return this.m_Port; } }

        #region コンストラクタ部

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inAccessKey">AccessKey文字列</param>
        /// <param name="inSecretAccessKey">SecretAccessKey文字列</param>
        /// <param name="inSystemName">AWSのシステム名(リージョン)</param>
        /// <param name="inUseMetaData_SecurityCredentials">EC2 インスタンスメタデータの IAM セキュリティ認証情報を使用するか</param>
        /// <param name="inHttpTimeoutMilliseconds">HttpTimeout値（ミリ秒）</param>
        public S3Client(string inAccessKey, string inSecretAccessKey, string inSystemName, bool inUseMetaData_SecurityCredentials, int inHttpTimeoutMilliseconds)
            : base(AuthDateTimeTypeCode.ISO8601, null, inUseMetaData_SecurityCredentials, inAccessKey, inSecretAccessKey, inSystemName, c_ServiceName, inHttpTimeoutMilliseconds)
        {
            // Endpoints にないリージョンは AWSClient の既定(s3.[リージョン].amazonaws.com:443)
            this.m_FQDN = base.FQDN;
            this.m_Port = base.Port;

            var wAWSEndpoint = AWSEndpoint.GetAWSEndpoint(inSystemName);
            if (wAWSEndpoint == null) return;

            var wEndpoint = wAWSEndpoint.S3Endpoint;
            var wIndex = wEndpoint.LastIndexOf(':');
            if (wIndex < 0)
            {
                this.m_FQDN = wEndpoint;
                return;
            }
            this.m_FQDN = wEndpoint.Substring(0, wIndex);
            this.m_Port = int.Parse(wEndpoint.Substring(wIndex + 1));
        }

        #endregion

        #region 標準メソッド部

        /// <summary>
        /// オブジェクトを取得する。
        /// </summary>
        /// <param name="inBucketName">バケット名</param>
        /// <param name="inKey">キー("/"で始まる)</param>
        /// <returns>an S3ResultInfo (404 はそのまま返す)</returns>
        public S3ResultInfo Get(string inBucketName, string inKey)
        {
            var wUri = "/" + inBucketName + inKey;
            this.SetSignature(HttpMethod.Get, wUri, null, null, null);
            return new S3ResultInfo(base.Get(this.GetUri(wUri, null)));
        }

        /// <summary>
        /// オブジェクトを格納する。
        /// </summary>
        /// <param name="inBucketName">バケット名</param>
        /// <param name="inKey">キー("/"で始まる)</param>
        /// <param name="inBytes">格納するデータ</param>
        /// <returns>an S3ResultInfo</returns>
        public S3ResultInfo Put(string inBucketName, string inKey, byte[] inBytes)
        {
            var wUri = "/" + inBucketName + inKey;
            this.SetSignature(HttpMethod.Put, wUri, null, null, inBytes);
            using (var wContent = new ByteArrayContent(inBytes))
            {
                return new S3ResultInfo(base.Put(this.GetUri(wUri, null), wContent));
            }
        }

        #endregion
    }
}
