/*
 * Module information that checks itself on construction. The constructor rejects the process when
 * the security time in the environment is older than the configured start timeout, or when the
 * passed security key does not equal the one recomputed from the step history ID and that time.
 * The other properties lazily read credentials and option flags. EV_Azure_ApplicationID and
 * EV_Azure_DirectoryID are split out of the API credential's AccountID, and EV_Azure_ClientSecret
 * is its AuthToken.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.LB4.Json;
using System;

namespace lorrevia.com.LB4.Common
{
    /// <summary>
    /// 外部モジュール情報_公開用
    /// </summary>
    public class PublicModuleInfo : PrivateModuleInfo
    {
        /// <summary>
        /// セキュリティキー
        /// </summary>
        private string m_EV_LB4_SecretKey;
        /// <summary>
        /// セキュリティキー
        /// </summary>
        public string EV_LB4_SecretKey
        {
            get
            {
                if (m_EV_LB4_SecretKey == null)
                {
                    m_EV_LB4_SecretKey = GetEV(ModuleEnvironments.EVC_LB4_SecretKey);
                }
                return m_EV_LB4_SecretKey;
            }
        }
        /// <summary>
        /// セキュリティ生成時刻
        /// </summary>
        private UTCDateTime m_EV_LB4_SecretTime;
        /// <summary>
        /// セキュリティ生成時刻
        /// </summary>
        public UTCDateTime EV_LB4_SecretTime
        {
            get
            {
                if (m_EV_LB4_SecretTime == null)
                {
                    // The raw variable is parsed by the UTCDateTime string constructor and cached
                    // as an object, so later reads reuse the same instance.
                    m_EV_LB4_SecretTime = new UTCDateTime(GetEV(ModuleEnvironments.EVC_LB4_SecretTime));
                }
                return m_EV_LB4_SecretTime;
            }
        }
        /// <summary>
        /// 実行ノード区分
        /// </summary>
        private JsonRunNodeTypeCode? m_EV_LB4_RunNodeType;
        /// <summary>
        /// 実行ノード区分
        /// </summary>
        public JsonRunNodeTypeCode EV_LB4_RunNodeType
        {
            get
            {
                if (!m_EV_LB4_RunNodeType.HasValue)
                {
#pragma warning disable 1591
                    // int.Parse throws FormatException for non-numeric text. The enum cast does
                    // not check membership, so any integer is accepted.
                    m_EV_LB4_RunNodeType = (JsonRunNodeTypeCode)int.Parse(GetEV(ModuleEnvironments.EVC_LB4_RunNodeType));
#pragma warning restore 1591
                }
                return m_EV_LB4_RunNodeType.Value;
            }
        }
        /// <summary>
        /// アクセスキー区分
        /// </summary>
        private JsonAccessKeyTypeCode? m_EV_LB4_AccessKeyType;
        /// <summary>
        /// アクセスキー区分
        /// </summary>
        public JsonAccessKeyTypeCode EV_LB4_AccessKeyType
        {
            get
            {
                if (!m_EV_LB4_AccessKeyType.HasValue)
                {
#pragma warning disable 1591
                    m_EV_LB4_AccessKeyType = (JsonAccessKeyTypeCode)int.Parse(GetEV(ModuleEnvironments.EVC_LB4_AccessKeyType));
#pragma warning restore 1591
                }
                return m_EV_LB4_AccessKeyType.Value;
            }
        }
        private APICredential2 m_EV_LB4_APICredential;
        public APICredential2 EV_LB4_APICredential
        {
            get
            {
                if (m_EV_LB4_APICredential == null)
                {
                    // Building the credential also reads EV_LB4_StepHistoryID, so both variables
                    // must be set.
                    m_EV_LB4_APICredential = new APICredential2(EV_LB4_StepHistoryID, GetEV(ModuleEnvironments.EVC_LB4_APICredential));
                }
                return m_EV_LB4_APICredential;
            }
        }
        /// <summary>
        /// 環境変数再取得実行
        /// </summary>
        private void doSetAzure()
        {
            // Both fields are set together, from elements 0 and 1, so reading either Azure
            // property fills the other. If element 0 or 1 comes back null, the matching getter
            // repeats this split on every read.
            BSTRX sAccountID = new BSTRX(EV_LB4_APICredential.AccountID, BSTRX.StringStyle.Plain);
            this.m_EV_Azure_ApplicationID = sAccountID[0];
            this.m_EV_Azure_DirectoryID = sAccountID[1];
        }
        /// <summary>
        /// applicationID（なければnull）
        /// </summary>
        private String m_EV_Azure_ApplicationID;
        /// <summary>
        /// applicationID（なければnull）
        /// </summary>
        public String EV_Azure_ApplicationID
        {
            get
            {
                if (this.m_EV_Azure_ApplicationID == null)
                {
                    doSetAzure();
                }
                return this.m_EV_Azure_ApplicationID;
            }
        }
        /// <summary>
        /// directoryID（なければnull）
        /// </summary>
        private String m_EV_Azure_DirectoryID;
        /// <summary>
        /// directoryID（なければnull）
        /// </summary>
        public String EV_Azure_DirectoryID
        {
            get
            {
                if (this.m_EV_Azure_DirectoryID == null)
                {
                    doSetAzure();
                }
                return this.m_EV_Azure_DirectoryID;
            }
        }
        /// <summary>
        /// AuthToken（認証トークンから）
        /// </summary>
        public String EV_Azure_ClientSecret
        {
            get
            {
                // Not cached separately. It reads AuthToken from the cached credential on each
                // access.
                return EV_LB4_APICredential.AuthToken;
            }
        }
        /// <summary>
        /// 再デコードスキップ
        /// </summary>
        private bool? m_EV_LB4_ModuleSkipDecode;
        /// <summary>
        /// 再デコードスキップ
        /// </summary>
        public bool EV_LB4_ModuleSkipDecode
        {
            get
            {
                if (!m_EV_LB4_ModuleSkipDecode.HasValue)
                {
#pragma warning disable 1591
                    // Unlike the base class flags, there is no default here: a missing variable
                    // throws UserException, and anything other than true or false throws
                    // FormatException.
                    m_EV_LB4_ModuleSkipDecode = bool.Parse(GetEV(ModuleEnvironments.EVC_LB4_ModuleSkipDecode));
#pragma warning restore 1591
                }
                return m_EV_LB4_ModuleSkipDecode.Value;
            }
        }
        /// <summary>
        /// 再エンコードスキップ
        /// </summary>
        private bool? m_EV_LB4_ModuleSkipEncode;
        /// <summary>
        /// 再エンコードスキップ
        /// </summary>
        public bool EV_LB4_ModuleSkipEncode
        {
            get
            {
                if (!m_EV_LB4_ModuleSkipEncode.HasValue)
                {
#pragma warning disable 1591
                    m_EV_LB4_ModuleSkipEncode = bool.Parse(GetEV(ModuleEnvironments.EVC_LB4_ModuleSkipEncode));
#pragma warning restore 1591
                }
                return m_EV_LB4_ModuleSkipEncode.Value;
            }
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PublicModuleInfo()
        {
            // The timeout is checked before the key, so an old start fails with "Start Timeout"
            // even when the key is correct. The comparison is strict: with a limit of 60, an age
            // of exactly 60 seconds passes and 61 seconds fails. A security time in the future
            // gives a negative age, which passes.
            if ((UTCDateTime.NowDateTime.DateTime - this.EV_LB4_SecretTime.DateTime).TotalSeconds > INILB4Module.INIInstance.StartTimeoutSeconds)
            {
                throw new UserException("Public Module Start Timeout");
            }
            // The key is recomputed from the same step history ID and time and compared as an
            // exact, case-sensitive string, so any difference in hex letter case or time
            // formatting makes the check fail.
            if (this.EV_LB4_SecretKey != ModuleEnvironments.GetSecretKey(this.EV_LB4_StepHistoryID, this.EV_LB4_SecretTime))
            {
                throw new UserException("Public Module Unmatch ID");
            }
        }
    }
}
