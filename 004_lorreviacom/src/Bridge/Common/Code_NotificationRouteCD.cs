/*
 * Validates and normalizes a delivery route definition code. Check trims and upper-cases the
 * input, returns Empty for null or blank text, returns Overflow above 50 as measured by
 * CheckMethod.AllowedStringLength, and returns FormatError when c_Pattern_NotificationRouteCD does
 * not match. The normalized text goes back through the out parameter even when a later check
 * fails.
 */
using System;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// 配信経路定義CDの検査用のクラス
    /// </summary>
    public class Code_NotificationRouteCD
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
        /// 配信経路定義CDの列値パターン(正規表現の文法を利用)
        /// </summary>
        private const string c_Pattern_NotificationRouteCD = @"^([0-9]|[A-Z]|_){1,50}$";

        // --------------------------------------------------
        // パブリック メソッド
        // --------------------------------------------------
        /// <summary>
        /// 文字列の入力チェック
        /// </summary>
        /// <param name="inNotificationRouteCD">検査対象の値</param>
        /// <param name="outNotificationRouteCD">検査対象の値を正規化したもの(システムで保管する値はこの値)。
        /// <p>前後の空白を取ったもの。英大文字は大文字に変換したもの</p></param>
        /// <returns>チェック結果</returns>
        public static CheckResultCode Check(string inNotificationRouteCD, out string outNotificationRouteCD)
        {
            // Null == "" の場合はチェックを行わない。
            if (inNotificationRouteCD == null)
            {
                // Null gives Empty, with an empty out value.
                outNotificationRouteCD = string.Empty;
                return CheckResultCode.Empty;
            }

            // 前後の空白を取った値を得る
            outNotificationRouteCD = inNotificationRouteCD.Trim().ToUpper();

            // "" の場合は、処理を終えた時点のほうが都合が良いので処理をしない
            if (outNotificationRouteCD.Length == 0)
            {
                // Blank or whitespace-only input lands here after trimming.
                return CheckResultCode.Empty;
            }

            // 文字列以外の要素が含まれている場合はエラーにする
            // 英大文字に変換すると、アッパーレンジが空になることがあるので、先に確認を行う
            if (CheckMethod.AllowedStringLength(outNotificationRouteCD) > 50)
            {
                // The limit of 50 equals the largest repeat count in the pattern, so a longer
                // value reports Overflow rather than FormatError.
                return CheckResultCode.Overflow;
            }

            // 正規表現が一致した場合は、O.K.
            if (!CheckMethod.RegularExpression(outNotificationRouteCD, c_Pattern_NotificationRouteCD, true))
            {
                // Letters, digits and underscores are accepted in any order, so a leading digit is
                // fine. For example, " r1_main " becomes "R1_MAIN" and passes, while "R1.MAIN"
                // gives FormatError because of the dot.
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
                // Returns the resource message stored under Description_NotificationRouteCD.
                return ResourceDescription.GetMessage("Description_NotificationRouteCD");
            }
        }
    }
}
