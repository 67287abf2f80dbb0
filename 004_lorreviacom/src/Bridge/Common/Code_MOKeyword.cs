/*
 * Validates and normalizes an MO keyword. Check trims and upper-cases the input, then returns
 * Empty for null or blank text, Overflow when CheckMethod.AllowedStringLength reports more than
 * 200, FormatError when the text does not match c_Pattern_MOKeyword, and OK otherwise. The
 * trimmed, upper-cased text is left in the out parameter even when a later check fails, and it is
 * the form that gets stored.
 */
using System;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// MOキーワードの検査用のクラス
    /// </summary>
    public class Code_MOKeyword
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
        /// MOキーワードの列値パターン(正規表現の文法を利用)
        /// </summary>
        /// <remarks>
        /// このメソッド群の使われ方を考えると、ココで保持するパターンは変更しない方がよい。
        /// その代わり、「種類」を増やすことで、対応を行うことになる。
        /// </remarks>
        /// <example>
        /// 原則として一つのコード定義に対して、このパターン文字列は一つ
        /// 自動的にE-MagesNo等を指定している場合(リンラインQAの複数配信時に利用)は別のパターンを指定する
        /// </example>
        private const string c_Pattern_MOKeyword = @"^([_0-9A-Z]){1,200}$";


        // --------------------------------------------------
        // パブリック メソッド
        // --------------------------------------------------
        /// <summary>
        /// 文字列の入力チェック
        /// </summary>
        /// <param name="inMOKeyword">検査対象の値</param>
        /// <param name="outMOKeyword">検査対象の値を正規化したもの(システムで保管する値はこの値)。
        /// <p>前後の空白を取ったもの。英大文字は大文字に変換したもの</p></param>
        /// <returns>チェック結果</returns>
        public static CheckResultCode Check(string inMOKeyword, out string outMOKeyword)
        {
            // Null == "" の場合はチェックを行わない。
            if (inMOKeyword == null)
            {
                // Null gives Empty, and the out value is set to an empty string rather than left
                // unassigned.
                outMOKeyword = string.Empty;
                return CheckResultCode.Empty;
            }

            // 前後の空白を取った値を得る
            outMOKeyword = inMOKeyword.Trim().ToUpper();

            // "" の場合は、処理を終えた時点のほうが都合が良いので処理をしない
            if (outMOKeyword.Length == 0)
            {
                // Blank or whitespace-only input lands here, since the value was trimmed first.
                return CheckResultCode.Empty;
            }

            // 文字列以外の要素が含まれている場合はエラーにする
            // 英大文字に変換すると、アッパーレンジが空になることがあるので、先に確認を行う
            if (CheckMethod.AllowedStringLength(outMOKeyword) > 200)
            {
                // The limit of 200 equals the largest repeat count in the pattern, so a value over
                // it reports Overflow instead of falling through to FormatError.
                return CheckResultCode.Overflow;
            }

            // 正規表現が一致した場合は、O.K.
            if (!CheckMethod.RegularExpression(outMOKeyword, c_Pattern_MOKeyword, true))
            {
                // Only upper-case letters, digits and underscores are accepted, 1 to 200 of them.
                // For example, " ab_1 " becomes "AB_1" and passes, while "AB-1" gives FormatError
                // because of the hyphen.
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
                // The description text comes from the resource key Description_MOKeyword and is
                // fetched anew on each read.
                return ResourceDescription.GetMessage("Description_MOKeyword");
            }
        }
    }
}
