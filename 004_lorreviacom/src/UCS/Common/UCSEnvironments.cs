/*
 * Supplies the fixed identifiers of the UCS system: the system code "UCS", the names of its data
 * folders and its service names. It also holds one BRGEnvironments instance that is created lazily
 * for the whole process. The system code is the shared key: RegEnvironments uses it to pick its
 * registry key, and it is passed to BRGEnvironments. The Windows service names come straight from
 * BRGEnvironments_Service. The Linux names are that type's project names in lower case.
 */
using System;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Common
{
    /// <summary>
    /// UCS動作環境情報取得用クラス
    /// </summary>
    public class UCSEnvironments
    {
        #region システムCD

        /// <summary>
        /// システムCD取得
        /// </summary>
        public static string SystemCD
        {
            // Constant system code, used as the registry key in RegEnvironments.Refresh and as the
            // constructor argument of the shared BRGEnvironments.
            get { return "UCS"; }
        }

        #endregion

        #region 動作環境

        /// <summary>
        /// UCS動作環境取得用クラス
        /// </summary>
        private static BRGEnvironments s_BRGEnvironments = null;

        /// <summary>
        /// s_BRGEnvironmentsのMutextキー情報
        /// </summary>
        private const String c_BRGEnvironmentsLock = "lorrevia.com.UCS.Common.UCSEnvironments.BRGEnvironments";

        /// <summary>
        /// UCSであることの動作環境情報
        /// </summary>
        public static BRGEnvironments BRGEnvironments
        {
            get
            {
                // First check outside the lock, so that once the instance exists later reads
                // return it without taking the mutex.
                if (s_BRGEnvironments == null)
                {
                    // The named WaitMutex with Process range serializes creation. The
                    // c_BRGEnvironmentsLock string is the mutex name, so every caller must use
                    // this same constant.
                    using (new WaitMutex(c_BRGEnvironmentsLock, WaitMutex.MutexRangeCode.Process))
                    {
                        // Second check inside the lock. Another thread may have built the instance
                        // while this one waited, and without this check a second instance would
                        // replace the first.
                        if (s_BRGEnvironments == null)
                        {
                            s_BRGEnvironments = new BRGEnvironments(SystemCD);
                        }
                    }
                }
                return s_BRGEnvironments;
            }
        }

        #endregion

        #region フォルダ名

        /// <summary>
        /// 監視データのプールフォルダ名
        /// </summary>
        public static string PoolFolderName
        {
            // Fixed folder names that other code combines with the configured folder paths.
            get { return "Pool"; }
        }

        /// <summary>
        /// プール内の送信待ちフォルダ名
        /// </summary>
        public static string PoolQueueFolderName
        {
            get { return "Queue"; }
        }

        /// <summary>
        /// メールフォルダ名
        /// </summary>
        public static string MailFolderName
        {
            get { return "Mail"; }
        }

        /// <summary>
        /// WebHookフォルダ名
        /// </summary>
        public static string WebHookFolderName
        {
            get { return "WebHook"; }
        }

        /// <summary>
        /// 統計フォルダ名
        /// </summary>
        public static string StatisticsFolderName
        {
            get { return "Statistics"; }
        }

        /// <summary>
        /// カウンターフォルダ名
        /// </summary>
        public static string CounterFolderName
        {
            get { return "Counter"; }
        }

        #endregion

        #region サービス名

        /// <summary>
        /// リーディングサービス名
        /// </summary>
        public static string LeadingServiceName
        {
            // Windows service names are passed through unchanged from BRGEnvironments_Service.
            get { return BRGEnvironments_Service.UCSLeadingSRV; }
        }

        /// <summary>
        /// ウォッチサービス名
        /// </summary>
        public static string WatchServiceName
        {
            get { return BRGEnvironments_Service.UCSWatchSRV; }
        }

        /// <summary>
        /// エージェントサービス名
        /// </summary>
        public static string AgentServiceName
        {
            get { return BRGEnvironments_Service.UCSAgentSRV; }
        }

        /// <summary>
        /// コンディションサービス名
        /// </summary>
        public static string ConditionServiceName
        {
            get { return BRGEnvironments_Service.UCSConditionSRV; }
        }

        /// <summary>
        /// ウォッチサービス名(Linux)
        /// </summary>
        public static string WatchServiceName_Linux
        {
            // The Linux name is the project name lower-cased with the current culture's rules, so
            // a project name "WatchSrv" would give "watchsrv".
            get { return BRGEnvironments_Service.UCSWatchSRV_ProjectName.ToLower(); }
        }

        /// <summary>
        /// エージェントサービス名(Linux)
        /// </summary>
        public static string AgentServiceName_Linux
        {
            get { return BRGEnvironments_Service.UCSAgentSRV_ProjectName.ToLower(); }
        }

        /// <summary>
        /// コンディションサービス名(Linux)
        /// </summary>
        public static string ConditionServiceName_Linux
        {
            get { return BRGEnvironments_Service.UCSConditionSRV_ProjectName.ToLower(); }
        }

        #endregion
    }
}
