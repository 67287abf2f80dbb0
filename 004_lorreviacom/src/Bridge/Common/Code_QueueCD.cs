/*
 * Validates and normalizes a queue code. Check trims and upper-cases the input, returns Empty for
 * null or blank text, returns Overflow above 32 as measured by CheckMethod.AllowedStringLength,
 * and returns FormatError when c_Pattern_QueueCD does not match. The normalized text is left in
 * the out parameter even when a later check fails.
 */
using System;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// キューCDの検査用のクラス
    /// </summary>
    public class Code_QueueCD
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
        /// キューCDの列値パターン(正規表現の文法を利用)
        /// </summary>
        /// <remarks>
        /// ノードCDと同じ文字列にしておくと、意外な動作に悩まされることがないし、
        /// 強い制約でもないので、仕様を揃えておくことにした。
        /// </remarks>
        private const string c_Pattern_QueueCD = @"^[A-Z]([0-9]|[A-Z]|_){0,31}$";

        // --------------------------------------------------
        // パブリック メソッド
        // --------------------------------------------------
        /// <summary>
        /// 文字列の入力チェック
        /// </summary>
        /// <param name="inQueueCD">検査対象の値</param>
        /// <param name="outQueueCD">検査対象の値を正規化したもの(システムで保管する値はこの値)。
        /// <p>前後の空白を取ったもの。英大文字は大文字に変換したもの</p></param>
        /// <returns>チェック結果</returns>
        public static CheckResultCode Check(string inQueueCD, out string outQueueCD)
        {
            // Null == "" の場合はチェックを行わない。
            if (inQueueCD == null)
            {
                // Null gives Empty, with an empty out value.
                outQueueCD = string.Empty;
                return CheckResultCode.Empty;
            }

            // 前後の空白を取った値を得る
            outQueueCD = inQueueCD.Trim().ToUpper();

            // "" の場合は、処理を終えた時点のほうが都合が良いので処理をしない
            if (outQueueCD.Length == 0)
            {
                // Blank or whitespace-only input lands here after trimming.
                return CheckResultCode.Empty;
            }

            // 文字列以外の要素が含まれている場合はエラーにする
            // 英大文字に変換すると、アッパーレンジが空になることがあるので、先に確認を行う
            if (CheckMethod.AllowedStringLength(outQueueCD) > 32)
            {
                // 32 equals the longest value the pattern accepts (one letter plus up to 31 more),
                // so going over it reports Overflow rather than FormatError.
                return CheckResultCode.Overflow;
            }

            // 正規表現が一致した場合は、O.K.
            if (!CheckMethod.RegularExpression(outQueueCD, c_Pattern_QueueCD, true))
            {
                // A leading letter is required, and later characters may be letters, digits or
                // underscores, with no hyphen. For example, "q_in" becomes "Q_IN" and passes, and
                // a single "a" passes as "A", while "Q-IN" and "1Q" give FormatError.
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
                // Returns the resource message stored under Description_QueueCD.
                return ResourceDescription.GetMessage("Description_QueueCD");
            }
        }
    }
}
