/*
 * REST client for the UCS API, built on BRGRestClient. It adds signed authentication headers to
 * each request and wraps every GET result in a UCSResultInfo. The two constructors pick the
 * signing mode: a non-null owner code gives the three-part signature, and null gives the
 * access-ID-only signature. The node header is sent only by clients made through
 * GetUCSRestClient4Agent, because only that factory sets m_NodeID. The base class calls
 * AddHttpHeader to build the headers, and the Get methods here convert the base results.
 */
using System;
using System.Collections.Generic;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Rest;
using lorrevia.com.UCS.Common;

namespace lorrevia.com.UCS.Rest
{
    /// <summary>
    /// UCS REST APIにアクセスするためのクライアントクラスです。
    /// 要求ごとに x-abm-date / x-abm-auth / x-abm-host / x-abm-fips (エージェントは x-abm-node も) を付けます。
    /// </summary>
    public class UCSRestClient : BRGRestClient
    {
        #region static

        /// <summary>
        /// エージェントの登録情報(UCSAgentENV.ini)でクライアントを作成します。
        /// </summary>
        /// <param name="inHttpTimeoutMilliseconds">タイムアウト(ミリ秒)</param>
        public static UCSRestClient GetUCSRestClient4Agent(Int32 inHttpTimeoutMilliseconds)
        {
            // The agent signs with its owner code, with its node ID as the user part and its web
            // service password as the secret, all read from INIAgentENV. This selects the
            // three-part signature.
            UCSRestClient wUCSRestClient = new UCSRestClient(INIAgentENV.WebGate.FQDN, INIAgentENV.WebGate.Port, inHttpTimeoutMilliseconds,
                INIAgentENV.OwnerCD, INIAgentENV.NodeID, INIAgentENV.WebServicePassword);
            // m_NodeID is set only here. Clients built directly with a constructor keep it null
            // and send no x-abm-node header.
            wUCSRestClient.m_NodeID = INIAgentENV.NodeID;
            return wUCSRestClient;
        }

        #endregion

        /// <summary>
        /// 認証のオーナー(無い場合はnull)
        /// </summary>
        private String m_OwnerCD;
        /// <summary>
        /// アクセスID
        /// </summary>
        private String m_AccessID;
        /// <summary>
        /// シークレットアクセスキー
        /// </summary>
        private String m_SecretAccessKey;
        /// <summary>
        /// ノードID(エージェントのみ)
        /// </summary>
        private String m_NodeID;

        /// <summary>
        /// オーナー、ユーザー、パスワードで初期化します。
        /// </summary>
        public UCSRestClient(String inFQDN, Int32 inPort, Int32 inHttpTimeoutMilliseconds, String inOwnerCD, String inUserCD, String inPassword)
            : base(inFQDN, inPort, inHttpTimeoutMilliseconds)
        {
            // If inOwnerCD is null, this constructor behaves like the access-ID constructor,
            // because AddHttpHeader branches only on m_OwnerCD being null.
            m_OwnerCD = inOwnerCD;
            m_AccessID = inUserCD;
            m_SecretAccessKey = inPassword;
        }

        /// <summary>
        /// アクセスID、パスワードで初期化します。
        /// </summary>
        public UCSRestClient(String inFQDN, Int32 inPort, Int32 inHttpTimeoutMilliseconds, String inAccessID, String inAccessPassword)
            : base(inFQDN, inPort, inHttpTimeoutMilliseconds)
        {
            // Null is the marker that makes AddHttpHeader use the two-argument GetAuthString.
            m_OwnerCD = null;
            m_AccessID = inAccessID;
            m_SecretAccessKey = inAccessPassword;
        }

        /// <summary>
        /// HttpHeader情報のセットアップ
        /// </summary>
        protected override void AddHttpHeader()
        {
            // Base headers are added first, and the UCS headers are appended after them.
            base.AddHttpHeader();

            // 署名する日時と x-abm-date は同じ文字列にします。
            UTCDateTime wNow = UTCDateTime.NowDateTime;
            String wAuth;
            // The null test on the owner code chooses the signature form: access ID and key only,
            // or owner code, access ID and key.
            if (m_OwnerCD == null)
            {
                wAuth = RestCommon.GetAuthString(m_AccessID, m_SecretAccessKey, wNow);
            }
            else
            {
                wAuth = RestCommon.GetAuthString(m_OwnerCD, m_AccessID, m_SecretAccessKey, wNow);
            }
            // TryAddWithoutValidation adds the custom headers without format checks. The date
            // header sends the same wNow used for the signature, as its SaveDateTime text.
            HttpRequestMessage.Headers.TryAddWithoutValidation(RestCommon.CustomHead_Date, wNow.SaveDateTime);
            HttpRequestMessage.Headers.TryAddWithoutValidation(RestCommon.CustomHead_Auth, wAuth);
            // x-abm-host carries this machine's name, not the server FQDN.
            HttpRequestMessage.Headers.TryAddWithoutValidation(RestCommon.CustomHead_Host, BRGEnvironments.ComputerName);
            // The FIPS header is the ToString text of INIResource.FIPSMode.
            HttpRequestMessage.Headers.TryAddWithoutValidation(RestCommon.CustomHead_FIPS, INIResource.FIPSMode.ToString());
            if (m_NodeID != null)
            {
                HttpRequestMessage.Headers.TryAddWithoutValidation(RestCommon.CustomHead_Node, m_NodeID);
            }
        }

        /// <summary>
        /// URIパラメータを渡して、データの取得 (Get)を行います。
        /// </summary>
        public new UCSResultInfo Get(String inURI)
        {
            // A URI-only GET sends no extra arguments (null).
            return Get(inURI, null);
        }

        /// <summary>
        /// URIと引数を渡して、データの取得 (Get)を行います。
        /// </summary>
        public new UCSResultInfo Get(String inURI, Dictionary<String, String> inArguments)
        {
            // These methods hide the base Get with 'new', not override it. A call through a
            // BRGRestClient reference returns the raw BRGResultInfo, not this wrapper.
            return new UCSResultInfo(base.Get(inURI, inArguments));
        }
    }
}
