/*
 * Holds one Azure instance's name and status and converts them to and from a two-item plain BSTRX
 * string. MNTAzureInstance stores these strings inside its own record.
 */
using lorrevia.com.Bridge.Common;
using System;

namespace lorrevia.com.UCS.Monitor
{
    /// <summary>
    /// MNTAzureInstanceのインスタンスの状態レコード。
    /// </summary>
    public class MNTAzureInstanceInfo
    {
        /// <summary>
        /// Azureインスタンス名
        /// </summary>
        private string m_AzureInstanceName;
        /// <summary>
        /// Azureインスタンスの状態
        /// </summary>
        private string m_AzureStatus;
        /// <summary>
        /// Azureインスタンス名
        /// </summary>
        public string AzureInstanceName
        {
            set { m_AzureInstanceName = value; }
            get { return m_AzureInstanceName; }
        }
        /// <summary>
        /// Azureインスタンスの状態
        /// </summary>
        public string AzureStatus
        {
            set { m_AzureStatus = value; }
            get { return m_AzureStatus; }
        }
        /// <summary>
        /// スタティックファクトリメソッド的に利用する場合のコンストラクター
        /// </summary>
        public MNTAzureInstanceInfo()
        {
            // Starts both fields as empty strings rather than null, so a record built this way
            // encodes without null items.
            m_AzureInstanceName = String.Empty;
            m_AzureStatus = String.Empty;
        }
        /// <summary>
        /// 保存した一つの文字列から読み込む場合
        /// </summary>
        /// <param name="inEncodeString">EncodeStringの値を指定</param>
        public MNTAzureInstanceInfo(string inEncodeString)
        {
            // Parsing runs through the private EncodeString setter, so the reading logic lives
            // only in that setter.
            this.EncodeString = inEncodeString;
        }
        /// <summary>
        /// BSTRXに含める場合の文字列
        /// </summary>
        public string EncodeString
        {
            get
            {
                // Item 0 is the name and item 1 is the status. The setter reads the same indices,
                // so changing this order requires changing both places.
                BSTRX value = new BSTRX(2);
                value[0] = m_AzureInstanceName;
                value[1] = m_AzureStatus;
                return value.Plain;
            }
            private set
            {
                // The incoming string is parsed as plain BSTRX text, the same style that the
                // getter's Plain produces.
                BSTRX f_bstrx = new BSTRX(value, BSTRX.StringStyle.Plain);
                m_AzureInstanceName = f_bstrx[0];
                m_AzureStatus = f_bstrx[1];
            }
        }
    }
}
