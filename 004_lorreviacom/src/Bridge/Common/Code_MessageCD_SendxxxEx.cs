/*
 * Validates a message code of one fixed shape. Check returns Empty for null or zero-length input,
 * then trims and upper-cases the value. It returns Overflow when CheckMethod.AllowedStringLength
 * measures more than 10 and FormatError when c_Pattern_MessageCD_SendxxxEx does not match;
 * otherwise it returns OK. The normalized text is returned through the out parameter.
 */
using System;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// この配信処理で利用するメッセージCDのチェックを行う。
    /// </summary>
    /// <remarks>
    /// メッセージCDは、必ず'9'から始まる。　そのうち、xxxの部分は配信処理の特性を利用してシステム内で自由に利用可能。
    /// </remarks>
    public class Code_MessageCD_SendxxxEx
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
        /// メッセージCDの入力値パターン(正規表現)
        /// </summary>
        private const string c_Pattern_MessageCD_SendxxxEx = @"^9[1-5][0-9A-Z]{2,2}-[0-9A-Z]{3,3}-[0-9A-Z]{1,1}$";

        // --------------------------------------------------
        // パブリック メソッド
        // --------------------------------------------------
        /// <summary>
        /// 配信処理で利用するメッセージCDの値チェックを行う。
        /// </summary>
        /// <param name="inMessageCD">検査対象の値</param>
        /// <param name="outMessageCD">検査対象の値を正規化したもの(システムで保管する値はこの値)。
        /// <p>前後の空白を取ったもの。英大文字は大文字に変換したもの</p></param>
        /// <returns>チェック結果</returns>
        public static CheckResultCode Check(string inMessageCD, out string outMessageCD)
        {
            // Null == "" の場合はチェックを行わない。
            if (inMessageCD == null)
            {
                // Null gives Empty, with an empty out value.
                outMessageCD = string.Empty;
                return CheckResultCode.Empty;
            }

            // "" の場合は、処理を終えた時点のほうが都合が良いので処理をしない
            if (inMessageCD.Length == 0)
            {
                // This test runs on the raw input before trimming, so it catches only a
                // zero-length string. A string of spaces passes here, trims to empty, and then
                // fails the pattern as FormatError.
                outMessageCD = string.Empty;
                return CheckResultCode.Empty;
            }

            // 前後の空白を取って大文字にする
            outMessageCD = inMessageCD.Trim().ToUpper();

            // 文字列以外の要素がないか確認する
            if (CheckMethod.AllowedStringLength(outMessageCD) > 10)
            {
                // Any value the pattern accepts is exactly 10 characters long: '9', a digit from 1
                // to 5, two more characters, a hyphen, three characters, a hyphen and one final
                // character.
                return CheckResultCode.Overflow;
            }

            // 正規表現が一致した場合はOK
            if (!CheckMethod.RegularExpression(outMessageCD, c_Pattern_MessageCD_SendxxxEx, false))
            {
                // For example, "91ab-c12-x" becomes "91AB-C12-X" and passes. "90AB-C12-X" gives
                // FormatError because the second digit must be from 1 to 5, and "91AB-C12" fails
                // because the last group is missing.
                return CheckResultCode.FormatError;
            }

            // 内容が正常であれば、ココにたどり着く
            return CheckResultCode.OK;
        }

        /// <summary>
        /// レスポースリソースメソッド
        /// </summary>
        public static string Description
        {
            get
            {
                // Returns the resource message stored under Description_MessageCD_SendXXXEx.
                return ResourceDescription.GetMessage("Description_MessageCD_SendXXXEx");
            }
        }
    }
}
