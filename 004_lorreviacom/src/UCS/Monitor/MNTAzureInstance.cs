/*
 * Represents a monitor record for an Azure role: its hosted service, role name and deployment
 * slot, its configured and ready instance counts, and arrays of instances found in error and
 * warning states. A record is built either from values or from a BSTRX. Its own seven fields sit
 * at BaseItemCount through BaseItemCount + 6, and SetItem writes them back in that order. Each
 * instance array is stored as one nested plain BSTRX string of MNTAzureInstanceInfo.EncodeString
 * values. A stored record with only six own items reads back an empty warning array.
 * GetAlterStrings turns the fields into placeholder values for messages under the 0010-900 codes.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace lorrevia.com.UCS.Monitor
{
    /// <summary>
    /// Azure仮想マシンの状態の監視レコード
    /// </summary>
    public class MNTAzureInstance : MNTBase
    {
        /// <summary>
        /// Azureホストサービス名
        /// </summary>
        private string m_HostedServiceName;
        /// <summary>
        /// ロール名
        /// </summary>
        private string m_RoleName;
        /// <summary>
        /// Azureデプロイ枠種別
        /// </summary>
        private AzureDeploymentSlotTypeCode m_AzureDeploymentSlotType;
        /// <summary>
        /// 構成済みのインスタンス数
        /// </summary>
        private int m_CurrentInstanceNumber;
        /// <summary>
        /// 準備完了のインスタンス数
        /// </summary>
        private int m_ReadyInstanceNumber;
        /// <summary>
        /// 異常だったAzureインスタンスの情報
        /// </summary>
        private MNTAzureInstanceInfo[] m_MNTAzureInstanceErrorInfos;
        /// <summary>
        /// 警告だったAzureインスタンスの情報
        /// </summary>
        private MNTAzureInstanceInfo[] m_MNTAzureInstanceWarningInfos;
        #region Public (Normal Properties)
        /// <summary>
        /// Azureホストサービス名
        /// </summary>
        public string HostedServiceName
        {
            get { return m_HostedServiceName; }
        }
        /// <summary>
        /// ロール名
        /// </summary>
        public string RoleName
        {
            get { return m_RoleName; }
        }
        /// <summary>
        /// Azureデプロイ枠種別
        /// </summary>
        public AzureDeploymentSlotTypeCode AzureDeploymentSlotType
        {
            get { return m_AzureDeploymentSlotType; }
        }
        /// <summary>
        /// 構成済みのインスタンス数
        /// </summary>
        public int CurrentInstanceNumber
        {
            get { return m_CurrentInstanceNumber; }
        }
        /// <summary>
        /// 準備完了のインスタンス数
        /// </summary>
        public int ReadyInstanceNumber
        {
            get { return m_ReadyInstanceNumber; }
        }
        /// <summary>
        /// 異常だったAzureインスタンスの情報
        /// </summary>
        public MNTAzureInstanceInfo[] MNTAzureInstanceErrorInfos
        {
            get { return m_MNTAzureInstanceErrorInfos; }
        }
        /// <summary>
        /// 警告だったAzureインスタンスの情報
        /// </summary>
        public MNTAzureInstanceInfo[] MNTAzureInstanceWarningInfos
        {
            get { return m_MNTAzureInstanceWarningInfos; }
        }
        #endregion
        /// <summary>
        /// 新規にAzure仮想マシンの状態の監視レコードの作成を行う場合に使用する。
        /// </summary>
        /// <param name="inWatcherType">WatcherTypeCodeの値</param>
        /// <param name="inOwnerID">監視レコードのOwnerID</param>
        /// <param name="inOwnerCD">監視レコードのOwnerCD</param>
        /// <param name="inNodeID">このレコードを登録する際のノードID。サーバー間を横断的にデータの受け渡しを行わない場合は省略可能。</param>
        /// <param name="inHostedServiceName">Azureホストサービス名</param>
        /// <param name="inRoleName">ロール名</param> 
        /// <param name="inAzureDeploymentSlotType">Azureデプロイ枠種別</param> 
        /// <param name="inCurrentInstanceNumber">構成済みのインスタンス数</param> 
        /// <param name="inReadyInstanceNumber">稼働中のインスタンス数</param>
        /// <param name="inMNTAzureInstanceErrorInfos">異常だったAzureインスタンスの情報</param>
        /// <param name="inMNTAzureInstanceWarningInfos">警告だったAzureインスタンスの情報</param>
        public MNTAzureInstance(WatcherTypeCode inWatcherType, string inOwnerID, string inOwnerCD, string inNodeID, string inHostedServiceName, string inRoleName, AzureDeploymentSlotTypeCode inAzureDeploymentSlotType, int inCurrentInstanceNumber, int inReadyInstanceNumber, MNTAzureInstanceInfo[] inMNTAzureInstanceErrorInfos, MNTAzureInstanceInfo[] inMNTAzureInstanceWarningInfos)
            : base(MonitorRecTypeCode.AzureInstance, inWatcherType, NewestVersionBaseItemCount + 7, inOwnerID, inOwnerCD, inNodeID, null)
        {
            // The base constructor was given NewestVersionBaseItemCount + 7 items, room for the
            // seven fields that SetItem fills. The arrays are kept as passed and must not be null,
            // because SetItem and GetAlterStrings read their Length; pass empty arrays when there
            // are none.
            m_HostedServiceName = inHostedServiceName;
            m_RoleName = inRoleName;
            m_AzureDeploymentSlotType = inAzureDeploymentSlotType;
            m_CurrentInstanceNumber = inCurrentInstanceNumber;
            m_ReadyInstanceNumber = inReadyInstanceNumber;
            m_MNTAzureInstanceErrorInfos = inMNTAzureInstanceErrorInfos;
            m_MNTAzureInstanceWarningInfos = inMNTAzureInstanceWarningInfos;
        }
        /// <summary>
        /// プレイン文字列から読み込む場合。
        /// </summary>
        /// <param name="inBSTRX">読み込みに使用するBSTRX</param>
        public MNTAzureInstance(BSTRX inBSTRX)
            : base(inBSTRX)
        {
            // The base constructor has already taken the base items from the BSTRX, so this
            // record's own fields start at index BaseItemCount.
            m_HostedServiceName = BSTRX[BaseItemCount];
            m_RoleName = BSTRX[BaseItemCount + 1];
            // The slot is stored as its integer value. Int32.Parse throws on a non-numeric item,
            // so this item and the two counts below must be plain integers.
            m_AzureDeploymentSlotType = (AzureDeploymentSlotTypeCode)Int32.Parse(BSTRX[BaseItemCount + 2]);
            m_CurrentInstanceNumber = Int32.Parse(BSTRX[BaseItemCount + 3]);
            m_ReadyInstanceNumber = Int32.Parse(BSTRX[BaseItemCount + 4]);
            // The error list is one item holding a nested plain BSTRX, which
            // doGetMNTAzureInstanceInfo splits into instance records.
            m_MNTAzureInstanceErrorInfos = doGetMNTAzureInstanceInfo(BSTRX[BaseItemCount + 5]);
            // Tolerates records with no warning item. For example, with BaseItemCount 10, index 16
            // exists only when the BSTRX holds at least 17 items; with 16 items the warning array
            // is left empty.
            if (inBSTRX.Items.Length < BaseItemCount + 7)
            {
                m_MNTAzureInstanceWarningInfos = new MNTAzureInstanceInfo[0];
            }
            else
            {
                m_MNTAzureInstanceWarningInfos = doGetMNTAzureInstanceInfo(BSTRX[BaseItemCount + 6]);
            }
        }
        /// <summary>
        /// Each item of the nested string is one instance's EncodeString, turned back into an
        /// MNTAzureInstanceInfo in the same order.
        /// </summary>
        private MNTAzureInstanceInfo[] doGetMNTAzureInstanceInfo(string inPlainString)
        {
            List<MNTAzureInstanceInfo> f_List = new List<MNTAzureInstanceInfo>();
            BSTRX f_AzureInstanceInfoBSTRX = new BSTRX(inPlainString, BSTRX.StringStyle.Plain);
            foreach (string f_EncodeString in f_AzureInstanceInfoBSTRX.Items)
            {
                f_List.Add(new MNTAzureInstanceInfo(f_EncodeString));
            }
            return f_List.ToArray();
        }
        /// <summary>
        /// Infoをプレインテキストで文字列表現にした場合のBSTRXの要素配列にデータをセットする。
        /// </summary>
        public override void SetItem()
        {
            // This mirrors the read order in the BSTRX constructor. Moving any index here requires
            // the same move there.
            BSTRX[BaseItemCount] = m_HostedServiceName;
            BSTRX[BaseItemCount + 1] = m_RoleName;
            // The slot is written as its integer value, which the reading constructor parses back
            // with Int32.Parse.
            BSTRX[BaseItemCount + 2] = ((int)m_AzureDeploymentSlotType).ToString();
            BSTRX[BaseItemCount + 3] = m_CurrentInstanceNumber.ToString();
            BSTRX[BaseItemCount + 4] = m_ReadyInstanceNumber.ToString();
            BSTRX[BaseItemCount + 5] = doGetPlainString(m_MNTAzureInstanceErrorInfos);
            // A BSTRX read from a six-item record has no warning slot, so the string is appended
            // as the next item, which lands at BaseItemCount + 6 when the list held BaseItemCount
            // + 6 items.
            if (BSTRX.Items.Length < BaseItemCount + 7)
            {
                BSTRX.ItemList.Add(doGetPlainString(m_MNTAzureInstanceWarningInfos));
            }
            else
            {
                BSTRX[BaseItemCount + 6] = doGetPlainString(m_MNTAzureInstanceWarningInfos);
            }
        }
        private string doGetPlainString(MNTAzureInstanceInfo[] inMNTAzureInstanceInfos)
        {
            // Builds a BSTRX sized to the array and fills one item per instance. Its Plain form is
            // the single string that doGetMNTAzureInstanceInfo splits again.
            BSTRX f_AzureInstanceInfoBSTRX = new BSTRX(inMNTAzureInstanceInfos.Length);
            for (int i = 0; i < inMNTAzureInstanceInfos.Length; i++)
            {
                f_AzureInstanceInfoBSTRX[i] = inMNTAzureInstanceInfos[i].EncodeString;
            }
            return f_AzureInstanceInfoBSTRX.Plain;
        }
        #region Definition Message (Normal Properties) 
        /// <summary>
        /// メッセージコードA
        /// </summary>
        public override string MessageCD_A
        {
            // The four message codes share the 0010-900 prefix and differ only in the final
            // letter.
            get { return "0010-900-A"; }
        }
        /// <summary>
        /// メッセージコードB
        /// </summary>
        public override string MessageCD_B
        {
            get { return "0010-900-B"; }
        }
        /// <summary>
        /// メッセージコードC
        /// </summary>
        public override string MessageCD_C
        {
            get { return "0010-900-C"; }
        }
        /// <summary>
        /// メッセージコードD
        /// </summary>
        public override string MessageCD_D
        {
            get { return "0010-900-D"; }
        }
        /// <summary>
        /// 変数情報
        /// </summary>
        public override AlterString[] GetAlterStrings()
        {
            // Counts use the "#,##0" format, which adds the current culture's group separator. For
            // example, 1234 becomes "1,234" under a comma-grouping culture, and 0 becomes "0".
            AlterString[] f_Results = new AlterString[]
            {
                new AlterString("%HostedServiceName%", HostedServiceName),
                new AlterString("%RoleName%", RoleName),
                new AlterString("%DeploymentSlot%", AzureDeploymentSlotType.ToString()),
                new AlterString("%CurrentInstanceNumber%", CurrentInstanceNumber.ToString("#,##0")),
                new AlterString("%ReadyInstanceNumber%", ReadyInstanceNumber.ToString("#,##0")),
                new AlterString("%WarningInstanceNumber%", MNTAzureInstanceWarningInfos.Length.ToString("#,##0")),
                new AlterString("%ErrorInstanceNumber%", MNTAzureInstanceErrorInfos.Length.ToString("#,##0")),
                new AlterString("%WarningInstanceInfos%", doGetAzureInstanceInfos(MNTAzureInstanceWarningInfos)),
                new AlterString("%ErrorInstanceInfos%", doGetAzureInstanceInfos(MNTAzureInstanceErrorInfos)),
            };
            return f_Results;
        }
        private string doGetAzureInstanceInfos(MNTAzureInstanceInfo[] inMNTAzureInstanceInfos)
        {
            // An empty array gives an empty string, so its placeholder is replaced by nothing.
            if (inMNTAzureInstanceInfos.Length == 0)
            {
                return String.Empty;
            }
            StringBuilder f_sb = new StringBuilder();
            foreach (MNTAzureInstanceInfo f_MNTAzureInstanceInfo in inMNTAzureInstanceInfos)
            {
                // Writes one line per instance as name, colon and status, each ending with a
                // newline. Two instances give "a:x", newline, "b:y", newline, including the
                // trailing newline.
                f_sb.Append(f_MNTAzureInstanceInfo.AzureInstanceName + ":" + f_MNTAzureInstanceInfo.AzureStatus + System.Environment.NewLine);
            }
            return f_sb.ToString();
        }
        #endregion
        /// <summary>
        /// データをクレンジング。
        /// </summary>
        public override void CleanupData()
        {
            // Base cleanup runs first. Here only the two free-text names are cleaned; the counts
            // and the instance arrays are left unchanged.
            base.CleanupData();

            m_HostedServiceName = ConvertMethod.CleanupString(m_HostedServiceName);
            m_RoleName = ConvertMethod.CleanupString(m_RoleName);
        }
    }
}
