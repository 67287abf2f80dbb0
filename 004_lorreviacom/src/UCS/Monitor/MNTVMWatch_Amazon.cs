/*
 * Holds the state of one watched Amazon instance (region system name, instance ID, a status code,
 * its display string and an error-notification suppression flag) and moves it to and from a BSTRX
 * item list. The first constructor builds a record from live values. The BSTRX constructor and
 * SetItem use the same five slots after the base items, in the same order. GetAlterStrings also
 * looks up the region's display name through AWSEndpoint. All four message codes are fixed
 * strings.
 */
using lorrevia.com.UCS.Common;
using lorrevia.com.Bridge.Common;
using lorrevia.com.AWS.Common;

namespace lorrevia.com.UCS.Monitor
{
    /// <summary>
    /// Amazon インスタンスの情報
    /// </summary>
    public class MNTVMWatch_Amazon : MNTBase
    {
        /// <summary>
        /// サーバのリージョン名
        /// </summary>
        private string m_VMWatchAmazonRegionSystemName;
        public string VMWatchAmazonRegionSystemName
        {
            get
            {
                return m_VMWatchAmazonRegionSystemName;
            }
        }

        /// <summary>
        /// サーバのインスタンスID
        /// </summary>
        private string m_VMWatchAmazonInstanceID;
        public string VMWatchAmazonInstanceID
        {
            get
            {
                return m_VMWatchAmazonInstanceID;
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
        /// <param name="inAmazonRegionSystemName">Amazonのリージョン名</param>
        /// <param name="inAmazonInstanceID">AmazonのインスタンスID</param>
        /// <param name="inVMWatchStatus">状態</param>
        /// <param name="inStatusString">状態文字列</param>
        /// <param name="inSuppressErrorNotification">エラー通知抑止</param>
        public MNTVMWatch_Amazon(
            WatcherTypeCode inWatcherType,
            string inOwnerID,
            string inOwnerCD,
            string inNodeID,
            string inAmazonRegionSystemName,
            string inAmazonInstanceID,
            VMWatchStatusCode inVMWatchStatus,
            string inStatusString,
            bool inSuppressErrorNotification)
            : base(MonitorRecTypeCode.VMWatch_Amazon, inWatcherType, NewestVersionBaseItemCount + 5, inOwnerID, inOwnerCD, inNodeID, null)
        {
            // The base call reserves NewestVersionBaseItemCount + 5 items, one for each field
            // below, matching the offsets BaseItemCount through BaseItemCount + 4 used by SetItem
            // and the BSTRX constructor.
            m_VMWatchAmazonRegionSystemName = inAmazonRegionSystemName;
            m_VMWatchAmazonInstanceID = inAmazonInstanceID;
            m_VMWatchStatus = inVMWatchStatus;
            m_VMWatchStatusString = inStatusString;
            m_SuppressErrorNotification = inSuppressErrorNotification;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <remarks>BSTRXからMNTVMWatch_Amazonを生成する。</remarks>
        /// <param name="inBSTRX">BSTRX</param>
        public MNTVMWatch_Amazon(BSTRX inBSTRX)
            : base(inBSTRX)
        {
            // The fields are read in the order SetItem writes them. The layout has no optional
            // slots, so a record with fewer items fails on the index.
            m_VMWatchAmazonRegionSystemName = this.BSTRX[BaseItemCount];
            m_VMWatchAmazonInstanceID = this.BSTRX[BaseItemCount + 1];
            // The status is stored as the integer value of VMWatchStatusCode and cast back. An
            // integer not defined in the enum is still accepted by the cast.
            m_VMWatchStatus = (VMWatchStatusCode)int.Parse(this.BSTRX[BaseItemCount + 2]);
            m_VMWatchStatusString = this.BSTRX[BaseItemCount + 3];
            // bool.Parse reads the "True" or "False" text that SetItem writes, and throws
            // FormatException for anything else.
            m_SuppressErrorNotification = bool.Parse(this.BSTRX[BaseItemCount + 4]);
        }

        /// <summary>
        /// MNTVMWatch_AmazonをBSTRXにセットする。
        /// </summary>
        public override void SetItem()
        {
            this.BSTRX[BaseItemCount] = m_VMWatchAmazonRegionSystemName;
            this.BSTRX[BaseItemCount + 1] = m_VMWatchAmazonInstanceID;
            // The status is written as its integer value, not its name, so the parsing constructor
            // can cast it back.
            this.BSTRX[BaseItemCount + 2] = ((int)m_VMWatchStatus).ToString();
            this.BSTRX[BaseItemCount + 3] = m_VMWatchStatusString;
            this.BSTRX[BaseItemCount + 4] = m_SuppressErrorNotification.ToString();
        }

        /// <summary>
        /// メッセージコードREC2
        /// </summary>
        public override string MessageCD_A
        {
            get
            {
                // The message codes do not depend on the status. The A to D codes differ only in
                // their last letter.
                return "0010-920-A";
            }
        }

        /// <summary>
        /// メッセージコードREC3(低優先度)
        /// </summary>
        public override string MessageCD_B
        {
            get
            {
                return "0010-920-B";
            }
        }

        /// <summary>
        /// メッセージコードREC3(中優先度)
        /// </summary>
        public override string MessageCD_C
        {
            get
            {
                return "0010-920-C";
            }
        }

        /// <summary>
        /// メッセージコードREC3(高優先度)
        /// </summary>
        public override string MessageCD_D
        {
            get
            {
                return "0010-920-D";
            }
        }

        /// <summary>
        /// メール通知件名の書き換え文字列を取得する
        /// </summary>
        /// <returns>メール通知件名の書き換え文字列</returns>
        public override AlterString[] GetAlterStrings()
        {
            // The region display name is not stored. It is looked up from the system name each
            // time the placeholders are built. %ServerStatus% uses the display string, not the
            // status code.
            return new AlterString[] { 
                new AlterString("%RegionSystemName%", this.VMWatchAmazonRegionSystemName),
                new AlterString("%RegionDisplayName%", AWSEndpoint.GetAWSRegionDisplayName(this.VMWatchAmazonRegionSystemName)),
                new AlterString("%InstanceID%", this.VMWatchAmazonInstanceID),
                new AlterString("%ServerStatus%", this.VMWatchStatusString)
            };
        }

        /// <summary>
        /// クリーンアップ
        /// </summary>
        public override void CleanupData()
        {
            // Only the three string fields are cleaned. The status code and suppression flag are
            // left unchanged.
            base.CleanupData();

            this.m_VMWatchAmazonRegionSystemName = ConvertMethod.CleanupString(this.m_VMWatchAmazonRegionSystemName);
            this.m_VMWatchAmazonInstanceID = ConvertMethod.CleanupString(this.m_VMWatchAmazonInstanceID);
            this.m_VMWatchStatusString = ConvertMethod.CleanupString(this.m_VMWatchStatusString);
        }
    }
}
