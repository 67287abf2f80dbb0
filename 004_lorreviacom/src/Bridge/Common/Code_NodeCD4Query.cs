/*
 * Validates an optional node code used as a search condition. Null or blank input returns OK with
 * an empty out value, which is why this enum has no Empty member. Any other value is trimmed and
 * upper-cased, gives Overflow above 32 as measured by CheckMethod.AllowedStringLength, and gives
 * FormatError when c_Pattern_NodeCD does not match.
 */
using System;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// ノードCDの検査用のクラス(検索条件用)
    /// </summary>
    /// <remarks>
    /// 未入力値が許可された状態なので、メソッド群が相違する。
    /// </remarks>
    public class Code_NodeCD4Query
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

            // EMPTYリターンのない検査用クラスである。　<--- 最大長ではチェックを行うので、処理を分けた。Overflwを追加した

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
        private const string c_Pattern_NodeCD = @"^[A-Z]([-_0-9A-Z]){0,31}$";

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
        /// <remarks>
        /// 未入力値が許可された状態なので、メソッド群が相違する。
        /// </remarks>
        public static CheckResultCode Check(string inNodeCD, out string outNodeCD)
        {
            // Null == "" の場合は未入力なので、検査をせずにOKとする。
            if (inNodeCD == null)
            {
                // 項目のBoxに入っていたゴミ値で、検索されるのを防ぐため、outXXX_CDに逆代入を行う
                outNodeCD = string.Empty;

                // 検査処理不要の場合はOKを返す
                return CheckResultCode.OK;
            }

            // 前後の空白を取った値を得る
            outNodeCD = inNodeCD.Trim().ToUpper();

            // "" の場合は、検査をせずにOKとする。
            if (outNodeCD.Length == 0)
            {
                // Whitespace-only input also returns OK, with the out value trimmed to an empty
                // string, so OK together with an empty out value means no node code was given.
                return CheckResultCode.OK;
            }

            // 文字列以外の要素が含まれている場合はエラーにする
            // 英大文字に変換すると、アッパーレンジが空になることがあるので、先に確認を行う
            if (CheckMethod.AllowedStringLength(outNodeCD) > 32)
            {
                // The limit of 32 equals the longest value the pattern accepts, so an overlong
                // code reports Overflow rather than FormatError.
                return CheckResultCode.Overflow;
            }

            // 正規表現が一致した場合は、OK
            if (!CheckMethod.RegularExpression(outNodeCD, c_Pattern_NodeCD, true))
            {
                // This pattern allows 1 to 32 characters, so a single letter such as "a" becomes
                // "A" and passes, whereas Code_NodeCD needs at least two. "1A" still gives
                // FormatError because the first character must be a letter.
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
                // Returns the resource message stored under Description_NodeCD4Query.
                return ResourceDescription.GetMessage("Description_NodeCD4Query");
            }
        }
    }
}
