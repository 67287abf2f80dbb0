/*
 * Example web form built on WebFormBase. The constructor fixes its system code, resource and own
 * page name, and LoadPageInfo registers the pages it knows. On first display it reads the name
 * query value, logs it, and shows it in two literals.
 */
using System.Collections.Generic;
using System.Web.UI.WebControls;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.Site
{
    /// <summary>
    /// WebFormBase を継承した例ページ（Example.aspx）
    /// </summary>
    public class ExamplePage : WebFormBase
    {
        /// <summary>足跡文</summary>
        protected Literal FootPrint;
        /// <summary>メッセージ</summary>
        protected Literal Message;

        /// <summary>
        /// 新規インスタンスの初期化
        /// </summary>
        public ExamplePage()
            : base(SiteResource.c_SystemCD, new SiteResource(), "Example.aspx")
        {
        }

        /// <summary>ページ情報の登録</summary>
        protected override void LoadPageInfo()
        {
            AddPageInfo("Default.aspx", new string[0], new string[0]);
            AddPageInfo("Example.aspx", new string[] { "name" }, new string[] { "Default.aspx" });
        }

        /// <summary>初回表示：ログを書き、足跡文とメッセージを出す</summary>
        protected override void Page_Initialize()
        {
            string tmpName = GetQueryString("name");
            WriteInformationMessage(1000, tmpName);
            // The name goes through String2WebString before it replaces the %name% token in the
            // footprint; the message text is built from the raw name and converted afterwards as a
            // whole.
            FootPrint.Text = GetFootPrintString(new Dictionary<string, string> { { "%name%", String2WebString(tmpName) } }, string.Empty);
            Message.Text = String2WebString(MyResource.GetMessage(1001, tmpName));
        }
    }
}
