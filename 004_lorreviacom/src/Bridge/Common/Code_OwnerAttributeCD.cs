/*
 * Validates and normalizes a customer attribute code. Check trims and upper-cases the input,
 * returns Empty for null or blank text, returns Overflow above 20 as measured by
 * CheckMethod.AllowedStringLength, and returns FormatError when c_Pattern_OwnerAttributeCD does
 * not match. A fixed default code is also exposed through a read-only property.
 */
using System;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// 顧客属性CDの検査用のクラス
    /// </summary>
    public class Code_OwnerAttributeCD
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
        /// 顧客属性CDの列値パターン(正規表現の文法を利用)
        /// </summary>
        /// <remarks>
        /// NodeCDと同様のルールにすることは、システムを管理する構築作業者としては、強いルールである。
        /// マスタ値投入でエラーにならないことを重要視している。
        /// </remarks>
        private const string c_Pattern_OwnerAttributeCD = @"^[A-Z][_A-Z0-9]{0,19}$";

        // --------------------------------------------------
        // パブリック プロパティ・フィールド
        // --------------------------------------------------
        /// <summary>
        /// デフォルトの顧客属性CD
        /// </summary>
        public static string Default_OwnerAttributeCD
        {
            get
            {
                // DEFAULT is seven upper-case letters, so this value itself passes Check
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
        /// <param name="inOwnerAttributeCD">検査対象の値</param>
        /// <param name="outOwnerAttributeCD">検査対象の値を正規化したもの(システムで保管する値はこの値)。
        /// <p>前後の空白を取ったもの。英大文字は大文字に変換したもの</p></param>
        /// <returns>チェック結果</returns>
        public static CheckResultCode Check(string inOwnerAttributeCD, out string outOwnerAttributeCD)
        {
            // Null == "" の場合はチェックを行わない。
            if (inOwnerAttributeCD == null)
            {
                // Null gives Empty, with an empty out value.
                outOwnerAttributeCD = string.Empty;
                return CheckResultCode.Empty;
            }

            // 前後の空白を取った値を得る
            outOwnerAttributeCD = inOwnerAttributeCD.Trim().ToUpper();

            // "" の場合は、処理を終えた時点のほうが都合が良いので処理をしない
            if (outOwnerAttributeCD.Length == 0)
            {
                // Blank or whitespace-only input lands here after trimming.
                return CheckResultCode.Empty;
            }

            // 文字列以外の要素が含まれている場合はエラーにする
            // 英大文字に変換すると、アッパーレンジが空になることがあるので、先に確認を行う
            if (CheckMethod.AllowedStringLength(outOwnerAttributeCD) > 20)
            {
                // The limit of 20 equals the longest value the pattern allows (one letter plus up
                // to 19 more), so going over it reports Overflow rather than FormatError.
                return CheckResultCode.Overflow;
            }

            // 正規表現が一致した場合は、OK
            if (!CheckMethod.RegularExpression(outOwnerAttributeCD, c_Pattern_OwnerAttributeCD, true))
            {
                // The first character must be a letter, and the rest may be letters, digits or
                // underscores. For example, " gold_1 " becomes "GOLD_1" and passes, while "1GOLD"
                // gives FormatError because of its leading digit, and "GOLD-1" fails because of
                // the hyphen.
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
                // Returns the resource message stored under Description_OwnerAttributeCD.
                return ResourceDescription.GetMessage("Description_OwnerAttributeCD");
            }
        }
    }
}
