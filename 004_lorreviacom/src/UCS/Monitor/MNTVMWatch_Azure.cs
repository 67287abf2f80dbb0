/*
 * Holds the state of one watched Azure role instance (cloud service name, role name, deployment
 * name, a status code, its display string and an error-notification suppression flag) and moves it
 * to and from a BSTRX item list. The first constructor builds a record from live values. The BSTRX
 * constructor and SetItem use the same six slots after the base items, in the same order, so a
 * change to one needs the same change in the other. GetAlterStrings supplies the three names and
 * the status string as mail subject placeholders. All four message codes are fixed strings.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;

namespace lorrevia.com.UCS.Monitor
{
    /// <summary>
    /// Azure のインスタンスの情報
    /// </summary>
    public class MNTVMWatch_Azure : MNTBase
    {
        /// <summary>
        /// サーバのクラウドサービス名
        /// </summary>
        private string m_VMWatchAzureCloudServiceName;
        public string VMWatchAzureCloudServiceName
        {
            get
            {
                return m_VMWatchAzureCloudServiceName;
            }
        }

        /// <summary>
        /// サーバのロール名
        /// </summary>
        private string m_VMWatchAzureRoleName;
        public string VMWatchAzureRoleName
        {
            get
            {
                return m_VMWatchAzureRoleName;
            }
        }

        /// <summary>
        /// サーバのデプロイメント名
        /// </summary>
        private string m_VMWatchAzureDeploymentName;
        public string VMWatchAzureDeploymentName
        {
            get
            {
                return m_VMWatchAzureDeploymentName;
            }
        }

        /// <summary>
        /// 状態
        /// </summary>
        private VMWatchStatusCode m_VMWatchStatus;
        public VMWatchStatusCode VMWatchStatus
        {
            get
            {
                return m_VMWatchStatus;
            }
        }

        /// <summary>
        /// 状態(表示用文字列)
        /// </summary>
        private string m_VMWatchStatusString;
        public string VMWatchStatusString
        {
            get
            {
                return m_VMWatchStatusString;
            }
        }

        /// <summary>
        /// エラー通知を抑止するか
        /// </summary>
        private bool m_SuppressErrorNotification;
        public bool SuppressErrorNotification
        {
            get
            {
                return m_SuppressErrorNotification;
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inWatcherType">監視種別</param>
        /// <param name="inOwnerID">オーナーID</param>
        /// <param name="inOwnerCD">オーナーコード</param>
        /// <param name="inNodeID">NodeID</param>
        /// <param name="inAzureCloudServiceName">Azureのクラウドサービス名</param>
        /// <param name="inAzureRoleName">Azureのロール名</param>
        /// <param name="inAzureDeploymentName">Azureのデプロイメント名</param>
        /// <param name="inVMWatchStatus">状態</param>
        /// <param name="inStatusString">状態文字列</param>
        /// <param name="inSuppressErrorNotification">エラー通知抑止</param>
        public MNTVMWatch_Azure(
            WatcherTypeCode inWatcherType,
            string inOwnerID,
            string inOwnerCD,
            string inNodeID,
            string inAzureCloudServiceName,
            string inAzureRoleName,
            string inAzureDeploymentName,
            VMWatchStatusCode inVMWatchStatus,
            string inStatusString,
            bool inSuppressErrorNotification)
            : base(MonitorRecTypeCode.VMWatch_Azure, inWatcherType, NewestVersionBaseItemCount + 6, inOwnerID, inOwnerCD, inNodeID, null)
        {
            // The base call reserves NewestVersionBaseItemCount + 6 items. The 6 matches the
            // offsets BaseItemCount through BaseItemCount + 5 that SetItem fills and the BSTRX
            // constructor reads.
            m_VMWatchAzureCloudServiceName = inAzureCloudServiceName;
            m_VMWatchAzureRoleName = inAzureRoleName;
            m_VMWatchAzureDeploymentName = inAzureDeploymentName;
            m_VMWatchStatus = inVMWatchStatus;
            m_VMWatchStatusString = inStatusString;
            m_SuppressErrorNotification = inSuppressErrorNotification;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <remarks>BSTRXからMNTVMWatch_Azureを生成する。</remarks>
        /// <param name="inBSTRX">BSTRX</param>
        public MNTVMWatch_Azure(BSTRX inBSTRX)
            : base(inBSTRX)
        {
            // The slots are read in the same order SetItem writes them. There is no handling for
            // shorter records, so a record missing any of the six slots fails on the index.
            m_VMWatchAzureCloudServiceName = this.BSTRX[BaseItemCount];
            m_VMWatchAzureRoleName = this.BSTRX[BaseItemCount + 1];
            m_VMWatchAzureDeploymentName = this.BSTRX[BaseItemCount + 2];
            // The status comes back from its stored integer. int.Parse throws FormatException on
            // non-numeric text, and the enum cast accepts any integer.
            m_VMWatchStatus = (VMWatchStatusCode)int.Parse(this.BSTRX[BaseItemCount + 3]);
            m_VMWatchStatusString = this.BSTRX[BaseItemCount + 4];
            // The flag is read from the "True" or "False" text that bool.ToString writes in
            // SetItem.
            m_SuppressErrorNotification = bool.Parse(this.BSTRX[BaseItemCount + 5]);
        }

        /// <summary>
        /// MNTVMWatch_AzureをBSTRXにセットする。
        /// </summary>
        public override void SetItem()
        {
            this.BSTRX[BaseItemCount] = m_VMWatchAzureCloudServiceName;
            this.BSTRX[BaseItemCount + 1] = m_VMWatchAzureRoleName;
            this.BSTRX[BaseItemCount + 2] = m_VMWatchAzureDeploymentName;
            // The status is stored as its integer value so the parsing constructor can cast it
            // back to VMWatchStatusCode.
            this.BSTRX[BaseItemCount + 3] = ((int)m_VMWatchStatus).ToString();
            this.BSTRX[BaseItemCount + 4] = m_VMWatchStatusString;
            this.BSTRX[BaseItemCount + 5] = m_SuppressErrorNotification.ToString();
        }

        /// <summary>
        /// メッセージコードREC2
        /// </summary>
        public override string MessageCD_A
        {
            get
            {
                // The A to D codes share one prefix and differ only in the last letter. None of
                // them depends on the status value.
                return "0010-910-A";
            }
        }

        /// <summary>
        /// メッセージコードREC3(低優先度)
        /// </summary>
        public override string MessageCD_B
        {
            get
            {
                return "0010-910-B";
            }
        }

        /// <summary>
        /// メッセージコードREC3(中優先度)
        /// </summary>
        public override string MessageCD_C
        {
            get
            {
                return "0010-910-C";
            }
        }

        /// <summary>
        /// メッセージコードREC3(高優先度)
        /// </summary>
        public override string MessageCD_D
        {
            get
            {
                return "0010-910-D";
            }
        }

        /// <summary>
        /// メール通知件名の書き換え文字列を取得する
        /// </summary>
        /// <returns>メール通知件名の書き換え文字列</returns>
        public override AlterString[] GetAlterStrings()
        {
            // %ServerStatus% is filled from the display string, not the numeric status. The three
            // names are substituted as stored, after any CleanupData call.
            return new AlterString[] { 
                new AlterString("%CloudServiceName%", this.VMWatchAzureCloudServiceName),
                new AlterString("%RoleName%", this.VMWatchAzureRoleName),
                new AlterString("%DeploymentName%", this.VMWatchAzureDeploymentName),
                new AlterString("%ServerStatus%", this.VMWatchStatusString)
            };
        }

        /// <summary>
        /// クリーンアップ
        /// </summary>
        public override void CleanupData()
        {
            // Base fields are cleaned first, then the four string fields with the single-line
            // cleanup. The status code and suppression flag are not changed.
            base.CleanupData();

            this.m_VMWatchAzureCloudServiceName = ConvertMethod.CleanupString(this.m_VMWatchAzureCloudServiceName);
            this.m_VMWatchAzureRoleName = ConvertMethod.CleanupString(this.m_VMWatchAzureRoleName);
            this.m_VMWatchAzureDeploymentName = ConvertMethod.CleanupString(this.m_VMWatchAzureDeploymentName);
            this.m_VMWatchStatusString = ConvertMethod.CleanupString(this.m_VMWatchStatusString);
        }
    }
}
