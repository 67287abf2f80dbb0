/*
 * Validates a user-entered tag in two stages. Check replaces full-width spaces, trims, and returns
 * Empty for null or blank input. It then runs Check_S1, a pattern test for up to 24 letters,
 * digits and underscores, and only when that reports FormatError does it fall back to Check_S2.
 * Check_S2 allows up to 10 units of other permitted characters with no symbols except underscore.
 * Code_LB4Tag calls Check first and keeps its value when the result is OK.
 */
using lorrevia.com.Bridge.Common;
using System;


namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// タグ型
    /// </summary>
    public class Code_LB4Tag4User
    {
        /// <summary>
        /// 入力値チェック結果コード
        /// </summary>
        public enum CheckResultCode
        {
            /// <summary>
            /// OK
            /// </summary>
            OK = 0,

            /// <summary>
            /// EMPTY
            /// </summary>
            Empty = 100,

            /// <summary>
            /// OVERFLOW
            /// </summary>
            Overflow = 200,

            /// <summary>
            /// FORMAT ERROR
            /// </summary>
            FormatError = 300,
        }

        /// <summary>
        /// 入力値チェック
        /// </summary>
        /// <param name="inLB4Tag">タグ</param>
        /// <param name="outLB4Tag">タグ(チェックOK時にセットされる, 全角スペースを半角変換, Trimされたもの)</param>
        /// <returns>CheckResultCode型のコード値</returns>
        public static CheckResultCode Check(string inLB4Tag, out string outLB4Tag)
        {
            if (inLB4Tag == null)
            {
                outLB4Tag = string.Empty;
                return CheckResultCode.Empty;
            }

            string strWork = inLB4Tag.Replace('　', ' ').Trim();    // 全角スペース->半角スペース変換, 文字列数え上げ用Trim

            outLB4Tag = strWork;

            if (outLB4Tag.Length == 0)
            {
                return CheckResultCode.Empty;
            }

            // Overflow from stage 1 is final: a 30-unit value returns Overflow without trying
            // stage 2. A 24-unit value that breaks the stage-1 pattern moves on to stage 2 and
            // then fails the 10-unit limit there with Overflow.
            CheckResultCode eRet = Check_S1(outLB4Tag);
            if (eRet != CheckResultCode.FormatError)
            {
                return eRet;
            }

            return Check_S2(outLB4Tag);
        }


        /// <summary>
        /// 入力値チェック Step 1
        /// </summary>
        public static CheckResultCode Check_S1(string inLB4Tag)
        {

            // Check_S1 and Check_S2 are public and do no null test, trimming or space conversion
            // of their own; they see the text exactly as passed.
            if (CheckMethod.AllowedStringLength(inLB4Tag) > 24)
            {
                return CheckResultCode.Overflow;
            }

            // The pattern allows zero characters, so rejecting empty input depends on Check having
            // already returned Empty.
            if (CheckMethod.RegularExpression(inLB4Tag, "^([0-9]|[A-Z]|_){0,24}$", true) != true)
            {
                return CheckResultCode.FormatError;
            }

            return CheckResultCode.OK;
        }

        /// <summary>
        /// 入力値チェック Step 2
        /// </summary>
        public static CheckResultCode Check_S2(string inLB4Tag)
        {
            // A value such as "タグ" fails the stage-1 pattern and is judged here instead, where the
            // limit drops to 10 units.
            if (CheckMethod.AllowedStringLength(inLB4Tag) > 10)
            {
                return CheckResultCode.Overflow;
            }

            // 使用可能な文字かどうか
            if (CheckMethod.IsAllowedString(inLB4Tag) != true)
            {
                return CheckResultCode.FormatError;
            }

            // 制御文字・記号('_'以外)を含んでいるかどうか
            if (CheckMethod.Include_ControlChar_SymbolChar(inLB4Tag, new string[] { "_" }) == true)
            {
                return CheckResultCode.FormatError;
            }

            return CheckResultCode.OK;
        }

        /// <summary>
        /// 説明テキスト
        /// </summary>
        public static string Description
        {
            get { return ResourceDescription.GetMessage("Description_LB4Tag4User"); }
        }
    }
}
