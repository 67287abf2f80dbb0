/*
 * Holds a row of strings that lives either as a List<string> or as a string[], and sorts such
 * rows, or arrays of rows, by column. StringTable keeps only one of its two stores live: reading
 * ItemList or Items builds the requested form from the other store and drops the other, while the
 * indexer uses whichever store is live. Sorting hands a StringTableCompare, built from one or more
 * StringTableSortParam values, to Array.Sort. The comparer orders plain strings by their whole
 * text and StringTable rows column by column. TextEncode lazily looks up and caches three Encoding
 * objects.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace lorrevia.com.Bridge.Common {
    /// <summary>
    /// 文字列テーブル
    /// </summary>
    public class StringTable {

        /// <summary>
        /// 文字列要素登録msg
        /// </summary>
        private List<string> m_ItemList;

        /// <summary>
        /// 文字列要素登録msg
        /// </summary>
        private string[] m_Items;

        /// <summary> 要素配列   </summary>
        public List<string> ItemList {
            // On first list access the list is built from the array and the array is dropped, so
            // the list becomes the only copy. If neither store is set, new List<string>(null)
            // throws ArgumentNullException.
            get {
                if (m_ItemList == null) {
                    m_ItemList = new List<string>(m_Items);
                    m_Items = null;
                }
                return m_ItemList;
            }
            set {
                // The given list is kept by reference, not copied, until some read of Items turns
                // it into an array.
                m_ItemList = value;
                m_Items = null;
            }
        }

        /// <summary>
        /// 要素数
        /// </summary>
        public string[] Items {
            // ToArray copies the list, so once a list-backed table is read through Items, later
            // changes to the caller's list no longer reach this table.
            get {
                if (m_Items == null) {
                    m_Items = m_ItemList.ToArray();
                    m_ItemList = null;
                }
                return m_Items;
            }
            set {
                // The array is kept by reference, so indexer writes and sorts change the caller's
                // array until ItemList is read.
                m_Items = value;
                m_ItemList = null;
            }
        }

        /// <summary>
        /// インデックス値
        /// </summary>
        public string this[int inIndex] {
            // Reads and writes go to whichever store is live, with no conversion. An out-of-range
            // index therefore throws ArgumentOutOfRangeException for a list and
            // IndexOutOfRangeException for an array.
            get {
                if (m_ItemList == null) {
                    return m_Items[inIndex];
                } else {
                    return m_ItemList[inIndex];
                }
            }
            set {
                if (m_ItemList == null) {
                    m_Items[inIndex] = value;
                } else {
                    m_ItemList[inIndex] = value;
                }
            }
        }

        /// <summary>
        /// 文字列テーブル
        /// </summary>
        public StringTable() {
            this.ItemList = new List<string>();
        }


        /// <summary>
        /// 文字列テーブル
        /// </summary>
        /// <param name="inEntry">要素数</param>
        public StringTable(int inEntry) {
            // The new array holds nulls until Initialize replaces each one with an empty string,
            // so new StringTable(3) yields three empty strings.
            this.Items = new string[inEntry];
            this.Initialize();
        }


        /// <summary>
        /// 文字列テーブル
        /// </summary>
        /// <param name="inEntry">要素数</param>
        /// <param name="inInitialize">初期化文字列</param>
        public StringTable(int inEntry, string inInitialize) {
            // For example, new StringTable(2, "x") yields two elements that are both "x".
            this.Items = new string[inEntry];
            this.Initialize(inInitialize);
        }


        /// <summary>
        /// 文字列テーブル
        /// </summary>
        /// <param name="inItems">文字列配列</param>
        public StringTable(string[] inItems) {
            this.Items = inItems;
        }

        public StringTable(List<string> inItemList) {
            this.ItemList = inItemList;
        }

        /// <summary>
        /// 文字列テーブル要素初期化
        /// </summary>
        public void Initialize() {
            this.Initialize(string.Empty);
        }

        /// <summary>
        /// 文字列テーブル要素初期化
        /// </summary>
        /// <param name="inInitialize">初期化文字列</param>
        public void Initialize(string inInitialize) {
            // Each pass re-reads ItemList for the count and Items for the write, and each getter
            // rebuilds its store from the other. Every element is still set, and the table ends up
            // list-backed, including when it has zero entries.
            for (int Index = 0; Index < this.ItemList.Count; Index++) {
                this.Items[Index] = inInitialize;
            }
        }

        /// <summary>
        /// 文字列テーブル一個ソート
        /// </summary>
        /// <param name="inSortCol">ソートカラム</param>
        /// <param name="inSortOrder">ソートオーダー</param>
        public void Sort(int inSortCol, StringTableSortParam.SortOrderType inSortOrder) {

            // Fewer than two elements are already in order, so Array.Sort is not called. Reading
            // Items here leaves the table array-backed.
            if (this.Items.Length < 2) {
                return;
            }

            StringTableCompare sc = new StringTableCompare(inSortCol, inSortOrder);
            // The comparer orders plain string elements by their whole text in the requested
            // order.
            Array.Sort(this.Items, sc);
        }


        /// <summary>
        /// 文字列テーブル複数ソート
        /// </summary>
        /// <param name="inSortParams">ソートパラメタ</param>
        public void Sort(StringTableSortParam[] inSortParams) {

            if (this.Items.Length < 2) {
                return;
            }

            // For string elements only the first parameter's order is used. An empty parameter
            // array makes Compare fail when it reads entry 0.
            StringTableCompare sc = new StringTableCompare(inSortParams);
            Array.Sort(this.Items, sc);
        }


        /// <summary>
        /// 文字列テーブル静的ソート
        /// </summary>
        /// <param name="inStringTables">二次元文字列テーブル</param>
        /// <param name="inSortCol">ソートカラム値</param>
        public static void Sort(StringTable[] inStringTables, int inSortCol) {

            // Rows are compared on column inSortCol in ascending order. Every row must have more
            // than inSortCol elements, or the indexer throws.
            if (inStringTables.Length < 2) {
                return;
            }

            StringTableCompare sc = new StringTableCompare(inSortCol);
            Array.Sort(inStringTables, sc);
        }
    }


    /// <summary>
    /// 文字列テーブルソートパラメタ
    /// </summary>
    public class StringTableSortParam {

        /// <summary>
        /// ソート順序の種類
        /// </summary>
        public enum SortOrderType {
            /// <summary>
            /// 昇順
            /// </summary>
            Ascending = 10,

            /// <summary>
            /// 降順
            /// </summary>
            Descending = 20
        }

        /// <summary>
        /// ソートカラム
        /// </summary>
        private int m_SortCol;

        /// <summary>
        /// ソートカラム取得
        /// </summary>
        public int SortCol {
            get {
                return m_SortCol;
            }
        }

        /// <summary>
        /// ソート順序の種類
        /// </summary>
        private SortOrderType m_SortOrder;

        /// <summary>
        /// ソートオーダー取得
        /// </summary>
        public SortOrderType SortOrder {
            get {
                return m_SortOrder;
            }
        }

        /// <summary>
        /// 文字列テーブルソートパラメタ（昇順ソート）
        /// </summary>
        /// <param name="inSortCol">ソート対象カラム値</param>
        public StringTableSortParam(int inSortCol) {
            // The one-argument form always sorts ascending.
            m_SortCol = inSortCol;
            m_SortOrder = SortOrderType.Ascending;
        }


        /// <summary>
        /// 文字列テーブルソートパラメタ
        /// </summary>
        /// <param name="inSortCol">ソート対象カラム値</param>
        /// <param name="inSortOrder">ソート順序指定</param>
        public StringTableSortParam(int inSortCol, SortOrderType inSortOrder) {
            m_SortCol = inSortCol;
            m_SortOrder = inSortOrder;
        }
    }


    /// <summary>
    /// 文字列テーブルソート比較クラス
    /// </summary>
    class StringTableCompare : System.Collections.IComparer {

        /// <summary>
        /// ソート条件
        /// </summary>
        private StringTableSortParam[] m_SortParams;

        /// <summary>
        /// ソート順序指定子（昇順ソート）
        /// </summary>
        /// <param name="inSortCol">ソート対象カラム</param>
        public StringTableCompare(int inSortCol) {
            // A single column becomes a one-element parameter list, so Compare skips its tie-break
            // loop and runs only the final step.
            m_SortParams = new StringTableSortParam[1];
            m_SortParams[0] = new StringTableSortParam(inSortCol);
        }


        /// <summary>
        /// ソート順序指定子
        /// </summary>
        /// <param name="inSortCol">ソート対象カラム</param>
        /// <param name="inSortOrder">ソート順序</param>
        public StringTableCompare(int inSortCol, StringTableSortParam.SortOrderType inSortOrder) {
            m_SortParams = new StringTableSortParam[1];
            m_SortParams[0] = new StringTableSortParam(inSortCol, inSortOrder);
        }

        public StringTableCompare(StringTableSortParam[] inSortParams) {
            // The array is used as given, not copied, so later edits to it change how this
            // comparer orders.
            this.m_SortParams = inSortParams;
        }

        /// <summary>
        /// X、Y の大小関係に応じて、0 より小さい数、0、または 0 より大きい数を返します。
        /// </summary>
        /// <param name="x">比較する 1 つ目のオブジェクトです。</param>
        /// <param name="y">比較する 2 つ目のオブジェクトです。</param>
        /// <returns>x が y より小さい場合は、0 より小さい数を返します。
        /// x が y と等しい場合は、0 を返します。
        /// x が y より大きい場合は、0 より大きい数を返します。</returns>
        public int Compare(object x, object y) {

            // If either argument is a string, both are cast to string and compared as whole text
            // in the first parameter's order. Mixing a string with a StringTable makes the cast
            // throw InvalidCastException.
            if (x is string || y is string) {
                if (m_SortParams[0].SortOrder == StringTableSortParam.SortOrderType.Ascending) {
                    return string.Compare((string)x, (string)y);
                }
                return string.Compare((string)y, (string)x);
            }

            // For rows, every parameter except the last is tried in turn and the first non-zero
            // result decides. The last parameter's result is returned as it is, so rows that are
            // equal on all columns give 0.
            StringTable lx = (StringTable)x;
            StringTable ly = (StringTable)y;


            // 前側
            if (this.m_SortParams.Length > 1) {
                // 前側
                for (int Index = 0; Index < this.m_SortParams.Length - 1; Index++) {

                    // Example with parameters (column 2 ascending, column 0 descending) and rows A
                    // = {"a","x","1"}, B = {"b","x","1"}: column 2 compares "1" with "1" and gives
                    // 0. Column 0 descending then compares "b" with "a", which is positive, so A
                    // sorts after B.
                    StringTableSortParam ItemSortParam = m_SortParams[Index];

                    int CompResult;

                    // Any order other than Ascending, including undefined enum values, is treated
                    // as descending by swapping the arguments.
                    if (ItemSortParam.SortOrder == StringTableSortParam.SortOrderType.Ascending) {
                        // string.Compare uses the current culture and ranks null before any
                        // string.
                        CompResult = string.Compare(lx[ItemSortParam.SortCol], ly[ItemSortParam.SortCol]);
                    } else {
                        CompResult = string.Compare(ly[ItemSortParam.SortCol], lx[ItemSortParam.SortCol]);
                    }

                    // 等質でない場合
                    if (CompResult != 0) {
                        return CompResult;
                    }
                }
            }

            // 最後
            StringTableSortParam SortParam = m_SortParams[m_SortParams.Length - 1];

            int Comp;

            if (SortParam.SortOrder == StringTableSortParam.SortOrderType.Ascending) {
                Comp = string.Compare(lx[SortParam.SortCol], ly[SortParam.SortCol]);
            } else {
                Comp = string.Compare(ly[SortParam.SortCol], lx[SortParam.SortCol]);
            }

            return Comp;
        }
    }

    /// <summary>
    /// Each encoding is looked up once and kept in a static field. GetEncoding throws if the name
    /// or code page is not available on the running platform.
    /// </summary>
    public class TextEncode {

        private static System.Text.Encoding s_Shift_JIS = null;
        private static System.Text.Encoding s_JIS = null;
        private static System.Text.Encoding s_EBCDIC = null;

        public static System.Text.Encoding Shift_JIS {
            get {
                if (s_Shift_JIS == null) {
                    // This encoding is looked up by name, while JIS and EBCDIC below are looked up
                    // by code page number.
                    s_Shift_JIS = System.Text.Encoding.GetEncoding("shift-jis");
                }
                return s_Shift_JIS;
            }
        }

        public static System.Text.Encoding JIS {
            get {
                if (s_JIS == null) {
                    s_JIS = System.Text.Encoding.GetEncoding(50222);
                }
                return s_JIS;
            }
        }

        public static System.Text.Encoding EBCDIC {
            get {
                if (s_EBCDIC == null) {
                    s_EBCDIC = System.Text.Encoding.GetEncoding(20290);
                }
                return s_EBCDIC;
            }
        }

    }
}
