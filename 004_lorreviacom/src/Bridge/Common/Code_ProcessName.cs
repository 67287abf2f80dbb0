/*
 * Validates a process name. Check trims the input without changing its case. It returns Empty for
 * null or blank text and Overflow when CheckMethod.AllowedStringLength exceeds 256. It returns
 * FormatError when CheckMethod.IsAllowedString fails or when CheckMethod.Include_ControlChar finds
 * a control character. The trimmed text is returned through the out parameter.
 */
using System;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// プロセス名の検査用のクラス
    /// </summary>
    public class Code_ProcessName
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
        /// <param name="inProcessName">検査対象の値</param>
        /// <param name="outProcessName">検査対象の値を正規化したもの(システムで保管する値はこの値)。
        /// <p>前後の空白を取ったもの。</p></param>
        /// <returns>チェック結果</returns>
        public static CheckResultCode Check(string inProcessName, out string outProcessName)
        {
            // Null == "" の場合はチェックを行わない。
            if (inProcessName == null)
            {
                // Null gives Empty, with an empty out value.
                outProcessName = string.Empty;
                return CheckResultCode.Empty;
            }

            // 前後の空白を取った値を得る
            outProcessName = inProcessName.Trim();

            // "" の場合は、処理を終えた時点のほうが都合が良いので処理をしない
            if (outProcessName.Length == 0)
            {
                // Whitespace-only input is reported here as Empty, since trimming came first.
                return CheckResultCode.Empty;
            }

            // 文字列以外の要素が含まれている場合はエラーにする
            if (CheckMethod.AllowedStringLength(outProcessName) > 256)
            {
                // At 256 this is the widest limit among the name checks, and like them it is
                // tested before content, so an overlong name reports Overflow.
                return CheckResultCode.Overflow;
            }

            // 利用可能な文字コード値に対するチェック
            if (!CheckMethod.IsAllowedString(outProcessName))
            {
                // Text rejected here returns FormatError, and the trimmed text stays in the out
                // parameter.
                return CheckResultCode.FormatError;
            }

            // 制御文字が含まれている場合はエラー
            if (CheckMethod.Include_ControlChar(outProcessName))
            {
                // Tested only after IsAllowedString passes; a control character gives the same
                // FormatError code.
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
                // Returns the resource message stored under Description_ProcessName.
                return ResourceDescription.GetMessage("Description_ProcessName");
            }
        }
    }
}
