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

        /// <summary>
        /// 対象フォルダ
        /// </summary>
        public string FolderPath { get; set; }

        /// <summary>
        /// ファイルマスク
        /// </summary>
        public string FileMask { get; set; }

        /// <summary>
        /// 保持時間(時)
        /// </summary>
        public int BorderHours { get; set; }

        /// <summary>
        /// CSV文字列
        /// </summary>
        public string CSVString
        {
            get
            {
                return (new CSV(3) { [0] = FolderPath, [1] = FileMask, [2] = BorderHours.ToString() }).Plain;
            }
            set
            {
                CSV lCSV = new CSV(value, CSV.StringStyle.Plain);
                if (lCSV.Items.Length != 3)
                {
                    throw new UserException("Invalid RemoveFile(Length):" + value);
                }
                FolderPath = lCSV[0];
                FileMask = lCSV[1];
                BorderHours = int.Parse(lCSV[2]);
            }
        }

        #endregion

        /// <summary>
        /// CSV文字列から初期化します。
        /// </summary>
        public INIRemoveFile(string inCSVString)
        {
            this.CSVString = inCSVString;
        }
    }
}
