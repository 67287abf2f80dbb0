/*
 * Validates and normalizes a node code. Check trims and upper-cases the input, returns Empty for
 * null or blank text, returns Overflow above c_MaxCharCount as measured by
 * CheckMethod.AllowedStringLength, and returns FormatError when c_Pattern_NodeCD does not match.
 * The single-character pattern and the maximum count are also published through read-only
 * properties, so code that picks characters out of longer text can use the same limits.
 */
using System;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// ノードCDの検査用のクラス
    /// </summary>
    public class Code_NodeCD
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
        /// ノードCDの列値パターン(正規表現の文法を利用)
        /// </summary>
        /// <remarks>
        /// このメソッド群の使われ方を考えると、ココで保持するパターンは変更しない方がよい。
        /// その代わり、「種類」を増やすことで、対応を行うことになる。
        /// </remarks>
        /// <example>
        /// 原則として一つのコード定義に対して、このパターン文字列は一つ
        /// 自動的にE-MagesNo等を指定している場合(リンラインQAの複数配信時に利用)は別のパターンを指定する
        /// </example>
        private const string c_Pattern_NodeCD = @"^[A-Z]([-_0-9A-Z]){1,31}$";

        /// <summary>
        /// ノードCDの1文字検査用パターン(正規表現の文法を利用)
        /// </summary>
        private const string c_Pattern_NodeCD_Char = @"^[-_0-9A-Z]$";

        /// <summary>
        /// 文字列抽出の際に利用するための、取得最大文字数
        /// </summary>
        private const int c_MaxCharCount = 32;

        /// <summary>
        /// ノードCDの1文字検査用パターン(正規表現の文法を利用)
        /// </summary>
        public static string Pattern_NodeCD_Char
        {
            // Matches exactly one letter, digit, hyphen or underscore. It does not carry the rule
            // that the first character must be a letter, so checking a whole code one character at
            // a time with it is looser than Check.
            get
            {
                return c_Pattern_NodeCD_Char;
            }
        }

        /// <summary>
        /// 文字列抽出の際に利用するための、取得最大文字数
        /// </summary>
        public static int MaxCharCount
        {
            // Returns 32, the same value that Check uses for its Overflow test.
            get
            {
                return c_MaxCharCount;
            }
        }

        // --------------------------------------------------
        // パブリック メソッド
        // --------------------------------------------------
        /// <summary>
        /// 文字列の入力チェック
        /// </summary>
        /// <param name="inNodeCD">検査対象の値</param>
        /// <param name="outNodeCD">検査対象の値を正規化したもの(システムで保管する値はこの値)。
        /// <p>前後の空白を取ったもの。英大文字は大文字に変換したもの</p></param>
        /// <returns>チェック結果</returns>
        public static CheckResultCode Check(string inNodeCD, out string outNodeCD)
        {
            // Null == "" の場合はチェックを行わない。
            if (inNodeCD == null)
            {
                // Null gives Empty, with an empty out value.
                outNodeCD = string.Empty;
                return CheckResultCode.Empty;
            }

            // 前後の空白を取った値を得る
            outNodeCD = inNodeCD.Trim().ToUpper();

            // "" の場合は、処理を終えた時点のほうが都合が良いので処理をしない
            if (outNodeCD.Length == 0)
            {
                // Blank or whitespace-only input lands here after trimming.
                return CheckResultCode.Empty;
            }

            // 文字列以外の要素が含まれている場合はエラーにする
            // 英大文字に変換すると、アッパーレンジが空になることがあるので、先に確認を行う
            if (CheckMethod.AllowedStringLength(outNodeCD) > c_MaxCharCount)
            {
                // 32 is also the longest value the pattern accepts (one letter plus up to 31
                // more), so going over it reports Overflow rather than FormatError.
                return CheckResultCode.Overflow;
            }

            // 正規表現が一致した場合は、O.K.
            if (!CheckMethod.RegularExpression(outNodeCD, c_Pattern_NodeCD, true))
            {
                // The pattern needs at least two characters and a leading letter. For example,
                // "node-01" becomes "NODE-01" and passes, while "A" or "1NODE" gives FormatError.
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
                // Returns the resource message stored under Description_NodeCD.
                return ResourceDescription.GetMessage("Description_NodeCD");
            }
        }
    }
}
