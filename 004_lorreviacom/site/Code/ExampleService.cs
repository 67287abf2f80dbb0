/*
 * Example ASMX service built on WebServiceBase; its one web method, Hello, logs the given name as
 * information message 1000 and returns resource message 1001 built from that name.
 */
using System.Web.Services;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.Site
{
    /// <summary>
    /// WebServiceBase を継承した例サービス（Example.asmx）
    /// </summary>
    [WebService(Namespace = "http://lorrevia.com/Site/")]
    public class ExampleService : WebServiceBase
    {
        /// <summary>
        /// 新規インスタンスの初期化
        /// </summary>
        public ExampleService()
            : base(SiteResource.c_SystemCD, new SiteResource())
        {
        }

        /// <summary>
        /// ログを書き、あいさつ文を返す
        /// </summary>
        /// <param name="inName">名前</param>
        /// <returns>あいさつ文</returns>
        [WebMethod]
        public string Hello(string inName)
        {
            WriteInformationMessage(1000, inName);
            // Unlike ExamplePage, the message goes back as a plain string without
            // String2WebString.
            return MyResource.GetMessage(1001, inName);
        }
    }
}
