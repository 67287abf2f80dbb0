using System.Net.Http;

namespace lorrevia.com.AWS.Common
{
    /// <summary>
    /// S3 Rest APIのHttpResultInfoより、S3情報、エラー情報を抽出し、公開する。
    /// </summary>
    public class S3ResultInfo : AWSResultInfo
    {
        /// <summary>
        /// HTTP ステータスが NG の場合、AWSRestException を作成し、スローする
        /// </summary>
        /// <param name="inHttpResponseMessage">.NETで標準提供されているHTTP応答メッセージクラス</param>
        public S3ResultInfo(HttpResponseMessage inHttpResponseMessage)
            : base(inHttpResponseMessage)
        {
        }
    }
}
