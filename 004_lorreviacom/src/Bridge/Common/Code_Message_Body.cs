/*
 * Validates and normalizes a message body that may span several lines. Check trims the input and
 * runs it through ConvertMethod.CleanupString_MultiLine. It then reports Empty, reports Overflow
 * above 4000 as measured by CheckMethod.AllowedStringLength, or reports FormatError when
 * CheckMethod.IsAllowedString rejects the text. No Include_ControlChar test is made, so the body
 * is judged only by IsAllowedString.
 */
using System;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// メッセージ本文の検査用のクラス
    /// </summary>
    public class Code_Message_Body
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
        // パブリック メソッド
        // --------------------------------------------------
        /// <summary>
        /// 文字列の入力チェック
        /// </summary>
        /// <param name="inMessage_Body">検査対象の値</param>
        /// <param name="outMessage_Body">検査対象の値を正規化したもの(システムで保管する値はこの値)</param>
        /// <returns>チェック結果</returns>
        public static CheckResultCode Check(string inMessage_Body, out string outMessage_Body)
        {
            // Null == "" の場合はチェックを行わない。
            if (inMessage_Body == null)
            {
                // Null gives Empty, with an empty out value.
                outMessage_Body = string.Empty;
                return CheckResultCode.Empty;
            }

            // 文字列リソース用の正規化
            outMessage_Body = ConvertMethod.CleanupString_MultiLine(inMessage_Body.Trim());

            // "" の場合は、処理を終えた時点のほうが都合が良いので処理をしない
            if (outMessage_Body.Length == 0)
            {
                // Emptiness is tested after cleanup, so input that trimming and cleanup reduce to
                // nothing is also reported as Empty.
                return CheckResultCode.Empty;
            }

            // チェック用に、文字列以外の要素が含まれている場合はエラーにする
            if (CheckMethod.AllowedStringLength(outMessage_Body) > 4000)
            {
                // The 4000 limit is applied to the cleaned text, not to the raw input.
                return CheckResultCode.Overflow;
            }

            // 利用可能な文字コード値に対するチェック
            if (!CheckMethod.IsAllowedString(outMessage_Body))
            {
                // Text rejected here returns FormatError, but the cleaned text stays in the out
                // parameter.
                return CheckResultCode.FormatError;
            }

            // 内容が正常であれば、O.K.
            return CheckResultCode.OK;
        }

        /// <summary>
        /// レスポースリソースメソッド
        /// </summary>
        public static string Description
        {
            get
            {
                // Returns the resource message stored under Description_Message_Body.
                return ResourceDescription.GetMessage("Description_Message_Body");
            }
        }
    }
}
