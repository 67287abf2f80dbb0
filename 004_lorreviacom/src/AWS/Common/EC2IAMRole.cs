/*
 * Reads temporary AWS credentials from the EC2 instance metadata service over HTTP and keeps one
 * shared object for them. GetEC2IAMRole creates that object once, under a WaitMutex with process
 * range. The private constructor builds the HttpClient and the role-list URL from
 * INIAWSEnvironments settings. Reading SecurityCredentials calls doRefresh when nothing is cached,
 * or when the cached set is within CycleSeconds of its Expiration. doRefresh makes two GETs in
 * order: doRefresh_GetURLString reads the role name from RoleNameUri and appends it to the URL,
 * and the credentials JSON at that URL is parsed and cached in m_SecurityCredentials.
 */
using System;
using System.Net;
using System.Net.Http;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.AWS.Common
{
    /// <summary>
    /// EC2 IAM ROLE。
    /// </summary>
    /// <remarks>
    /// <para>
    /// EC2 IAM ROLE は、インスタンスメタデータへ HTTPクライアントからアクセスして取得する仕様のため、EC2 インスタンス以外からはアクセスできません。
    /// EC2 IAM ROLE が機能しない場合は、EC2 インスタンス上で実行しているかご確認ください。
    /// ローカルよりアクセスすることは出来ません。AWS内の処理として実装してください。
    /// </para>
    /// </remarks>
    public class EC2IAMRole
    {
        #region 定数、クラス変数。

        /// <summary>
        /// プロセス間排他用のミューテックス名。
        /// </summary>
        private const string c_WaitMutex = "lorrevia.com.AWS.Common.EC2IAMRole";

        /// <summary>
        /// EC2IAMRole。
        /// </summary>
        private static EC2IAMRole s_EC2IAMRole = null;

        #endregion

        #region 自クラス取得メソッド

        /// <summary>
        /// インスタンスを取得する。
        /// </summary>
        /// <returns></returns>
        public static EC2IAMRole GetEC2IAMRole()
        {
            // The outer null check skips the mutex once the instance exists, so later calls only
            // read the field.
            if (s_EC2IAMRole == null)
            {
                using (lorrevia.com.Bridge.Common.WaitMutex lockMutex = new lorrevia.com.Bridge.Common.WaitMutex(c_WaitMutex, lorrevia.com.Bridge.Common.WaitMutex.MutexRangeCode.Process))
                {
                    // Checked again inside the mutex because another caller may have created the
                    // instance while this one waited. Without this check, a second instance with
                    // its own HttpClient would replace the first.
                    if (s_EC2IAMRole == null)
                    {
                        s_EC2IAMRole = new EC2IAMRole();
                    }
                }
            }

            return s_EC2IAMRole;
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// HttpClientHandler。
        /// </summary>
        public HttpClientHandler HttpClientHandler { get; private set; }

        /// <summary>
        /// HttpClient。
        /// </summary>
        public HttpClient HttpClient { get; private set; }


        /// <summary>
        /// RoleName のURL。
        /// </summary>
        /// <remarks>
        /// iniファイルの以下のキーより生成されます。
        /// EC2InstanceMetaData_FQDN
        /// EC2InstanceMetaData_Port
        /// EC2InstanceMetaData_SecurityCredentials_URI
        /// </remarks>
        public string RoleNameURLString { get; private set; }

        /// <summary>
        /// RoleName のURI。
        /// </summary>
        public Uri RoleNameUri { get; private set; }


        /// <summary>
        /// SecurityCredentials。
        /// </summary>
        public JsonSecurityCredentials SecurityCredentials
        {
            get
            {
                // Nothing is cached on the first read, so the credentials are fetched at once. A
                // failed fetch throws EC2IAMRoleException out of this getter.
                if (m_SecurityCredentials == null)
                {
                    doRefresh();
                }
                else
                {
                    // The refresh point is Expiration minus CycleSeconds. Example: Expiration
                    // 12:00:00 UTC with CycleSeconds 300 gives 11:55:00, so reads from 11:55:00 on
                    // fetch again and earlier reads return the cached object.
                    UTCDateTime updateTime
                        = new UTCDateTime(
                            m_SecurityCredentials.Expiration.DateTime.AddSeconds(INIAWSEnvironments.INIInstance.EC2InstanceMetaData_SecurityCredentials_CycleSeconds * -1));
                    // Because the test is <=, a read made exactly at the refresh point already
                    // refreshes.
                    if (updateTime.DateTime <= UTCDateTime.NowDateTime.DateTime)
                    {
                        doRefresh();
                    }
                }

                return m_SecurityCredentials;
            }
        }

        #endregion

        #region メンバー変数

        /// <summary>
        /// SecurityCredentials。
        /// </summary>
        private JsonSecurityCredentials m_SecurityCredentials = null;

        #endregion

        #region コンストラクター

        /// <summary>
        /// コンストラクター
        /// </summary>
        private EC2IAMRole()
        {
            INIAWSEnvironments ini = INIAWSEnvironments.INIInstance;

            // Redirects are not followed and no proxy is used, so each request goes only to the
            // host and port built from the ini keys. A redirect reply is left as a non-OK status,
            // which doRefresh turns into an exception.
            HttpClientHandler = new HttpClientHandler();
            HttpClientHandler.AllowAutoRedirect = false;
            HttpClientHandler.UseProxy = false;
            HttpClient = new HttpClient(HttpClientHandler);
            // The ini timeout bounds each metadata request, so an unreachable host ends the call
            // after that time rather than after the HttpClient default.
            HttpClient.Timeout = TimeSpan.FromMilliseconds(ini.EC2InstanceMetaData_HTTPTimeoutMilliseconds);
            HttpClient.MaxResponseContentBufferSize = Int32.MaxValue;

            // The URL is kept as a string as well as a Uri because doRefresh_GetURLString appends
            // the role name to the string form and puts it in error messages.
            RoleNameURLString
                = ConvertMethod.GetURL(
                    ini.EC2InstanceMetaData_FQDN,
                    ini.EC2InstanceMetaData_Port,
                    ini.EC2InstanceMetaData_SecurityCredentials_URI);
            RoleNameUri = new Uri(RoleNameURLString);
        }

        #endregion

        #region 更新操作

        /// <summary>
        /// 更新を行う。
        /// </summary>
        /// <returns></returns>
        /// <remarks>
        /// <para>
        /// m_SecurityCredentials を更新。
        /// </para>
        /// </remarks>
        private void doRefresh()
        {
            // URIはエラー発生時にも使う可能性があるため先に作る
            var uri = new Uri(doRefresh_GetURLString());

            // Second GET: fetches the credentials document for the role named by the first GET.
            using (HttpResponseMessage result = HttpClientBase.GetAsync(HttpClient, uri))
            {
                // Any status other than 200, redirects included, throws before the body is parsed,
                // so the cached credentials stay as they were.
                if (result.StatusCode != HttpStatusCode.OK)
                {
                    throw new EC2IAMRoleException("Http Access Error : " + result.StatusCode.ToString() + " " + uri);
                }

                AWSResultInfo resultInfo = new AWSResultInfo(result);
                // m_SecurityCredentials is replaced only after the status check below, so a failed
                // Code keeps the previous credentials and the next read asks again.
                JsonSecurityCredentials securityCredentials = JsonSecurityCredentials.GetObject(resultInfo.StringContent);

                if (securityCredentials.IsSuccess == false)
                {
                    throw new EC2IAMRoleException("Json Error : " + securityCredentials.Code + Environment.NewLine + Environment.NewLine + resultInfo.StringContent);
                }
                m_SecurityCredentials = securityCredentials;

                // 更新成功
            }
        }

        /// <summary>
        /// doRefresh の URLを取得する。
        /// </summary>
        /// <returns></returns>
        private string doRefresh_GetURLString()
        {
            // First GET: the body of this response is taken as the role name.
            using (HttpResponseMessage result = HttpClientBase.GetAsync(HttpClient, RoleNameUri))
            {
                if (result.StatusCode != HttpStatusCode.OK)
                {
                    throw new EC2IAMRoleException("HTTP Access Error : " + result.StatusCode.ToString() + " " + RoleNameURLString);
                }

                AWSResultInfo resultInfo = new AWSResultInfo(result);
                // An OK reply with an empty body names no role, so this throws instead of
                // requesting the list URL with only a slash added.
                if (String.IsNullOrEmpty(resultInfo.StringContent) == true)
                {
                    throw new EC2IAMRoleException("RoleName : Empty");
                }

                // The whole body is appended as it stands, followed by a slash. Example: a base
                // ending in security-credentials/ and a body of role-a give
                // security-credentials/role-a/.
                return RoleNameURLString + resultInfo.StringContent + "/";
            }
        }

        #endregion
    }
}
