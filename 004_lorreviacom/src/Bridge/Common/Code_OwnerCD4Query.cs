/*
 * Validates an optional customer code used as a search condition, and derives a hash-based ID from
 * a customer code. Check_Manual, Check_Auto and Check_All each pass doCheckOwnerCD a different
 * list of patterns. That shared method returns OK for null or blank input, trims and upper-cases
 * anything else, and returns Overflow above 16 as measured by CheckMethod.AllowedStringLength. It
 * then returns OK on the first pattern that matches and FormatError if none does. GetID runs
 * Check_All first and throws UserException on any other result, then hashes the normalized code.
 */
using System;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// 顧客CDの検査用のクラス(検索条件用)
    /// </summary>
    /// <remarks>
    /// 未入力値が許可された状態なので、メソッド群が相違する。
    /// </remarks>
    public class Code_OwnerCD4Query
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

            // EMPTYリターンのない検査用クラスである。　<--- Overflow=200を追加したので処理分離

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
        /// 顧客CD(for 個別設定)の列値パターン(正規表現の文法を利用)
        /// </summary>
        /// <remarks>このメソッド群の使われ方を考えると、ココで保持するパターンは変更しない方がよい。
        /// その代わり、「種類」を増やすことで、対応を行うことになる。</remarks>
        /// <example>原則として一つのコード定義に対して、このパターン文字列は一つ
        /// 自動的にE-MagesNo等を指定している場合(リンラインQAの複数配信時に利用)は別のパターンを指定する</example>
        private const string c_Pattern_OwnerCD_Manual = @"^[A-Z]([0-9]|[A-Z]|_){0,15}$";

        /// <summary>
        /// 顧客CD(自動生成用)の列値パターン(正規表現の文法を利用)
        /// </summary>
        /// <remarks>このメソッド群の使われ方を考えると、ココで保持するパターンは変更しない方がよい。
        /// その代わり、「種類」を増やすことで、対応を行うことになる。</remarks>
        /// <example>原則として一つのコード定義に対して、このパターン文字列は一つ
        /// 自動的にE-MagesNo等を指定している場合(リンラインQAの複数配信時に利用)は別のパターンを指定する</example>
        private const string c_Pattern_OwnerCD_Auto = @"^[A-Z]@([0-9]|[A-Z]|_){0,14}$";

        // --------------------------------------------------
        // for Manual
        // --------------------------------------------------
        /// <summary>
        /// 文字列の入力チェック
        /// </summary>
        /// <param name="inOwnerCD">検査対象の値</param>
        /// <param name="outOwnerCD">検査対象の値を正規化したもの(システムで保管する値はこの値)。
        /// <p>前後の空白を取ったもの。英大文字は大文字に変換したもの</p></param>
        /// <returns>チェック結果</returns>
        public static CheckResultCode Check_Manual(string inOwnerCD, out string outOwnerCD)
        {
            // Accepts only the manual form: a letter followed by up to 15 letters, digits or
            // underscores, for 1 to 16 characters in all.
            return doCheckOwnerCD(new string[] { c_Pattern_OwnerCD_Manual }, 
                inOwnerCD, out outOwnerCD);
        }

        /// <summary>
        /// 内部共通の、実行メソッド
        /// </summary>
        private static CheckResultCode doCheckOwnerCD(string[] inOwnerCDPattens, 
            string inOwnerCD, out string outOwnerCD)
        {
            // Null == "" の場合は未入力なので、検査をせずにOKとする。
            if (inOwnerCD == null)
            {
                // 項目のBoxに入っていたゴミ値で、検索されるのを防ぐため、outXXX_CDに逆代入を行う
                outOwnerCD = string.Empty;

                // 検査処理不要の場合はOKを返す
                return CheckResultCode.OK;
            }

            // 前後の空白を取った値を得る
            outOwnerCD = inOwnerCD.Trim().ToUpper();

            // "" の場合は、検査をせずにOKとする。
            if (outOwnerCD.Length == 0)
            {
                // Whitespace-only input also returns OK with an empty out value, so OK together
                // with an empty out value means no customer code was given.
                return CheckResultCode.OK;
            }

            // この条件は流用なんだけどね・・・
            if (CheckMethod.AllowedStringLength(outOwnerCD) > 16)
            {
                // 16 matches the longest value either pattern can accept: 1 plus 15 characters for
                // manual, and letter, '@' and up to 14 more for auto.
                return CheckResultCode.Overflow;
            }

            // Patterns内に、あれば正しい
            foreach (string aPat in inOwnerCDPattens)
            {
                // 正規表現が一致した場合は、OK
                if (CheckMethod.RegularExpression(outOwnerCD, aPat, true))
                {
                    // Patterns are tried in array order, and the first match ends the loop. In
                    // Check_All the manual pattern runs before the auto one; since the manual
                    // pattern excludes '@', the two never both match.
                    return CheckResultCode.OK;
                }
            }

            // 判定用のリストに一つも合致しないということ
            return CheckResultCode.FormatError;
        }

        /// <summary>
        /// レスポースリソースメソッド
        /// </summary>
        public static string Description_Manual
        {
            get
            {
                // Returns the resource message stored under
                // Description_OwnerCD4Query_ManualPattern.
                return ResourceDescription.GetMessage("Description_OwnerCD4Query_ManualPattern");
            }
        }

        // --------------------------------------------------
        // for Auto
        // --------------------------------------------------
        /// <summary>
        /// 文字列の入力チェック
        /// </summary>
        /// <param name="inOwnerCD">検査対象の値</param>
        /// <param name="outOwnerCD">検査対象の値を正規化したもの(システムで保管する値はこの値)。
        /// <p>前後の空白を取ったもの。英大文字は大文字に変換したもの</p></param>
        /// <returns>チェック結果</returns>
        public static CheckResultCode Check_Auto(string inOwnerCD, out string outOwnerCD)
        {
            // Accepts only the auto form: a letter, then '@', then up to 14 letters, digits or
            // underscores. For example, "a@x1" becomes "A@X1" and passes here but gives
            // FormatError from Check_Manual.
            return doCheckOwnerCD(new string[] { c_Pattern_OwnerCD_Auto }, 
                inOwnerCD, out outOwnerCD);
        }

        /// <summary>
        /// レスポースリソースメソッド
        /// </summary>
        public static string Description_Auto
        {
            get
            {
                // Returns the resource message stored under Description_OwnerCD4Query_AutoPattern.
                return ResourceDescription.GetMessage("Description_OwnerCD4Query_AutoPattern");
            }
        }

        // --------------------------------------------------
        // for All
        // --------------------------------------------------
        /// <summary>
        /// 文字列の入力チェック
        /// </summary>
        /// <param name="inOwnerCD">検査対象の値</param>
        /// <param name="outOwnerCD">検査対象の値を正規化したもの(システムで保管する値はこの値)。
        /// <p>前後の空白を取ったもの。英大文字は大文字に変換したもの</p></param>
        /// <returns>チェック結果</returns>
        public static CheckResultCode Check_All(string inOwnerCD, out string outOwnerCD)
        {
            // Accepts either form. "AB_12" matches the manual pattern and "A@X1" the auto one,
            // while "@AB" matches neither and gives FormatError.
            return doCheckOwnerCD(new string[] { c_Pattern_OwnerCD_Manual, c_Pattern_OwnerCD_Auto }, 
                inOwnerCD, out outOwnerCD);
        }

        /// <summary>
        /// Returns the resource message stored under Description_OwnerCD4Query_AllPattern, for use
        /// alongside Check_All.
        /// </summary>
        public static string Description_All
        {
            get
            {
                return ResourceDescription.GetMessage("Description_OwnerCD4Query_AllPattern");
            }
        }

        // --------------------------------------------------
        // Utility
        // --------------------------------------------------
        public static string GetID(string inOwnerCD)
        {
            // 妥当性チェック
            string tmpDmy;
            // Only the OK result passes. Null or blank input is OK under Check_All, so it does not
            // throw; it continues with an empty normalized code.
            if (Check_All(inOwnerCD, out tmpDmy) != CheckResultCode.OK)
            {
                // 入ってこないはず
                throw new UserException("Invalid OwnerCD by GetOwnerID : " + inOwnerCD);
            }

            // 正規化したものに変換
            string tmpOwnerCD = tmpDmy;

            // 文字列を取る
            return ConvertMethod.Byte2HexString(ConvertMethod.GetMD5_UTF8(tmpOwnerCD));
        }
    }
}
