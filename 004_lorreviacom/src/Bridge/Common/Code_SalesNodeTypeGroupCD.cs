/*
 * Validates and normalizes a node type group code. Check trims and upper-cases the input, returns
 * Empty for null or blank text, returns Overflow above 30 as measured by
 * CheckMethod.AllowedStringLength, and returns FormatError when c_Pattern_SalesNodeTypeGroupCD
 * does not match. A fixed default group code is also exposed through a read-only property.
 */
using System;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// ノード種別グループCDの検査用のクラス
    /// </summary>
    public class Code_SalesNodeTypeGroupCD
    {
        /// <summary>
        /// チェック結果コード
        /// </summary>
        /// <remarks>
        /// int型に対して明示的にマッピングすることで、長くなったときのデメリットを軽減させる。
        /// </remarks>
        public enum CheckResultCode : int
        {
            /// <summary>
            /// 正常な値
            /// </summary>
            OK = 0,

            /// <summary>
            /// 入力値が未入力(NullまたはString.Empty)である
            /// </summary>
            Empty = 100,

            /// <summary>
            /// 入力値が列長を超えている
            /// </summary>
            Overflow = 200,

            /// <summary>
            /// 入力値が列に格納できない文字列、または文字コード値の組み合わせである場合
            /// </summary>
            FormatError = 300
        }

        // --------------------------------------------------
        // 内部使用のためのコード
        // --------------------------------------------------
        /// <summary>
        /// ノード種別グループCDの列値パターン(正規表現の文法を利用)
        /// </summary>
        /// <remarks>
        /// キューCDと似ているが、先頭文字がデジットを許していても問題ないので、
        /// この仕様になっている。
        /// </remarks>
        private const string c_Pattern_SalesNodeTypeGroupCD = @"^[_A-Z0-9]{1,30}$";

        // --------------------------------------------------
        // パブリック プロパティ・フィールド
        // --------------------------------------------------
        /// <summary>
        /// デフォルトのノード種別グループCD
        /// </summary>
        public static string Default_SalesNodeTypeGroupCD
        {
            get
            {
                // DEFAULT consists of seven upper-case letters, so this value passes Check
                // unchanged.
                return "DEFAULT";
            }
        }

        // --------------------------------------------------
        // パブリック メソッド
        // --------------------------------------------------
        /// <summary>
        /// 文字列の入力チェック
        /// </summary>
        /// <param name="inSalesNodeTypeGroupCD">検査対象の値</param>
        /// <param name="outSalesNodeTypeGroupCD">検査対象の値を正規化したもの(システムで保管する値はこの値)。
        /// <p>前後の空白を取ったもの。英大文字は大文字に変換したもの</p></param>
        /// <returns>チェック結果</returns>
        public static CheckResultCode Check(string inSalesNodeTypeGroupCD, out string outSalesNodeTypeGroupCD)
        {
            // Null == "" の場合はチェックを行わない。
            if (inSalesNodeTypeGroupCD == null)
            {
                // Null gives Empty, with an empty out value.
                outSalesNodeTypeGroupCD = string.Empty;
                return CheckResultCode.Empty;
            }

            // 前後の空白を取った値を得る
            outSalesNodeTypeGroupCD = inSalesNodeTypeGroupCD.Trim().ToUpper();

            // "" の場合は、処理を終えた時点のほうが都合が良いので処理をしない
            if (outSalesNodeTypeGroupCD.Length == 0)
            {
                // Blank or whitespace-only input lands here after trimming.
                return CheckResultCode.Empty;
            }

            // 文字列以外の要素が含まれている場合はエラーにする
            // 英大文字に変換すると、アッパーレンジが空になることがあるので、先に確認を行う
            if (CheckMethod.AllowedStringLength(outSalesNodeTypeGroupCD) > 30)
            {
                // The limit of 30 equals the pattern's largest repeat count, so a longer value
                // reports Overflow instead of FormatError.
                return CheckResultCode.Overflow;
            }

            // 正規表現が一致した場合は、OK
            if (!CheckMethod.RegularExpression(outSalesNodeTypeGroupCD, c_Pattern_SalesNodeTypeGroupCD, true))
            {
                // Letters, digits and underscores are accepted in any position, so a leading digit
                // or underscore is fine. For example, " 01_retail " becomes "01_RETAIL" and
                // passes, while "01-RETAIL" gives FormatError because of the hyphen.
                return CheckResultCode.FormatError;
            }

            // 内容が正常であれば、ココにたどり着く。
            return CheckResultCode.OK;
        }

        /// <summary>
        /// レスポースリソースメソッド
        /// </summary>
        public static string Description
        {
            get
            {
                // Returns the resource message stored under Description_SalesNodeTypeGroupCD.
                return ResourceDescription.GetMessage("Description_SalesNodeTypeGroupCD");
            }
        }
    }
}
