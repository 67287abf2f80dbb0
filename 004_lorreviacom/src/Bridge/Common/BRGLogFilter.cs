/*
 * Holds one set of log filter criteria and decides whether a log record passes them. Criteria come
 * in only through the CSV constructor, whose string goes through the private CSVString setter.
 * That setter first resets every field through doClear and then fills fields in position order, so
 * missing trailing items keep their reset values. The CSVString getter writes the same seven
 * positions back and turns the -1 sentinels into empty items, so a filter can be saved and
 * rebuilt. CheckFilter tests a caller-supplied module name and a BRGLogRecord against each
 * criterion, skipping any criterion left empty or at -1.
 */
using System;
using lorrevia.com.Bridge.Common;

namespace  lorrevia.com.Bridge.Common
{
    /// <summary>
    /// フィルタ抽出内容を管理するデータ構造
    /// </summary>
    public class BRGLogFilter
    {
        /// <summary>
        /// モジュール名の抽出内容
        /// </summary>
        private String m_ModuleName;

        /// <summary>
        /// モジュール名の抽出内容(正規表現)
        /// </summary>
        public String ModuleName
        {
            get
            {
                return m_ModuleName;
            }
        }

        /// <summary>
        /// 副モジュール名の抽出内容
        /// </summary>
        private String m_SubModule;

        /// <summary>
        /// 副モジュール名の抽出内容(正規表現)
        /// </summary>
        public String SubModule
        {
            get
            {
                return m_SubModule;
            }
        }

        /// <summary>
        /// 代表契約者コードの抽出内容
        /// </summary>
        private String m_OwnerCD;

        /// <summary>
        /// 代表契約者コードの抽出内容(正規表現)
        /// </summary>
        public String OwnerCD
        {
            get
            {
                return m_OwnerCD;
            }
        }

        /// <summary>
        /// ログレコードタイプの抽出内容
        /// </summary>
        private Int32 m_LogRecTypeInt;

        /// <summary>
        /// ログレコードタイプの抽出内容
        /// </summary>
        public Int32 LogRecTypeInt
        {
            get
            {
                return m_LogRecTypeInt;
            }
        }

        /// <summary>
        /// メッセージコードの抽出内容
        /// </summary>
        private Int32 m_MessageCD;

        /// <summary>
        /// メッセージコードの抽出内容
        /// </summary>
        public Int32 MessageCD
        {
            get
            {
                return m_MessageCD;
            }
        }

        /// <summary>
        /// メッセージの抽出内容
        /// </summary>
        private String m_WriteMessage;

        /// <summary>
        /// メッセージの抽出内容(正規表現)
        /// </summary>
        public String WriteMessage
        {
            get
            {
                return m_WriteMessage;
            }
        }

        /// <summary>
        /// 大文字･小文字の区別指定
        /// </summary>
        private Boolean m_IgnoreCase;

