/*
 * Validates a phone number and converts it to the form stored by the system. Check accepts either
 * a Japanese local number, which it rewrites to start with +81, or a number already in E.164 form,
 * which it keeps as given. It returns Empty, Overflow or FormatError otherwise, and the out value
 * is set to an empty string on every failure. CountryIsJapan then decides the country from the
 * stored form by its +81 prefix.
 */
using System;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// 電話番号の検査用のクラス
    /// </summary>
    public class Code_PhoneNumber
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
        /// 有効な値:E.164(最大15文字)
        /// </summary>
        private const string c_Pattern_PhoneNumber_E164 = @"^\+([0-9]){8,15}$";

        /// <summary>
        /// サポートする国に対するローカルフォーマット出力－日本向け
        /// </summary>
        private const string c_Pattern_PhoneNumber_JP = @"^0([0-9]){9,10}$";

        /// <summary>
        /// ローカルフォーマット－日本向け
        /// </summary>
        private const string c_CountrySign_Japan = @"+81";

        // --------------------------------------------------
        // パブリック メソッド
        // --------------------------------------------------
        /// <summary>
        /// 電話番号の検査
        /// </summary>
        /// <param name="inPhoneNumber">検査対象の値</param>
        /// <param name="outPhoneNumber">検査対象の値を正規化した、システムで保管する値を返す<p>E.164フォーマットか、ローカルフォーマット(日本)のみを返す</p></param>
        /// <returns>チェック結果</returns>
        public static CheckResultCode Check(string inPhoneNumber, out string outPhoneNumber)
        {
            // Null == "" の場合はチェックを行わない。
            if (inPhoneNumber == null)
            {
                // Null gives Empty, with an empty out value.
                outPhoneNumber = string.Empty;
                return CheckResultCode.Empty;
            }

            // なにかが入ってないと処理できないので
            if (inPhoneNumber.Length == 0) {
                // The input is never trimmed, so only a zero-length string is Empty here. Spaces,
                // hyphens or other separators make both patterns fail later with FormatError; for
                // example, "03-1234-5678" is rejected.
                outPhoneNumber = string.Empty;
                return CheckResultCode.Empty;
            }

            // 文字列以外の要素が含まれている場合はエラーにする
            if (CheckMethod.AllowedStringLength(inPhoneNumber) > 16)
            {
                // 16 is the longest E.164 value the pattern accepts: '+' plus 15 digits.
                outPhoneNumber = string.Empty;
                return CheckResultCode.Overflow;
            }

            // 日本の番号である場合は、左端の0を＋81に置き換える
            if (CheckMethod.RegularExpression(inPhoneNumber,
                c_Pattern_PhoneNumber_JP, false))
            {
                // The local form is '0' followed by 9 or 10 digits. Dropping the '0' and prefixing
                // +81 turns "0312345678" into "+81312345678".
                outPhoneNumber = c_CountrySign_Japan + inPhoneNumber.Substring(1);
            }
            else if (CheckMethod.RegularExpression(inPhoneNumber,
                         c_Pattern_PhoneNumber_E164, false))
            {
                // E.164フォーマットである場合は、そのままの値を返す
                outPhoneNumber = inPhoneNumber;
            }
            else
            {
                // どちらのフォーマットにも失敗した場合はだめ
                outPhoneNumber = string.Empty;
                // Neither form matched, so the out value is cleared before FormatError is
                // returned.
                return CheckResultCode.FormatError;
            }

            // ここまでくれば正常
            return CheckResultCode.OK;
        }

        /// <summary>
        /// レスポースリソースメソッド
        /// </summary>
        public static string Description
        {
            get
            {
                // Returns the resource message stored under Description_PhoneNumber.
                return ResourceDescription.GetMessage("Description_PhoneNumber");
            }
        }

        /// <summary>
        /// 国が日本かの確認
        /// </summary>
        /// <param name="inPhoneNumber">調べる対象の電話番号(正しい番号であること)</param>
        /// <returns>True:日本、False:それ以外</returns>
        public static bool CountryIsJapan(string inPhoneNumber)
        {
            // Works on a value already normalized by Check: local Japanese numbers have become +81
            // numbers, and an E.164 input such as "+81312345678" also counts. A null argument
            // throws because StartsWith is called on it.
            if (inPhoneNumber.StartsWith(c_CountrySign_Japan))
            {
                return true;
            }
            return false;
        }
    }
}
