/*
 * Keeps per-system removal rule lists in UCSConditionRemoveFile.ini, where a keyword of the form
 * SYSTEMCD_RemoveFiles holds one CSV line per rule and each line becomes an INIRemoveFile. Reads
 * go straight to the loaded INIFile. Saving or removing a list takes a WaitMutex, refreshes the
 * file and then saves it.
 */
using System.Collections.Generic;

using lorrevia.com.Bridge.Common;


namespace lorrevia.com.UCS.Common
{
    /// <summary>
    /// 条件付き削除のiniファイルを操作するクラス
    /// </summary>
    public class INIConditionRemoveFile
    {
        #region 設定-ファイル名

        /// <summary>
        /// ファイル名
        /// </summary>
        public const string c_FileName = "UCSConditionRemoveFile.ini";

        /// <summary>
        /// INIファイル
        /// </summary>
        private static INIFile s_INIFile;

        #endregion


        #region プロパティ

        /// <summary>
        /// INIFile取得
        /// </summary>
        public static INIFile INIFile
        {
            get { return s_INIFile; }
        }

        #endregion


        /// <summary>
        /// コンストラクタ
        /// </summary>
        static INIConditionRemoveFile()
        {
            Reload();
        }

        /// <summary>
        /// 再読込
        /// </summary>
        public static void Reload()
        {
            // iniファイルの読込
            s_INIFile = new INIFile(INISystem.INIFileFolderPath, c_FileName, false);
            // The Refresh result is ignored; later reads use whatever s_INIFile holds afterwards.
            s_INIFile.Refresh();
        }

        /// <summary>
        /// 再読込
        /// </summary>
        public static void Refresh()
        {
            s_INIFile.Refresh();
        }

        /// <summary>
        /// 条件付き削除の一覧取得
        /// </summary>
        /// <param name="inKeyword">Keyword</param>
        /// <returns>条件付き削除一覧</returns>
        public static INIRemoveFile[] GetINIRemoveFiles(string inKeyword)
        {
            List<INIRemoveFile> L_INIRemoveFiles = new List<INIRemoveFile>();

            // Each parameter line becomes one INIRemoveFile, in file order; a keyword with no
            // lines gives an empty array.
            foreach (string L_Param in s_INIFile[inKeyword].Params)
            {
                L_INIRemoveFiles.Add(new INIRemoveFile(L_Param));
            }
            return L_INIRemoveFiles.ToArray();
        }

        /// <summary>
        /// 条件付き削除キーワード生成
        /// </summary>
        /// <param name="inSystemCD">システムコード</param>
        /// <returns>キーワード</returns>
        public static string GetRemoveFilesKeyword(string inSystemCD)
        {
            // For example, inSystemCD "abc" gives "ABC_RemoveFiles"; a null code throws before any
            // lookup.
            return inSystemCD.ToUpper() + "_RemoveFiles";
        }

        /// <summary>
        /// 条件付き削除キーワード判定
        /// </summary>
        /// <param name="inKeyword">キーワード</param>
        /// <returns>判定結果</returns>
        public static bool CheckRemoveFilesKeyword(string inKeyword)
        {
            // The suffix test is case-sensitive, so "abc_removefiles" does not match, even though
            // GetRemoveFilesKeyword upper-cases only the system code part.
            return inKeyword.EndsWith("_RemoveFiles");
        }

        /// <summary>
        /// 条件付き削除一覧登録
        /// </summary>
        /// <param name="inKeyword">Keyword</param>
        /// <param name="inINIRemoveFiles">条件付き削除一覧</param>
        public static void SaveINIRemoveFiles(string inKeyword, INIRemoveFile[] inINIRemoveFiles)
        {
            // Both writers take a WaitMutex on the same name from GetLockString, which keeps their
            // refresh, change and save steps together.
            using (new WaitMutex(GetLockString()))
            {
                // Refreshing first means the save starts from the file's latest contents, so other
                // keywords are not written back from an older copy.
                s_INIFile.Refresh();

                List<string> L_CSVStrings = new List<string>();
                foreach (INIRemoveFile L_INIRemoveFile in inINIRemoveFiles)
                {
                    L_CSVStrings.Add(L_INIRemoveFile.CSVString);
                }

                // The new list replaces all lines of the keyword; an empty input array leaves it
                // with none.
                s_INIFile[inKeyword].ParamList = L_CSVStrings;
                s_INIFile.Save(UCSEnvironments.SystemCD);
            }
        }

        /// <summary>
        /// ロック文字列取得
        /// </summary>
        /// <returns>ロック文字列</returns>
        private static string GetLockString()
        {
            return "lorrevia.com.UCS.Common.INIConditionRemoveFiles";
        }

        /// <summary>
        /// 条件付き削除一覧削除
        /// </summary>
        /// <param name="inKeyword">Keyword</param>
        public static void RemoveINIRemoveFiles(string inKeyword)
        {
            using (new WaitMutex(GetLockString()))
            {
                s_INIFile.Refresh();

                s_INIFile.RemoveKeyword(inKeyword);
                s_INIFile.Save(UCSEnvironments.SystemCD);
            }
        }
    }
}