        /// <summary>
        /// 大文字･小文字の区別指定
        /// </summary>
        public Boolean IgnoreCase
        {
            get
            {
                return m_IgnoreCase;
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BRGLogFilter()
        {
            // doClear leaves the parameterless filter with empty patterns and -1 codes, so
            // CheckFilter accepts every record.
            this.doClear();
        }

        /// <summary>
        /// 各メンバを初期状態に戻す
        /// </summary>
        private void doClear()
        {
            // Empty strings and -1 are the "not set" markers that CheckFilter and the CSVString
            // getter test for; a field left at these values never rejects a record.
            m_ModuleName = String.Empty;
            m_SubModule = String.Empty;
            m_OwnerCD = String.Empty;
            m_LogRecTypeInt = -1;
            m_MessageCD = -1;
            m_WriteMessage = String.Empty;
            // Case is ignored by default, and it stays ignored when the CSV string has fewer than
            // seven items or an empty seventh item.
            m_IgnoreCase = true;
        }

        /// <summary>
        /// 文字列による初期化
        /// </summary>
        /// <param name="inCSVString">変換元文字列(CSV形式)</param>
        /// <exception cref="UserException">設定ファイルの書式が正しくない場合に発生</exception>
        public BRGLogFilter(string inCSVString)
        {
            // Parsing runs in the private setter. A non-numeric fourth or fifth item makes
            // int.Parse throw FormatException, and a seventh item other than true or false in any
            // letter case makes bool.Parse throw.
            this.CSVString = inCSVString;
        }

        /// <summary>
        /// CSV文字列への変換
        /// </summary>
        public string CSVString
        {
            // ゲット アクセサ
            get
            {
                // オブジェクトをCSV型文字列に変換
                CSV wCSV = new CSV(7);
                wCSV[0] = m_ModuleName;
                wCSV[1] = m_SubModule;
                wCSV[2] = m_OwnerCD;
                // -1 is written as an empty item because the setter skips empty items and so
                // restores -1; for example a record type of 100 is written as "100", and -1 as "".
                if (m_LogRecTypeInt == -1)
                {
                    wCSV[3] = string.Empty;
                }
                else
                {
                    wCSV[3] = m_LogRecTypeInt.ToString();
                }
                if (m_MessageCD == -1)
                {
                    wCSV[4] = string.Empty;
                }
                else
                {
                    wCSV[4] = m_MessageCD.ToString();
                }
                wCSV[5] = m_WriteMessage;
                // Boolean.ToString gives "True" or "False", which bool.Parse in the setter reads
                // back.
                wCSV[6] = m_IgnoreCase.ToString();
                return wCSV.Plain;
            }
            // セット アクセサ
            private set
            {
                // 変数初期化
                this.doClear();
                // CSV型文字列をCSVオブジェクトに変換
                CSV wCSV = new CSV(value, CSV.StringStyle.Plain);
                // Each length check returns early and leaves the remaining fields at their doClear
                // values. For example, a four-item string of "Mod", two empty items and "100"
                // yields ModuleName "Mod", LogRecTypeInt 100, MessageCD -1, an empty WriteMessage
                // and IgnoreCase true.
                if (wCSV.Items.Length < 1)
                {
                    return;
                }
                m_ModuleName = wCSV[0];
                if (wCSV.Items.Length < 2)
                {
                    return;
                }
                m_SubModule = wCSV[1];
                if (wCSV.Items.Length < 3)
                {
                    return;
                }
                m_OwnerCD = wCSV[2];
                if (wCSV.Items.Length < 4)
                {
                    return;
                }
                // An empty item keeps the -1 sentinel instead of calling int.Parse, which would
                // throw on an empty string.
                if (wCSV[3].Length != 0)
                {
                    m_LogRecTypeInt = int.Parse(wCSV[3]);
                }
                if (wCSV.Items.Length < 5)
                {
                    return;
                }
                if (wCSV[4].Length != 0)
                {
                    m_MessageCD = int.Parse(wCSV[4]);
                }
                if (wCSV.Items.Length < 6)
                {
                    return;
                }
                m_WriteMessage = wCSV[5];
                if (wCSV.Items.Length < 7)
                {
                    return;
                }
                if (wCSV[6].Length != 0)
                {
                    m_IgnoreCase = bool.Parse(wCSV[6]);
                }
            }
        }

        /// <summary>
        /// ログ記録のフィルタ処理
        /// </summary>
        /// <param name="inModuleName">モジュール名</param>
        /// <param name="inBRGLogRecord">ログレコード</param>
        /// <returns>(true:抽出成功 false:抽出失敗)</returns>
        public Boolean CheckFilter(String inModuleName, BRGLogRecord inBRGLogRecord)
        {
            // モジュール名のフィルタ
            // An empty module pattern matches anything, like every other empty field.
            // The module name comes from the caller, not from the record. Each non-empty pattern
            // must match for the record to pass.
            if (m_ModuleName.Length != 0 && CheckMethod.RegularExpression(inModuleName, m_ModuleName, m_IgnoreCase) == false)
            {
                // The first failing criterion returns false, so later criteria, including their
                // regular expression matches, are not evaluated.
                return false;
            }
            // 副モジュール名のフィルタ
            if (m_SubModule.Length != 0 && CheckMethod.RegularExpression(inBRGLogRecord.SubModule, m_SubModule, m_IgnoreCase) == false)
            {
                return false;
            }
            // 代表契約者コードのフィルタ
            if (m_OwnerCD.Length != 0 && CheckMethod.RegularExpression(inBRGLogRecord.OwnerCD, m_OwnerCD, m_IgnoreCase) == false)
            {
                return false;
            }
            // ログレコードタイプのフィルタ
            if (m_LogRecTypeInt != -1 && m_LogRecTypeInt != (Int32)inBRGLogRecord.LogRecType)
            {
                // The record's LogRecType enum is compared by its integer value; a filter value of
                // -1 turns this test off.
                return false;
            }
            // メッセージコードのフィルタ
            if (m_MessageCD != -1 && m_MessageCD != inBRGLogRecord.MessageCD)
            {
                return false;
            }
            // メッセージのフィルタ
            if (m_WriteMessage.Length != 0 && CheckMethod.RegularExpression(inBRGLogRecord.Message, m_WriteMessage, m_IgnoreCase) == false)
            {
                return false;
            }
            // Reached only when every criterion that is set has matched, or when none is set.
            return true;
        }
    }
}
