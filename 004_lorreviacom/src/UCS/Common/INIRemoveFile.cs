/*
 * Represents one conditional-delete rule and converts it to and from the three-field plain CSV
 * string kept in the INI file.
 */
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Common
{
    /// <summary>
    /// 条件付き削除の1件(フォルダ、ファイルマスク、保持時間)
    /// <remarks>
    /// INIには "フォルダ,ファイルマスク,保持時間(時)" のCSVで保存されます。
    /// </remarks>
    /// </summary>
    public class INIRemoveFile
    {
        #region プロパティ

        /// <summary>対象フォルダ</summary>
        private string m_FolderPath;
        /// <summary>ファイルマスク</summary>
        private string m_FileMask;
        /// <summary>保持時間(時)</summary>
        private int m_BorderHours;

        /// <summary>
        /// CSV文字列
        /// </summary>
        public string CSVString
        {
            get
            {
                return (new CSV(3) { [0] = m_FolderPath, [1] = m_FileMask, [2] = m_BorderHours.ToString() }).Plain;
            }
            set
            {
                CSV lCSV = new CSV(value, CSV.StringStyle.Plain);
                // Anything other than exactly three fields is rejected with a UserException before
                // any field changes. For example, "C:\Logs,*.log,48" sets folder C:\Logs, mask
                // *.log and 48 hours.
                if (lCSV.Items.Length != 3)
                {
                    throw new UserException("Invalid RemoveFile(Length):" + value);
                }
                m_FolderPath = lCSV[0];
                m_FileMask = lCSV[1];
                // A non-integer hours field makes int.Parse throw.
                m_BorderHours = int.Parse(lCSV[2]);
            }
        }

        #endregion

        /// <summary>
        /// CSV文字列から初期化します。
        /// </summary>
        public INIRemoveFile(string inCSVString)
        {
            // The constructor routes through the CSVString setter, so construction applies the
            // same length check and parsing.
            this.CSVString = inCSVString;
        }
    }
}
