/*
 * Validates and normalizes an S3 bucket name given as text. Check trims and lower-cases the input,
 * then tests in turn for empty text, for more than 63 characters and for a match with
 * c_Pattern_S3BucketName, returning the first failing CheckResultCode or OK. The normalized text
 * is written to the out parameter on every path, including failures, and is the value the system
 * keeps. Description supplies a resource message that explains the rule.
 */
using System;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// AWS S3バケット名の検査用のクラス
    /// </summary>
    public class Code_AWSS3BucketName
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
        /// AWS S3バケット名の列値パターン(正規表現の文法を利用)
        /// </summary>
        /// <remarks>
        /// http://docs.aws.amazon.com/AmazonS3/latest/dev/BucketRestrictions.html#bucketnamingrules
        /// </remarks>
        private const string c_Pattern_S3BucketName = @"^[0-9a-z][-.0-9a-z]{1,61}[0-9a-z]$";

        // --------------------------------------------------
        // パブリック メソッド
        // --------------------------------------------------
        /// <summary>
        /// 文字列の入力チェック
        /// </summary>
        /// <param name="inAWSS3BucketName">検査対象の値</param>
        /// <param name="outAWSS3BucketName">検査対象の値を正規化したもの(システムで保管する値はこの値)。
        /// <p>前後の空白を取ったもの。英大文字は小文字に変換したもの</p></param>
        /// <returns>チェック結果</returns>
        public static CheckResultCode Check(string inAWSS3BucketName, out string outAWSS3BucketName)
        {
            // Null == "" の場合はチェックを行わない。
            if (inAWSS3BucketName == null)
            {
                // Null is reported as Empty, and the out value is set to an empty string so the
                // caller never gets null back.
                outAWSS3BucketName = string.Empty;
                return CheckResultCode.Empty;
            }

            // 前後の空白を取った値を得る
            outAWSS3BucketName = inAWSS3BucketName.Trim().ToLower();

            // "" の場合は、処理を終えた時点のほうが都合が良いので処理をしない
            if (outAWSS3BucketName.Length == 0)
            {
                // Whitespace-only input also ends here, because trimming happens before this test.
                return CheckResultCode.Empty;
            }

            // 文字数が上限を超えている場合はエラーにする
            if (outAWSS3BucketName.Length > 63)
            {
                // The pattern itself can match at most 63 characters, so this step makes an
                // overlong name report Overflow rather than FormatError.
                return CheckResultCode.Overflow;
            }

            // 正規表現が一致した場合は、O.K.
            if (!CheckMethod.RegularExpression(outAWSS3BucketName, c_Pattern_S3BucketName, false))
            {
                // The pattern needs 3 to 63 characters, a lower-case letter or digit at each end,
                // and '-' or '.' only in between. For example, " My.Bucket-1 " becomes
                // "my.bucket-1" and passes, while "ab" or "bucket-" gives FormatError.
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
            // Each read calls ResourceDescription.GetMessage with the key
            // Description_AWSS3BucketName; nothing is cached here.
            get
            {
                return ResourceDescription.GetMessage("Description_AWSS3BucketName");
            }
        }
    }
}
