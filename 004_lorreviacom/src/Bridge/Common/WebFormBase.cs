/*
 * Serves as the base page for this program's ASP.NET Web Forms pages. Constructors store per-page
 * settings and flag any failure. Page_Init adds hidden labels that carry a CSRF ID and token in
 * view state. Page_Load then runs a fixed pipeline: response headers, cookie capture, CSRF and
 * query-string checks, page-info registration, right-click and double-click guards, and finally
 * virtual hooks that derived pages override. Modal, focus, popup and button scripts are gathered
 * in fields and registered in Page_PreRender, through ScriptManager during async postbacks.
 * Failures are logged and answered with redirects to configured error URLs.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.Security;
using System.IO;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// WebFormSystemの基底クラス
    /// </summary>
    public class WebFormBase : Page
    {
        #region Null文字列対応Listなど

        /// <summary>
        /// Webでなく、Null文字を"&nbsp;"に変換するときの文字列変換表
        /// </summary>
        private static Dictionary<string, string> s_String2WebStringDictionary;
        /// <summary>
        /// Webでなく、Null文字を"&nbsp;"に変換するときの文字列変換表(Getのみ)
        /// </summary>
        private static Dictionary<string, string> String2WebStringDictionary
        {
            get
            {
                // The table is built on first use and kept in a static field, so every page
                // instance and every request share the one dictionary after that.
                if (s_String2WebStringDictionary == null)
                {
                    // Maps each newline form (CRLF, lone CR, lone LF) to a <BR /> tag, the
                    // characters that are special in HTML text or attributes to entities, and both
                    // tab and space to &nbsp;. Line breaks and runs of spaces therefore survive
                    // when the result is placed in HTML. CRLF is listed alongside lone CR and LF;
                    // how overlapping keys are resolved is decided by
                    // ConvertMethod.StringReplaceEx.
                    s_String2WebStringDictionary = new Dictionary<string, string>
                    {
                        { "\r\n",                 "<BR />" },
                        { "\r",                   "<BR />" },
                        { "\n",                   "<BR />" },
                        { "&",                    "&amp;" },
                        { "\"",                   "&quot;" },
                        { "'",                    "&#39;" },
                        { "<",                    "&lt;" },
                        { ">",                    "&gt;" },
                        { "\t",                   "&nbsp;" },
                        { " ",                    "&nbsp;" },
                    };
                }
                return s_String2WebStringDictionary;
            }
        }

        #endregion

        #region staticメソッド

        /// <summary>
        /// 入力データに特別な文字列が入っていないことのチェック
        /// </summary>
        /// <param name="inData">対象</param>
        /// <returns>チェック結果</returns>
        public static bool IsWebString(string inData)
        {
            // The pattern accepts the whole string only when it contains none of ^, ', ", ;, < , >
            // and &. Inside the class the first ^ negates and the second is a literal caret; the
            // doubled quote is the verbatim-string escape for one " character. For example "abc"
            // passes and "a<b" fails; the pattern itself also matches an empty string because of
            // the * quantifier.
            return CheckMethod.RegularExpression(inData, @"^[^^'"";<>&]*$");
        }

        /// <summary>
        /// 文字列表示変換 Null文字は"&nbsp;"
        /// </summary>
        /// <param name="inData">対象</param>
        /// <returns>変換結果</returns>
        public static string String2WebString(string inData)
        {
            // Supplies &nbsp; as the substitute, so an empty input still yields a non-empty HTML
            // fragment rather than nothing.
            return String2WebString(inData, "&nbsp;");
        }

        /// <summary>
        /// 文字列表示変換 Null文字は指定
        /// </summary>
        /// <param name="inData">対象</param>
        /// <param name="inNullChar">Null変換文字</param>
        /// <returns>変換結果</returns>
        public static string String2WebString(string inData, string inNullChar)
        {
            // Applies the shared replacement table from String2WebStringDictionary to the input;
            // the same method is used later by doModal_GetAlertMessage, so changes to the table
            // also change modal message text.
            string tmpResult = ConvertMethod.StringReplaceEx(inData, String2WebStringDictionary, false);
            // Only a result of length zero takes the substitute. Input that is non-empty after
            // conversion is returned as converted, so a single space comes back as &nbsp; through
            // the table, not through this branch.
            if (tmpResult.Length == 0)
            {
                tmpResult = inNullChar;
            }
            return tmpResult;
        }

        /// <summary>
        /// 文字列表示変換 &amp;、&lt;、&gt;、&quot;の変換とEnvironment.NewLineで改行するように変更
        /// </summary>
        /// <param name="inData">対象</param>
        /// <returns>変換結果</returns>
        public static string String2WebMultiLineString(string inData)
        {
            // Ampersand is replaced first so that the & characters introduced by the later entity
            // replacements are not escaped a second time; swapping the order would turn &lt; into
            // &amp;lt;. Unlike String2WebString, single quotes and tabs are left as they are here.
            string tmpResult = inData.Replace("&", "&amp;");
            tmpResult = tmpResult.Replace("\"", "&quot;");
            tmpResult = tmpResult.Replace("<", "&lt;");
            tmpResult = tmpResult.Replace(">", "&gt;");
            // Spaces become &nbsp;, but line breaks are left as raw newlines because the
            // surrounding PRE element keeps them in the rendered output.
            tmpResult = tmpResult.Replace(" ", "&nbsp;");
            // The opening tag is followed by a newline, so content starts on its own line inside
            // the PRE block.
            tmpResult = "<PRE>" + Environment.NewLine + tmpResult;
            // Ensures exactly one trailing newline before the closing tag: "abc" gives <PRE>,
            // newline, abc, newline, </PRE>, while input already ending in Environment.NewLine
            // gets no second one. Only the exact Environment.NewLine sequence is recognised; a
            // trailing lone LF on a system whose NewLine is CRLF still gets CRLF appended.
            if (!tmpResult.EndsWith(Environment.NewLine))
            {
                tmpResult = tmpResult + Environment.NewLine;
            }
            tmpResult = tmpResult + "</PRE>";
            return tmpResult;
        }

        /// <summary>
        /// string配列をConnectして返す
        /// </summary>
        /// <param name="inString">変換するstring配列</param>
        /// <returns>変換結果</returns>
        private static string ConnectStrings(string[] inString)
        {
            // Puts Environment.NewLine after every element, including the last; for {"a","b"} the
            // result is a, newline, b, newline. The 512 is only the starting capacity and the
            // builder grows as needed. An empty array gives an empty string.
            StringBuilder tmpResult = new StringBuilder(512);
            foreach (string tmpString in inString)
            {
                tmpResult.Append(tmpString + Environment.NewLine);
            }
            return tmpResult.ToString();
        }

        /// <summary>
        /// JavaScript文字列のアラートメッセージ取得
        /// </summary>
        /// <param name="inMessage">メッセージ</param>
        /// <returns>JavaScript文字列のアラートメッセージ</returns>
        public static string GetAlertMessage(string inMessage)
        {
            // Escapes text for a quoted JavaScript literal. Backslash is doubled first so the
            // backslashes added by later steps are not doubled again. Environment.NewLine is
            // replaced before lone CR and LF so a CRLF pair becomes one \n rather than two; for
            // example a'b followed by CRLF and c becomes a\'b\nc. Characters such as < and > are
            // not changed here.
            return inMessage
                   .Replace("\\", "\\\\")
                   .Replace(Environment.NewLine, "\\n")
                   .Replace("\r", "\\n")
                   .Replace("\n", "\\n")
                   .Replace("\t", "\\t")
                   .Replace("'", "\\'")
                   .Replace("\"", "\\\""); ;
        }

        #region イベントログ

        /// <summary>
        /// 例外発生のイベントログ出力
        /// </summary>
        /// <param name="inException">例外</param>
        public static void WriteExceptionMessage2EventLog(Exception inException)
        {
            // Opens an event-log writer under the fixed BRGWebForm source and disposes it after
            // one entry. The entry uses code 9999, the same code the constructor error writers
            // use, and puts a label and a blank line before the text from
            // UserException.GetExceptionMessage.
            using (EventLogWriter tmpEventLogWriter = new EventLogWriter(c_ResourceName))
            {
                tmpEventLogWriter.WriteErrorMessage(9999, "Static Constractor Error" + Environment.NewLine + Environment.NewLine + UserException.GetExceptionMessage(inException));
            }
        }

        #endregion

        /// <summary>
        /// CSRFトークン作成に使うソルト
        /// </summary>
        private const string c_TokenBase = "CSRF_TOKEN_SALT_PLACEHOLDER";

        /// <summary>
        /// CSRFIDを保持するCookie名
        /// </summary>
        private const string c_CSRFCookieName = "_ABM_CSRF_ID";

        #endregion

        #region メンバー変数

        /// <summary>共有 Environmentクラス</summary>
        private BRGEnvironments m_BRGEnvironments;
        /// <summary>共有 Environmentクラス(Getのみ)</summary>
        public BRGEnvironments BRGEnvironments
        {
            get
            {
                return this.m_BRGEnvironments;
            }
        }
        /// <summary>リソース クラス</summary>
        private ResourceBase m_MyResource;
        /// <summary>リソース クラス(Getのみ)</summary>
        public ResourceBase MyResource
        {
            get
            {
                return this.m_MyResource;
            }
        }

        /// <summary>
        /// リソース区分取得
        /// </summary>
        /// <param name="inPageFileName">ページファイル名</param>
        /// <returns>リソース区分</returns>
        public virtual string GetPageResourceCD(string inPageFileName)
        {
            // Returns the text before the first dot of the page file name, so "OrderList.aspx"
            // gives "OrderList"; a name with no dot is returned whole. The method is virtual, so a
            // derived page can map file names another way.
            string[] tmpResourceFileNames = inPageFileName.Split('.');
            if (tmpResourceFileNames.Length < 1)
            {
                throw new UserException("PageFileName Error --- " + inPageFileName);
            }
            return tmpResourceFileNames[0];
        }

        /// <summary>自分のページ ファイル名</summary>
        private string m_MyPageFileName;
        /// <summary>自分のページ ファイル名(Getのみ)</summary>
        public string MyPageFileName
        {
            get
            {
                return this.m_MyPageFileName;
            }
        }

        /// <summary>ページタイトルPrefix</summary>
        private string m_PageTitle_Prefix = string.Empty;
        /// <summary>ページタイトルPrefix 単体(Get,Set)</summary>
        public string PageTitle_Prefix
        {
            get
            {
                return m_PageTitle_Prefix;
            }
            protected set
            {
                m_PageTitle_Prefix = value;
            }
        }

        /// <summary>自分のページの情報</summary>
        private PageInfo m_MyPageInfo;
        /// <summary>自分のページの情報(Getのみ)</summary>
        public PageInfo MyPageInfo
        {
            get
            {
                // Looks the entry up on first access and caches it. m_PageInfoList is only created
                // and filled in Page_Load, just before LoadPageInfo, so this must not be read
                // before that point. A null lookup result is not cached, so each later read
                // searches again.
                if (m_MyPageInfo == null)
                {
                    m_MyPageInfo = GetPageInfo(m_MyPageFileName);
                }
                return m_MyPageInfo;
            }
        }

        /// <summary>ページ情報リスト</summary>
        private List<PageInfo> m_PageInfoList;

        /// <summary>ページ情報取得</summary>
        /// <param name="inPageFileName">対象のページファイル名</param>
        /// <returns>対象のページ情報</returns>
        public PageInfo GetPageInfo(string inPageFileName)
        {
            // Linear search with exact, case-sensitive equality. If a name was registered twice,
            // the first entry wins; null is returned when nothing matches.
            foreach (PageInfo tmpPageInfo in m_PageInfoList)
            {
                if (tmpPageInfo.PageFileName == inPageFileName)
                {
                    return tmpPageInfo;
                }
            }
            return null;
        }

        /// <summary>ページ情報登録</summary>
        /// <param name="inPageFileName">登録するページファイル名</param>
        /// <param name="inArgumentCDs">対象のページ 引数 区分配列</param>
        /// <param name="inParentPageFileNames">対象のページ 親ページ ファイル名 配列</param>
        /// <returns>登録したページ情報</returns>
        public PageInfo AddPageInfo(string inPageFileName, string[] inArgumentCDs, string[] inParentPageFileNames)
        {
            // Registers the page with an empty class ID and this page as the owner passed to
            // PageInfo. Entries are appended in call order and duplicates are not rejected.
            PageInfo tmpPageInfo = new PageInfo(
                  this,
                  inPageFileName,
                  inArgumentCDs,
                  inParentPageFileNames,
                  string.Empty
            );
            m_PageInfoList.Add(tmpPageInfo);
            return tmpPageInfo;
        }

        /// <summary>ページ情報登録</summary>
        /// <param name="inPageFileName">登録するページファイル名</param>
        /// <param name="inArgumentCDs">対象のページ 引数 区分配列</param>
        /// <param name="inParentPageFileNames">対象のページ 親ページ ファイル名 配列</param>
        /// <param name="inClassID">HyperLinkのあるページで、該当するページにHyperLinkのSPANのClassIDが指定していたときのClassID</param>
        /// <returns>登録したページ情報</returns>
        public PageInfo AddPageInfo(string inPageFileName, string[] inArgumentCDs, string[] inParentPageFileNames, string inClassID)
        {
            // Same as the overload above, but the given class ID is stored with the entry instead
            // of an empty string.
            PageInfo tmpPageInfo = new PageInfo(
                  this,
                  inPageFileName,
                  inArgumentCDs,
                  inParentPageFileNames,
                  inClassID
            );
            m_PageInfoList.Add(tmpPageInfo);
            return tmpPageInfo;
        }

        /// <summary>足跡文取得する 引数情報なし, 最後のページのstatic HTMLの挿入なし</summary>
        /// <returns>足跡文</returns>
        public string GetFootPrintString()
        {
            // Uses an empty replacement table and no SPAN wrapper, so the current page name is
            // appended exactly as stored.
            return GetFootPrintString(new Dictionary<string, string>(), string.Empty);
        }

        /// <summary>足跡文取得する</summary>
        /// <param name="inDictionary">足跡文の引数情報。※ MyPageInfoのPageResourceNameで引数に指定した文字列を置き換えます。置き換えない場合は、空Dictionaryにします</param>
        /// <param name="inCurrentClassID">最後のページのstatic HTMLの挿入。無いときは空文字列(string.Empty)</param>
        /// <returns>足跡文</returns>
        public string GetFootPrintString(Dictionary<string, string> inDictionary, string inCurrentClassID)
        {
            // Builds a breadcrumb: a fixed Menu link to the configured top URL, one link per
            // parent in the order of MyPageInfo.ParentPageFileNames, each followed by " ＞ ", then
            // the current page name. For a page with parents A and B it reads Menu ＞ A ＞ B ＞
            // Current. Each parent name must have been registered through AddPageInfo, because the
            // lookup result is used directly.
            StringBuilder tmpResult = new StringBuilder();
            INIWebEnvironments tmpINIWebEnvironments = INIWebEnvironments.GetInstance();
            tmpResult.Append(string.Format(@"<a href=""{0}"">{1}</a>", tmpINIWebEnvironments.URL_BCLTop, @"Menu") + @" ＞ ");
            foreach (string tmpParentString in MyPageInfo.ParentPageFileNames)
            {
                PageInfo tmpPageInfo = GetPageInfo(tmpParentString);
                tmpResult.Append(tmpPageInfo.GetHyperLink(this, inDictionary) + @" ＞ ");
            }
            // Replaces each key of inDictionary throughout the current page name, in the
            // dictionary's enumeration order; a name "Order {0}" with {"{0}","123"} becomes "Order
            // 123". The same dictionary is also passed to each parent's GetHyperLink.
            string outResult = MyPageInfo.PageResourceName;
            foreach (string tmpKey in inDictionary.Keys)
            {
                outResult = outResult.Replace(tmpKey, inDictionary[tmpKey]);
            }
            // An empty class ID appends the name bare; otherwise the name is wrapped in a SPAN
            // whose ID attribute is the given value. inCurrentClassID must not be null because its
            // Length is read.
            if (inCurrentClassID.Length == 0)
            {
                tmpResult.Append(outResult);
            }
            else
            {
                tmpResult.Append(@"<SPAN ID=""" + inCurrentClassID + @""">");
                tmpResult.Append(outResult);
                tmpResult.Append(@"</SPAN>");
            }
            return tmpResult.ToString();
        }

        /// <summary>ログ出力用クラス</summary>
        private BRGLogWriter m_BRGLogWriter;
        /// <summary>ログ出力用クラス(Getのみ)</summary>
        public BRGLogWriter BRGLogWriter
        {
            get
            {
                return m_BRGLogWriter;
            }
        }

        /// <summary>システム区分(ログ用)</summary>
        public string SystemCD
        {
            get
            {
                // Reads through to the log writer that doConstract creates, so this works only
                // when a constructor got past its null checks.
                return m_BRGLogWriter.SystemCD;
            }
        }

        /// <summary>ロギング用の処理名</summary>
        public string ResourceName
        {
            get
            {
                // Delegates to the virtual GetModuleName. A derived page that overrides it changes
                // both the module name given to the log writer and the cookie path used by
                // SetCookie_Basic.
                return GetModuleName();
            }
        }

        /// <summary>イベントログに出力するリソースキー</summary>
        private const string c_ResourceName = "BRGWebForm";

        /// <summary>右クリックを許すかどうか</summary>
        private bool m_AllowRightClick;
        /// <summary>右クリックを許すかどうか(一度だけ設定)(Get,Set)</summary>
        public bool AllowRightClick
        {
            get
            {
                return m_AllowRightClick;
            }
            protected set
            {
                m_AllowRightClick = value;
            }
        }
        /// <summary>右クリック時のメッセージ</summary>
        private string m_RightClick_Message;
        /// <summary>右クリック時のメッセージ(一度だけ設定)(Get,Set)</summary>
        public string RightClick_Message
        {
            get
            {
                return m_RightClick_Message;
            }
            protected set
            {
                m_RightClick_Message = value;
            }
        }

        /// <summary>ClickButtonを自動で使用禁止のときに使うか False:使わない Default:False</summary>
        private bool m_UseButtonControl;
        /// <summary>ClickButtonを自動で使用禁止のときに使うか False:使わない Default:False(一度だけ設定)(Get,Set)</summary>
        public bool UseButtonControl
        {
            get
            {
                return m_UseButtonControl;
            }
            protected set
            {
                m_UseButtonControl = value;
            }
        }

        /// <summary>コンストラクタエラーフラグ</summary>
        private bool m_ContractorError;
        /// <summary>コンストラクタエラー設定</summary>
        public void SetConstractorError()
        {
            // This flag is only ever set to true. Page_Load checks it after writing the headers
            // and redirects to the bad-request page instead of running the page pipeline.
            m_ContractorError = true;
        }

        /// <summary>Cacheを使わない</summary>
        public bool NoCache { get; protected set; }

        #endregion

        #region コンストラクタ/デストラクタ

        #region コンストラクタから呼ぶdoConstractメソッド

        /// <summary>共通コンストラクタ処理</summary>
        /// <param name="inSystemCD">BridgeSystemsのシステム区分</param>
        /// <param name="inMyResource">リソース クラス</param>
        /// <param name="inPageTitle_Prefix">ページタイトルPrefix</param>
        /// <param name="inMyPageFileName">自分のページ ファイル名</param>
        /// <param name="inAllowRightClick">右クリックを許すかどうか 許す:true(Default),許さない:false</param>
        /// <param name="inUseButtonControl">ClickButtonを自動で使用禁止のときに使うか False:使わない Default:False</param>
        /// <param name="inNoCache">Cacheを使わない</param>
        private void doConstract(string inSystemCD, ResourceBase inMyResource, string inPageTitle_Prefix, string inMyPageFileName, bool inAllowRightClick, bool inUseButtonControl, bool inNoCache)
        {
            // Each required argument is checked in turn. On the first null, the error is written
            // to the event log, the constructor-error flag is set, and the method returns, leaving
            // the remaining fields unset. Page_Load then sees the flag and redirects before
            // anything that needs those fields is used.
            if (inSystemCD == null)
            {
                WriteConstractorError(@"SystemCD is null");
                return;
            }
            if (inMyResource == null)
            {
                WriteConstractorError(@"Resource is null");
                return;
            }
            if (inMyPageFileName == null)
            {
                WriteConstractorError(@"MyPageFileName is null");
                return;
            }

            // ProcessMode is set through the class, not this instance, so the value is shared by
            // all code that reads it in the application, not just this page.
            HttpControlBase.ProcessMode = HttpControlBase.ProcessModeCode.ASPNET;

            this.m_MyResource = inMyResource;
            // A null prefix is normalised to an empty string, because Page_Load reads
            // PageTitle_Prefix.Length to decide how to build the title.
            if (inPageTitle_Prefix == null)
            {
                m_PageTitle_Prefix = string.Empty;
            }
            else
            {
                m_PageTitle_Prefix = inPageTitle_Prefix;
            }
            this.m_MyPageFileName = inMyPageFileName;
            // The log writer receives GetModuleName(), which reads m_MyResource, so the resource
            // must be assigned before this line. Because this runs during base construction, a
            // derived override of GetModuleName executes before the derived constructor body.
            this.m_BRGLogWriter = new BRGLogWriter(inSystemCD, this.m_MyResource, GetModuleName());
            this.m_BRGEnvironments = new BRGEnvironments(inSystemCD);
            this.m_AllowRightClick = inAllowRightClick;
            this.m_UseButtonControl = inUseButtonControl;
            this.NoCache = inNoCache;

            // Starts with the modal script bundle excluded. Any of the methods that build a modal
            // message script switch it on later, and Page_PreRender emits the bundle and
            // stylesheet only when it is on.
            Include_ModalScript = false;
        }

        /// <summary>処理名取得</summary>
        /// <returns>システム区分+処理名</returns>
        public virtual string GetModuleName()
        {
            // Requires m_MyResource, so it is valid only after doConstract got past the resource
            // check.
            return m_MyResource.ResourceName;
        }

        /// <summary>コンストラクタエラーのログ出力</summary>
        /// <param name="inErrorMessage">エラーメッセージ</param>
        public void WriteConstractorError(string inErrorMessage)
        {
            // Logs the message under the BRGWebForm source with code 9999, then raises the
            // constructor-error flag so that Page_Load redirects to the bad-request page.
            using (EventLogWriter tmpEventLogWriter = new EventLogWriter(c_ResourceName))
            {
                tmpEventLogWriter.WriteErrorMessage(9999, string.Format(@"Constractor Error{0}{1}", Environment.NewLine, inErrorMessage));
            }
            SetConstractorError();
        }

        /// <summary>コンストラクタ例外のログ出力</summary>
        /// <param name="inException">例外</param>
        public void WriteConstractorException(Exception inException)
        {
            // Same flag as WriteConstractorError, but the callers rethrow afterwards, so the flag
            // matters only if the exception is caught further up and the page is still processed.
            using (EventLogWriter tmpEventLogWriter = new EventLogWriter(c_ResourceName))
            {
                tmpEventLogWriter.WriteErrorMessage(9999, string.Format(@"Constractor Exception{0}{0}{1}", Environment.NewLine, UserException.GetExceptionMessage(inException)));
            }
            SetConstractorError();
        }

        #endregion

        #region コンストラクタ

        /// <summary>共通コンストラクタ処理</summary>
        /// <param name="inSystemCD">BridgeSystemsのシステム区分</param>
        /// <param name="inMyResource">リソース クラス</param>
        /// <param name="inMyPageFileName">自分のページ ファイル名</param>
        public WebFormBase(string inSystemCD, ResourceBase inMyResource, string inMyPageFileName)
        {
            // Passes true for right-click, button control and no-cache. A ThreadAbortException is
            // swallowed because Response.Redirect with endResponse raises it to end the request.
            // Any other exception is logged to the event log, flags the page and is rethrown.
            try
            {
                doConstract(inSystemCD, inMyResource, null, inMyPageFileName, true, true, true);
            }
            catch (System.Threading.ThreadAbortException)
            {
                //何もしない
            }
            catch (Exception tmpException)
            {
                WriteConstractorException(tmpException);
                throw;
            }
        }

        /// <summary>共通コンストラクタ処理</summary>
        /// <param name="inSystemCD">BridgeSystemsのシステム区分</param>
        /// <param name="inMyResource">リソース クラス</param>
        /// <param name="inPageTitle_Prefix">ページタイトルPrefix</param>
        /// <param name="inMyPageFileName">自分のページ ファイル名</param>
        public WebFormBase(string inSystemCD, ResourceBase inMyResource, string inPageTitle_Prefix, string inMyPageFileName)
        {
            // Same defaults as the three-argument constructor, plus a caller-supplied title
            // prefix.
            try
            {
                doConstract(inSystemCD, inMyResource, inPageTitle_Prefix, inMyPageFileName, true, true, true);
            }
            catch (System.Threading.ThreadAbortException)
            {
                //何もしない
            }
            catch (Exception tmpException)
            {
                WriteConstractorException(tmpException);
                throw;
            }
        }

        /// <summary>共通コンストラクタ処理</summary>
        /// <param name="inSystemCD">BridgeSystemsのシステム区分</param>
        /// <param name="inMyResource">リソース クラス</param>
        /// <param name="inMyPageFileName">自分のページ ファイル名</param>
        /// <param name="inAllowRightClick">右クリックを許すかどうか 許す:true(Default),許さない:false</param>
        /// <param name="inUseButtonControl">ClickButtonを自動で使用禁止のときに使うか False:使わない Default:False</param>
        public WebFormBase(string inSystemCD, ResourceBase inMyResource, string inMyPageFileName, bool inAllowRightClick, bool inUseButtonControl)
        {
            // No prefix and no-cache forced on; the right-click and button-control flags come from
            // the caller.
            try
            {
                doConstract(inSystemCD, inMyResource, null, inMyPageFileName, inAllowRightClick, inUseButtonControl, true);
            }
            catch (System.Threading.ThreadAbortException)
            {
                //何もしない
            }
            catch (Exception tmpException)
            {
                WriteConstractorException(tmpException);
                throw;
            }
        }

        /// <summary>共通コンストラクタ処理</summary>
        /// <param name="inSystemCD">BridgeSystemsのシステム区分</param>
        /// <param name="inMyResource">リソース クラス</param>
        /// <param name="inPageTitle_Prefix">ページタイトルPrefix</param>
        /// <param name="inMyPageFileName">自分のページ ファイル名</param>
        /// <param name="inAllowRightClick">右クリックを許すかどうか 許す:true(Default),許さない:false</param>
        /// <param name="inUseButtonControl">ClickButtonを自動で使用禁止のときに使うか False:使わない Default:False</param>
        public WebFormBase(string inSystemCD, ResourceBase inMyResource, string inPageTitle_Prefix, string inMyPageFileName, bool inAllowRightClick, bool inUseButtonControl)
        {
            // Prefix, right-click and button-control flags come from the caller, and no-cache is
            // forced on.
            try
            {
                doConstract(inSystemCD, inMyResource, inPageTitle_Prefix, inMyPageFileName, inAllowRightClick, inUseButtonControl, true);
            }
            catch (System.Threading.ThreadAbortException)
            {
                //何もしない
            }
            catch (Exception tmpException)
            {
                WriteConstractorException(tmpException);
                throw;
            }
        }

        /// <summary>共通コンストラクタ処理</summary>
        /// <param name="inSystemCD">BridgeSystemsのシステム区分</param>
        /// <param name="inMyResource">リソース クラス</param>
        /// <param name="inPageTitle_Prefix">ページタイトルPrefix</param>
        /// <param name="inMyPageFileName">自分のページ ファイル名</param>
        /// <param name="inAllowRightClick">右クリックを許すかどうか 許す:true(Default),許さない:false</param>
        /// <param name="inUseButtonControl">ClickButtonを自動で使用禁止のときに使うか False:使わない Default:False</param>
        /// <param name="inNoCache">Cacheを使わない</param>
        public WebFormBase(string inSystemCD, ResourceBase inMyResource, string inPageTitle_Prefix, string inMyPageFileName, bool inAllowRightClick, bool inUseButtonControl, bool inNoCache)
        {
            // The only flag-based constructor where the caller also decides no-cache.
            try
            {
                doConstract(inSystemCD, inMyResource, inPageTitle_Prefix, inMyPageFileName, inAllowRightClick, inUseButtonControl, inNoCache);
            }
            catch (System.Threading.ThreadAbortException)
            {
                //何もしない
            }
            catch (Exception tmpException)
            {
                WriteConstractorException(tmpException);
                throw;
            }
        }

        /// <summary>共通コンストラクタ処理</summary>
        /// <param name="inSystemCD">BridgeSystemsのシステム区分</param>
        /// <param name="inMyResource">リソース クラス</param>
        /// <param name="inMyPageFileName">自分のページ ファイル名</param>
        /// <param name="inRightClick_Message">右クリック時のメッセージ（inAllowRightClickがfalse時のみ有効）。空の場合は何も出力しない</param>
        /// <param name="inUseButtonControl">ClickButtonを自動で使用禁止のときに使うか False:使わない Default:False</param>
        public WebFormBase(string inSystemCD, ResourceBase inMyResource, string inMyPageFileName, string inRightClick_Message, bool inUseButtonControl)
        {
            try
            {
                // A non-empty message means right-click is blocked and the message is shown; null
                // or empty leaves right-click allowed. The message field is written before
                // doConstract, which never touches it, so the value survives construction.
                bool tmpAllowRightClick;
                if (string.IsNullOrEmpty(inRightClick_Message))
                {
                    tmpAllowRightClick = true;
                }
                else
                {
                    tmpAllowRightClick = false;
                    m_RightClick_Message = inRightClick_Message;
                }
                doConstract(inSystemCD, inMyResource, null, inMyPageFileName, tmpAllowRightClick, inUseButtonControl, true);
            }
            catch (System.Threading.ThreadAbortException)
            {
                //何もしない
            }
            catch (Exception tmpException)
            {
                WriteConstractorException(tmpException);
                throw;
            }
        }

        /// <summary>共通コンストラクタ処理</summary>
        /// <param name="inSystemCD">BridgeSystemsのシステム区分</param>
        /// <param name="inMyResource">リソース クラス</param>
        /// <param name="inPageTitle_Prefix">ページタイトルPrefix</param>
        /// <param name="inMyPageFileName">自分のページ ファイル名</param>
        /// <param name="inRightClick_Message">右クリック時のメッセージ（inAllowRightClickがfalse時のみ有効）。空の場合は何も出力しない</param>
        /// <param name="inUseButtonControl">ClickButtonを自動で使用禁止のときに使うか False:使わない Default:False</param>
        public WebFormBase(string inSystemCD, ResourceBase inMyResource, string inPageTitle_Prefix, string inMyPageFileName, string inRightClick_Message, bool inUseButtonControl)
        {
            try
            {
                bool tmpAllowRightClick;
                // Same rule as the constructor above: a non-empty message blocks right-click and
                // is kept; otherwise right-click stays allowed.
                if (string.IsNullOrEmpty(inRightClick_Message))
                {
                    tmpAllowRightClick = true;
                }
                else
                {
                    tmpAllowRightClick = false;
                    m_RightClick_Message = inRightClick_Message;
                }
                doConstract(inSystemCD, inMyResource, inPageTitle_Prefix, inMyPageFileName, tmpAllowRightClick, inUseButtonControl, true);
            }
            catch (System.Threading.ThreadAbortException)
            {
                //何もしない
            }
            catch (Exception tmpException)
            {
                WriteConstractorException(tmpException);
                throw;
            }
        }

        /// <summary>共通コンストラクタ処理</summary>
        /// <param name="inSystemCD">BridgeSystemsのシステム区分</param>
        /// <param name="inMyResource">リソース クラス</param>
        /// <param name="inPageTitle_Prefix">ページタイトルPrefix</param>
        /// <param name="inMyPageFileName">自分のページ ファイル名</param>
        /// <param name="inRightClick_Message">右クリック時のメッセージ（inAllowRightClickがfalse時のみ有効）。空の場合は何も出力しない</param>
        /// <param name="inUseButtonControl">ClickButtonを自動で使用禁止のときに使うか False:使わない Default:False</param>
        /// <param name="inNoCache">Cacheを使わない</param>
        public WebFormBase(string inSystemCD, ResourceBase inMyResource, string inPageTitle_Prefix, string inMyPageFileName, string inRightClick_Message, bool inUseButtonControl, bool inNoCache)
        {
            try
            {
                bool tmpAllowRightClick;
                // Same message rule, with no-cache also taken from the caller.
                if (string.IsNullOrEmpty(inRightClick_Message))
                {
                    tmpAllowRightClick = true;
                }
                else
                {
                    tmpAllowRightClick = false;
                    m_RightClick_Message = inRightClick_Message;
                }
                doConstract(inSystemCD, inMyResource, inPageTitle_Prefix, inMyPageFileName, tmpAllowRightClick, inUseButtonControl, inNoCache);
            }
            catch (System.Threading.ThreadAbortException)
            {
                //何もしない
            }
            catch (Exception tmpException)
            {
                WriteConstractorException(tmpException);
                throw;
            }
        }

        #endregion

        #endregion

        #region Page_Init / Page_Load

        /// <summary>ページ初期化時の処理 CSRF保持用ラベルの追加とQueryStringのViewStateチェック</summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">イベント</param>
        protected void Page_Init(object sender, EventArgs e)
        {
            try
            {
                // Both labels are added during Init, before view state is loaded, so on postback
                // the text written into them on the first request is restored from view state.
                // They are not visible, so they are never rendered as page content, but their text
                // still travels in view state.
                m_CSRF_LabelID = new Label();
                m_CSRF_LabelID.ID = "_ABM_CSRF_ID";
                m_CSRF_LabelID.Visible = false;
                m_CSRF_LabelID.Text = string.Empty;
                this.Controls.Add(m_CSRF_LabelID);

                m_CSRF_LabelToken = new Label();
                m_CSRF_LabelToken.ID = "_ABM_CSRF_Token";
                m_CSRF_LabelToken.Visible = false;
                m_CSRF_LabelToken.Text = string.Empty;
                this.Controls.Add(m_CSRF_LabelToken);

                // Rejects any request whose query string carries a view-state or event-target key,
                // logging warning 6030 with the full URL. The redirect ends the request with a
                // ThreadAbortException, which the catch below ignores.
                if (doCheckViewStateError())
                {
                    doWriteWarningMessage(6030, Request.Url.ToString());
                    RedirectBadRequest();
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
                //何もしない
            }
            catch (Exception tmpException)
            {
                // Other failures are logged through the per-page log writer and rethrown. This
                // needs the writer, which exists only when construction succeeded.
                WriteExeptionMessage(tmpException);
                throw;
            }
        }

        /// <summary>QueryStringでViewStateやイベントターゲットが渡されていないかのチェック</summary>
        /// <returns>渡されている:true 渡されていない:false</returns>
        private bool doCheckViewStateError()
        {
            // Keys are compared case-insensitively against __VIEWSTATE and postEventSourceID, the
            // Page field name for the event target. AllKeys can hold a null key for value-only
            // parameters; string.Compare orders null before any string, so such a key simply fails
            // to match.
            foreach (string tmpKey in Request.QueryString.AllKeys)
            {
                if (string.Compare(tmpKey, "__VIEWSTATE", true) == 0)
                {
                    return true;
                }
                if (string.Compare(tmpKey, postEventSourceID, true) == 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>ページ読み込み時の処理</summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">イベント</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // Marks the response as not cacheable and not storable when the no-cache flag is
                // on. Every constructor without an inNoCache parameter sets that flag to true.
                if (NoCache)
                {
                    Response.Cache.SetCacheability(HttpCacheability.NoCache);
                    Response.Cache.SetNoStore();
                }
                // The HSTS value comes from configuration and is sent as configured, for example
                // max-age=31536000. The header is added only when the setting is non-empty.
                string tmpHSTS = INIWebEnvironments.INIInstance.Security_HSTS;
                if (!string.IsNullOrEmpty(tmpHSTS))
                {
                    Response.Headers.Add("Strict-Transport-Security", tmpHSTS);
                }
                // Adds a referrer meta tag to the page head. This needs a runat=server head,
                // because Page.Header is null without one.
                HtmlMeta tmpHtmlMeta = new HtmlMeta();
                tmpHtmlMeta.Name = "referrer";
                tmpHtmlMeta.Content = "strict-origin-when-cross-origin";
                this.Page.Header.Controls.Add(tmpHtmlMeta);
                // Response.Headers requires the IIS integrated pipeline. These three fixed headers
                // and the Server header removal below are applied on every request, including ones
                // that will be redirected.
                Response.Headers.Add("X-Frame-Options", "SAMEORIGIN");
                Response.Headers.Add("X-Content-Type-Options", "nosniff");
                Response.Headers.Add("X-XSS-Protection", "1; mode=block");
                Response.Headers.Remove("Server");

                // Header setup runs before this check, so even a page whose construction failed
                // gets those headers on its redirect. The constructor's early return leaves fields
                // such as the log writer unset, and returning here keeps the rest of Load from
                // touching them.
                if (m_ContractorError)
                {
                    RedirectBadRequest();
                    return;
                }

                // Pipeline order: submit buttons are reset; cookies are captured, since CSRF reads
                // them from m_CookieDictionary; the pre-check hook runs; then CSRF, the character
                // check on the query string, and the page's own query-string validation. Each
                // failing check redirects, which ends the request before later steps run.
                ClearButtonControl(this.Controls);
                doGetRequestCookie();
                Page_Before_AnyTime();
                Page_CSRF();
                doCheckQueryString();
                Page_QueryString();

                // The page-info list is rebuilt on every request and filled by the derived
                // LoadPageInfo. MyPageInfo looks up MyPageFileName in that list, and when the page
                // did not register itself the title is left as declared in markup.
                m_PageInfoList = new List<PageInfo>();
                LoadPageInfo();
                if (MyPageInfo != null)
                {
                    // The title is the page name alone, or prefix, space and name; with prefix
                    // "Admin" and name "Users" it becomes "Admin Users".
                    if (PageTitle_Prefix.Length == 0)
                    {
                        Header.Title = MyPageInfo.PageResourceName;
                    }
                    else
                    {
                        Header.Title = PageTitle_Prefix + " " + MyPageInfo.PageResourceName;
                    }
                }

                // The hook can change m_AllowRightClick before it is read. A blocked right-click
                // then registers either the no-message script or the alerting one, depending on
                // whether a message was supplied.
                SetAllowRightClick();
                if (!m_AllowRightClick)
                {
                    if (string.IsNullOrEmpty(m_RightClick_Message))
                    {
                        StopRightClick_NoMessage();
                    }
                    else
                    {
                        StopRightClick(m_RightClick_Message);
                    }
                }

                // The hook runs first again so a derived page can switch button control. When it
                // is on, every Button, ImageButton and LinkButton in the tree gets the one-click
                // guard, and the setDisable function is registered with its alert messages
                // enabled.
                SetUseButtonControl();
                if (m_UseButtonControl)
                {
                    SetButtonControl_S1(this.Controls);
                    SetButtonControl_S2(true);
                }

                // Page_Anytime runs on every request. After it comes either the postback hook, or
                // the first-display hook followed by any modal message handed over through
                // RedirectWithModalMessage.
                Page_Anytime();
                if (IsPostBack)
                {
                    Page_PostBack();
                }
                else
                {
                    Page_Initialize();
                    Page_Initialize_StartModalMessage();
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
                //何もしない
            }
            catch (Exception tmpException)
            {
                WriteExeptionMessage(tmpException);
                throw;
            }
        }

        #endregion

        #region Cookie
        /// <summary>Cookie</summary>
        private Dictionary<string, string> m_CookieDictionary;

        /// <summary>リクエストにあるCookieのDictionary取得</summary>
        private void doGetRequestCookie()
        {
            // A fresh dictionary is built on each request from the incoming cookies. Non-empty
            // values are URL-decoded; null or empty values are stored as an empty string.
            m_CookieDictionary = new Dictionary<string, string>();

            for (int cnt = 0; cnt < Request.Cookies.Count; cnt++)
            {
                string tmpValue;
                if (string.IsNullOrEmpty(Request.Cookies[cnt].Value))
                {
                    tmpValue = string.Empty;
                }
                else
                {
                    tmpValue = GetUrlDecodeString(Request.Cookies[cnt].Value);
                }

                string tmpKey = Request.Cookies[cnt].Name;
                // Request.Cookies can carry the same name more than once, for example cookies set
                // with different paths. On a duplicate, the later cookie in the collection
                // replaces the earlier one, and warning 4001 logs the name with the old and new
                // values.
                if (m_CookieDictionary.ContainsKey(tmpKey))
                {
                    doWriteWarningMessage(4001, tmpKey, m_CookieDictionary[tmpKey], tmpValue);
                    m_CookieDictionary[tmpKey] = tmpValue;
                }
                else
                {
                    m_CookieDictionary.Add(Request.Cookies[cnt].Name, tmpValue);
                }
            }
        }

        /// <summary>取得Cookie</summary>
        /// <param name="inName">Name</param>
        /// <returns>Value</returns>
        public string GetCookie_Basic(string inName)
        {
            // A missing name reads as an empty string, so callers cannot tell an absent cookie
            // from an empty one. The Remove methods rely on this: they write an empty value rather
            // than expiring the cookie.
            if (!m_CookieDictionary.ContainsKey(inName))
            {
                return string.Empty;
            }
            return m_CookieDictionary[inName];
        }

        /// <summary>設定Cookie ルート</summary>
        /// <param name="inName">Name</param>
        /// <param name="inValue">Value</param>
        public void SetCookie_Root_Basic(string inName, string inValue)
        {
            doSetCookie(inName, inValue, "/");
        }

        /// <summary>設定Cookie</summary>
        /// <param name="inName">Name</param>
        /// <param name="inValue">Value</param>
        /// <param name="inPath">Path</param>
        private void doSetCookie(string inName, string inValue, string inPath)
        {
            // The in-memory dictionary is updated first, so a GetCookie later in the same request
            // sees the new value even though the browser has not sent it yet.
            if (m_CookieDictionary.ContainsKey(inName))
            {
                m_CookieDictionary[inName] = inValue;
            }
            else
            {
                m_CookieDictionary.Add(inName, inValue);
            }

            int tmpLoop;
            // If a cookie of this name was already added to the response during this request, only
            // its value is replaced. Its path, HttpOnly and Secure settings stay as first set, so
            // a later call with a different path does not move it.
            for (tmpLoop = 0; tmpLoop < Response.Cookies.Count; tmpLoop++)
            {
                if (Response.Cookies[tmpLoop].Name == inName)
                {
                    Response.Cookies[tmpLoop].Value = GetUrlEncodeString(inValue);
                    return;
                }
            }

            // New cookies are URL-encoded and HttpOnly. No expiry is set, so they last for the
            // browser session. They are marked Secure only when doCheckCookieSecure allows it;
            // doGetRequestCookie decodes the value on the next request.
            HttpCookie tmpHttpCookie = new HttpCookie(inName, GetUrlEncodeString(inValue));
            tmpHttpCookie.Path = inPath;
            tmpHttpCookie.HttpOnly = true;
            
            if (doCheckCookieSecure())
            {
                tmpHttpCookie.Secure = true;
            }

            Response.Cookies.Add(tmpHttpCookie);
        }

        /// <summary>セキュアのチェック</summary>
        /// <returns>設定する:True, 設定しない:False</returns>
        private bool doCheckCookieSecure()
        {
            // Secure is withheld when the configuration turns it off, or when the client is the
            // IPv4 or IPv6 loopback address, so local use over plain HTTP still gets the cookie
            // back. For any other client the setting alone decides.
            if (INIWebEnvironments.INIInstance.Security_Cookie == false)
            {
                return false;
            }
            if (Request.UserHostAddress == @"127.0.0.1")
            {
                return false;
            }
            if (Request.UserHostAddress == @"::1")
            {
                return false;
            }
            return true;
        }

        /// <summary>設定Cookie</summary>
        /// <param name="inName">Name</param>
        /// <param name="inValue">Value</param>
        public void SetCookie_Basic(string inName, string inValue)
        {
            string tmpPath;
            // The path is scoped to the module name: for ResourceName "Order" the path is /Order/,
            // and the browser sends the cookie only for URLs under that folder. An empty name
            // falls back to the site root.
            if (string.IsNullOrEmpty(ResourceName))
            {
                tmpPath = "/";
            }
            else
            {
                tmpPath = @"/" + ResourceName + @"/";
            }
            doSetCookie(inName, inValue, tmpPath);
        }

        /// <summary>Cookie解除 ルート</summary>
        /// <param name="inName">Name</param>
        public void RemoveCookie_Root_Basic(string inName)
        {
            // Writes an empty value on the root path instead of setting an expiry, so
            // GetCookie_Basic returns empty on later requests.
            SetCookie_Root_Basic(inName, string.Empty);
        }

        /// <summary>Cookie解除</summary>
        /// <param name="inName">Name</param>
        public void RemoveCookie_Basic(string inName)
        {
            // Same as the root removal, but on the module-scoped path that SetCookie_Basic
            // computes.
            SetCookie_Basic(inName, string.Empty);
        }

        /// <summary>取得Cookie</summary>
        /// <param name="inName">Name</param>
        /// <returns>Value</returns>
        public virtual string GetCookie(string inName)
        {
            // The virtual wrappers let a derived page change cookie handling, while the CSRF code
            // keeps calling the _Basic methods directly and is unaffected by such overrides.
            return GetCookie_Basic(inName);
        }

        /// <summary>設定Cookie ルート</summary>
        /// <param name="inName">Name</param>
        /// <param name="inValue">Value</param>
        public virtual void SetCookie_Root(string inName, string inValue)
        {
            SetCookie_Root_Basic(inName, inValue);
        }

        /// <summary>設定Cookie</summary>
        /// <param name="inName">Name</param>
        /// <param name="inValue">Value</param>
        public virtual void SetCookie(string inName, string inValue)
        {
            SetCookie_Basic(inName, inValue);
        }

        /// <summary>Cookie解除 ルート</summary>
        /// <param name="inName">Name</param>
        public virtual void RemoveCookie_Root(string inName)
        {
            RemoveCookie_Root_Basic(inName);
        }

        /// <summary>Cookie解除</summary>
        /// <param name="inName">Name</param>
        public virtual void RemoveCookie(string inName)
        {
            RemoveCookie_Basic(inName);
        }

        #endregion

        #region Page

        #region PageInfoの作成

        /// <summary>ページ情報の登録 継承先でAddPageInfoを呼び出す</summary>
        protected virtual void LoadPageInfo()
        {
        }

        #endregion

        #region インスタンス変数、プロパティ、メソッド

        #region Page_Before_AnyTime

        /// <summary>
        /// Page_Load時、CSRFチェック・QueryStringチェックの前に毎回実行する処理
        /// </summary>
        protected virtual void Page_Before_AnyTime()
        {
        }

        #endregion

        #region CSRFプロパティ

        /// <summary>CSRFIDをビューステートを使って保持するラベル</summary>
        private Label m_CSRF_LabelID;

        /// <summary>CSRFIDをビューステートを使って保持するラベルのID</summary>
        public string CSRFID
        {
            get
            {
                // When the label is empty on this request, the browser ID is read from the root
                // cookie. Only when that is also empty is a new GUID generated and written to the
                // root cookie. On postback the label is restored from view state, so this branch
                // is skipped and the posted value is returned.
                if (string.IsNullOrEmpty(m_CSRF_LabelID.Text))
                {
                    //ブラウザ毎のID Cookieになければ新規作成してCookieに設定
                    m_CSRF_LabelID.Text = GetCookie_Basic(c_CSRFCookieName);
                    if (string.IsNullOrEmpty(m_CSRF_LabelID.Text))
                    {
                        m_CSRF_LabelID.Text = GUID.GetGUID();
                        SetCookie_Root_Basic(c_CSRFCookieName, m_CSRF_LabelID.Text);
                    }
                }
                return m_CSRF_LabelID.Text;
            }
        }

        /// <summary>CSRFトークンをビューステートを使って保持するラベル</summary>
        private Label m_CSRF_LabelToken;

        /// <summary>CSRFトークンをビューステートを使って保持するラベル</summary>
        public string CSRFToken
        {
            get
            {
                // The token is computed once and kept in the label. On postback the restored
                // view-state copy is what CheckCSRF compares against a freshly computed value.
                if (string.IsNullOrEmpty(m_CSRF_LabelToken.Text))
                {
                    m_CSRF_LabelToken.Text = GenerateCSRFToken();
                }
                return m_CSRF_LabelToken.Text;
            }
        }
        
        #endregion

        #region CSRF

        /// <summary>CSRFチェック ポストバック時に不正ならエラー処理 初回表示時はID・トークンをビューステートに保持</summary>
        protected virtual void Page_CSRF()
        {
            // On first display, reading CSRFToken fills both labels, since the token getter reads
            // CSRFID; this may also create the ID cookie. On postback the check runs against the
            // labels restored from view state.
            if (IsPostBack)
            {
                if (CheckCSRF() == false)
                {
                    ErrorCSRF();                                                   //エラー処理
                }
            }
            else
            {
                // The discard exists only for the getter's side effects: filling the token label
                // and, through CSRFID, the ID label and possibly the root cookie.
                _ = CSRFToken;                                                     //ID・トークンをラベルに設定
            }
        }

        /// <summary>CSRFチェック</summary>
        /// <returns>OK:true NG:false</returns>
        protected bool CheckCSRF()
        {
            // First rule: the ID posted back in view state must equal the current root cookie; a
            // missing cookie reads as empty and fails. Second rule: the posted token must equal
            // the token recomputed from that ID, so view state and cookie must agree on one
            // browser ID.
            if (string.IsNullOrEmpty(m_CSRF_LabelID.Text) || m_CSRF_LabelID.Text != GetCookie_Basic(c_CSRFCookieName))
            {
                return false;                                                      //エラー ポストされたIDがCookieと違う
            }
            if (CSRFToken != GenerateCSRFToken())
            {
                return false;                                                      //エラー
            }
            
            return true;                                                           //正常
        }

        /// <summary>CSRFトークンを作成する</summary>
        /// <returns>CSRFトークン</returns>
        /// <remarks>同一の遷移では、同一トークンを利用する仕様です</remarks>
        protected virtual string GenerateCSRFToken()
        {
            // SHA-512 of the browser ID joined with the fixed salt, in UTF-8, Base64-encoded. The
            // token depends only on the ID and the salt, so every page and request from the same
            // browser gets the same token, as the remark says.
            return ConvertMethod.Byte2Base64(ConvertMethod.GetSHA512_UTF8(CSRFID + c_TokenBase));
        }

        /// <summary>CSRFエラー処理</summary>
        protected virtual void ErrorCSRF()
        {
            // Logs warning 6010 and redirects to the bad-request page. An override that does not
            // redirect lets Page_Load continue with the rest of the pipeline.
            doWriteWarningMessage(6010);
            RedirectBadRequest();
        }

        #endregion

        #region QueryString

        /// <summary>QueryStringの不当文字のチェック</summary>
        private void doCheckQueryString()
        {
            //不当文字のチェック
            for (int tmpLoop = 0; tmpLoop < Request.QueryString.AllKeys.Length; tmpLoop++)
            {
                // Every non-empty key and its value are checked against the configured forbidden
                // characters. ErrorQueryString normally ends the request by redirecting, so the
                // loop stops at the first bad entry unless that method is overridden.
                string tmpString = Request.QueryString.AllKeys[tmpLoop];
                if (string.IsNullOrEmpty(tmpString) == false)
                {
                    if (doCheckChar(tmpString) == false)
                    {
                        ErrorQueryString();
                    }
                    // Reading a repeated key through the indexer joins its values with commas, so
                    // all values of that key are checked together.
                    string tmpValue = Request.QueryString[tmpString];
                    if (string.IsNullOrEmpty(tmpValue) == false)
                    {
                        if (doCheckChar(tmpValue) == false)
                        {
                            ErrorQueryString();
                        }
                    }
                }
            }
        }

        /// <summary>文字列のチェック</summary>
        /// <param name="inString">対象の文字列</param>
        /// <returns>OK:true NG:false</returns>
        private bool doCheckChar(string inString)
        {
            // Each character of the configured list is searched for; with a list of "<>" the value
            // "a<b" fails. Spaces are rejected separately, and only when the space flag is set. An
            // empty list with the flag cleared accepts every string.
            INIWebEnvironments tmpINI = INIWebEnvironments.GetInstance();
            string tmpErrorChars = tmpINI.WebCommon_QueryString_ErrorChars;
            for (int tmpLoop = 0; tmpLoop < tmpErrorChars.Length; tmpLoop++)
            {
                char tmpChar = tmpErrorChars[tmpLoop];
                if (inString.IndexOf(tmpChar) >= 0)
                {
                    return false;
                }
            }
            if (tmpINI.WebCommon_QueryString_SpaceError)
            {
                if (inString.IndexOf(' ') >= 0)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>QueryStringチェック エラーのときは、ErrorQueryString</summary>
        protected virtual void Page_QueryString()
        {
            if (CheckQueryString() == false)
            {
                ErrorQueryString();
            }
        }

        /// <summary>QueryStringの妥当性チェック 初期値はtrue</summary>
        /// <returns>妥当性チェック結果 正常:true エラー:false</returns>
        protected virtual bool CheckQueryString()
        {
            // The default accepts everything. Derived pages override this, possibly combining the
            // helper checks below.
            return true;
        }

        /// <summary>QueryStringチェック 何も渡さないことのチェック startmodalmessageid は対象外</summary>
        /// <returns>正常:true エラー:false</returns>
        protected bool CheckQueryString_Nothing()
        {
            // Accepts no parameters, or exactly one whose key is the modal message ID, so a page
            // reached through RedirectWithModalMessage still passes. This key comparison is
            // case-sensitive, unlike the view-state check.
            if (Request.QueryString.Count == 0)
            {
                return true;
            }
            if (Request.QueryString.Count == 1)
            {
                if (Request.QueryString.AllKeys[0] == c_QueryString_StartModalMessageID)
                {
                    return true;
                }
                return false;
            }
            return false;
        }

        /// <summary>QueryStringチェック 全て16進数かどうか</summary>
        /// <returns>正常:true エラー:false</returns>
        protected bool CheckQueryString_HexString()
        {
            // Every value must pass CheckMethod.IsHexString, including the modal message ID if
            // present. A request with no parameters passes because the loop never runs.
            for (int tmpLoop = 0; tmpLoop < Request.QueryString.AllKeys.Length; tmpLoop++)
            {
                string tmpString = Request.QueryString[Request.QueryString.AllKeys[tmpLoop]];
                if (CheckMethod.IsHexString(tmpString) == false)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>QueryStringチェック 全てのGUIDのチェック</summary>
        /// <returns>正常:true エラー:false</returns>
        protected bool CheckQueryString_GUID()
        {
            // Same pattern as the hex check, using GUID.CheckGUIDString_UnFormat on every value;
            // no parameters passes.
            for (int tmpLoop = 0; tmpLoop < Request.QueryString.AllKeys.Length; tmpLoop++)
            {
                string tmpString = Request.QueryString[Request.QueryString.AllKeys[tmpLoop]];
                if (GUID.CheckGUIDString_UnFormat(tmpString) == false)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>不正なQueryStringへのエラー処理 BadRequestへ遷移</summary>
        public virtual void ErrorQueryString()
        {
            // Logs warning 6020 with the full request URL, then redirects to the bad-request page.
            doWriteWarningMessage(6020, Request.Url.ToString());
            RedirectBadRequest();
        }

        #endregion

        #region Page_Load等で位置が異なるかもしれないため、Anyが付いているもの

        /// <summary>右クリックを許すかどうか セットするだけ</summary>
        protected virtual void SetAllowRightClick()
        {
            //何もしない
        }

        /// <summary>UseButtonControl 使用する場合は、インスタンス変数で指定する</summary>
        protected virtual void SetUseButtonControl()
        {
            //なにもしない
        }

        /// <summary>時間によって変更されうる処理。Load時、フォーム遷移時(ポストバック時にも呼ばれる)に実行する</summary>
        protected virtual void Page_Anytime()
        {
        }

        #endregion

        #region Page_Load等で初回のみ

        /// <summary>初回(非ポストバック時)の処理。メッセージ出力ならここに</summary>
        protected virtual void Page_Initialize()
        {
        }

        #endregion

        #region ページ遷移して、戻ってきたときの出力

        #region インスタンス変数

        /// <summary>startmodalmessageid</summary>
        private const string c_QueryString_StartModalMessageID = "startmodalmessageid";

        /// <summary>startmodalmessagetype</summary>
        private const string c_StartModalMessageType = "startmodalmessagetype";

        /// <summary>startmodalmessagedata</summary>
        private const string c_StartModalMessageData = "startmodalmessagedata";

        #endregion

        #region RedirectWithModalMessage

        /// <summary>メッセージ付きRedirect</summary>
        /// <param name="inPageName">戻ってきたいページ</param>
        /// <param name="inModalMessageType">メッセージの種類</param>
        /// <param name="inMessage">戻ってきたときに表示するメッセージ</param>
        public void RedirectWithModalMessage(string inPageName, ModalMessageTypeCode inModalMessageType, string inMessage)
        {
            // Passes a null query-string dictionary, which the main overload replaces with an
            // empty one.
            RedirectWithModalMessage(inPageName, null, inModalMessageType, inMessage);
        }

        /// <summary>メッセージ付きRedirect</summary>
        /// <param name="inPageName">戻ってきたいページ</param>
        /// <param name="inQueryStringDictionary">戻ってきたいページへのQueryString</param>
        /// <param name="inModalMessageType">メッセージの種類</param>
        /// <param name="inMessage">戻ってきたときに表示するメッセージ</param>
        public void RedirectWithModalMessage(string inPageName, Dictionary<string, string> inQueryStringDictionary, ModalMessageTypeCode inModalMessageType, string inMessage)
        {
            string tmpMemoID;
            // The type code, stored as an integer string, and the message text are kept under
            // fixed keys in a ShortMemoStore; only its memo ID travels in the URL. The store is
            // disposed before redirecting, and Page_Initialize_StartModalMessage on the target
            // page opens it again by that ID.
            using (ShortMemoStore tmpShortMemoStore = new ShortMemoStore())
            {
                tmpShortMemoStore[c_StartModalMessageType] = ((int)inModalMessageType).ToString();
                tmpShortMemoStore[c_StartModalMessageData] = inMessage;
                tmpMemoID = tmpShortMemoStore.MemoID;
            }
            Dictionary<string, string> tmpQueryStringDictionary;
            if (inQueryStringDictionary == null)
            {
                tmpQueryStringDictionary = new Dictionary<string, string>();
            }
            else
            {
                tmpQueryStringDictionary = inQueryStringDictionary;
            }
            // When the caller passes a dictionary, the memo ID is added to that same object, so
            // the caller's dictionary changes, and Add throws if it already holds the
            // startmodalmessageid key.
            tmpQueryStringDictionary.Add(c_QueryString_StartModalMessageID, tmpMemoID);
            // This overload of Redirect ends the response, so control does not return here.
            Redirect(inPageName, tmpQueryStringDictionary);
        }

        /// <summary>メッセージ付きRedirect</summary>
        /// <param name="inPageName">戻ってきたいページ</param>
        /// <param name="inMessage">戻ってきたときに表示するメッセージ</param>
        public void RedirectWithModalInfomationMessage(string inPageName, string inMessage)
        {
            // The information, warning and error overloads differ only in the type code passed on.
            RedirectWithModalMessage(inPageName, null, ModalMessageTypeCode.Information, inMessage);
        }

        /// <summary>メッセージ付きRedirect</summary>
        /// <param name="inPageName">戻ってきたいページ</param>
        /// <param name="inQueryStringDictionary">戻ってきたいページへのQueryString</param>
        /// <param name="inMessage">戻ってきたときに表示するメッセージ</param>
        public void RedirectWithModalInfomationMessage(string inPageName, Dictionary<string, string> inQueryStringDictionary, string inMessage)
        {
            RedirectWithModalMessage(inPageName, inQueryStringDictionary, ModalMessageTypeCode.Information, inMessage);
        }

        /// <summary>メッセージ付きRedirect</summary>
        /// <param name="inPageName">戻ってきたいページ</param>
        /// <param name="inMessage">戻ってきたときに表示するメッセージ</param>
        public void RedirectWithModalWarningMessage(string inPageName, string inMessage)
        {
            RedirectWithModalMessage(inPageName, null, ModalMessageTypeCode.Warning, inMessage);
        }

        /// <summary>メッセージ付きRedirect</summary>
        /// <param name="inPageName">戻ってきたいページ</param>
        /// <param name="inQueryStringDictionary">戻ってきたいページへのQueryString</param>
        /// <param name="inMessage">戻ってきたときに表示するメッセージ</param>
        public void RedirectWithModalWarningMessage(string inPageName, Dictionary<string, string> inQueryStringDictionary, string inMessage)
        {
            RedirectWithModalMessage(inPageName, inQueryStringDictionary, ModalMessageTypeCode.Warning, inMessage);
        }

        /// <summary>メッセージ付きRedirect</summary>
        /// <param name="inPageName">戻ってきたいページ</param>
        /// <param name="inMessage">戻ってきたときに表示するメッセージ</param>
        public void RedirectWithModalErrorMessage(string inPageName, string inMessage)
        {
            RedirectWithModalMessage(inPageName, null, ModalMessageTypeCode.Error, inMessage);
        }

        /// <summary>メッセージ付きRedirect</summary>
        /// <param name="inPageName">戻ってきたいページ</param>
        /// <param name="inQueryStringDictionary">戻ってきたいページへのQueryString</param>
        /// <param name="inMessage">戻ってきたときに表示するメッセージ</param>
        public void RedirectWithModalErrorMessage(string inPageName, Dictionary<string, string> inQueryStringDictionary, string inMessage)
        {
            RedirectWithModalMessage(inPageName, inQueryStringDictionary, ModalMessageTypeCode.Error, inMessage);
        }

        #endregion

        /// <summary>Page_Initialize後の処理 ページ遷移「RedirectWithModalMessage」から戻る場合、メッセージ表示する</summary>
        protected virtual void Page_Initialize_StartModalMessage()
        {
            // Runs only on first display. Returns quietly when the parameter is absent, the memo
            // is not found, or its message is empty; otherwise the stored type is parsed and the
            // message queued for PreRender.
            string tmpMemoID = GetQueryString(c_QueryString_StartModalMessageID);
            if (string.IsNullOrEmpty(tmpMemoID))
            {
                return;
            }
            using (ShortMemoStore tmpShortMemoStore = new ShortMemoStore(tmpMemoID))
            {
                if (tmpShortMemoStore.NotFound)
                {
                    return;
                }
                string tmpMessage = tmpShortMemoStore[c_StartModalMessageData];
                if (string.IsNullOrEmpty(tmpMessage))
                {
                    return;
                }
                // int.Parse throws if the stored type is missing or not numeric, and the exception
                // reaches Page_Load's catch, where it is logged and rethrown. A number that is not
                // one of the enum values falls through to the information style in
                // ShowModalMessage.
                ModalMessageTypeCode tmpModalMessageType = (ModalMessageTypeCode)int.Parse(tmpShortMemoStore[c_StartModalMessageType]);
                ShowModalMessage(tmpModalMessageType, tmpMessage);
            }
        }

        #endregion

        #region ポストバック時の処理

        /// <summary>ポストバック時の処理</summary>
        protected virtual void Page_PostBack()
        {
        }

        #endregion

        #region QueryStringを使ったページ遷移

        /// <summary>QueryStringの値を取得</summary>
        /// <param name="inKey">キー</param>
        /// <returns>値</returns>
        public virtual string GetQueryString(string inKey)
        {
            // Null and empty both come back as an empty string, so callers need no null check.
            if (string.IsNullOrEmpty(Request.QueryString[inKey]))
            {
                return string.Empty;
            }
            return Request.QueryString[inKey];
        }

        /// <summary>URLとQueryString辞書からURLを作る</summary>
        /// <param name="inURL">URL</param>
        /// <param name="inQueryStringDictionary">QueryString辞書</param>
        /// <returns>URLとQueryStringが入ったURL</returns>
        public virtual string GetURL(string inURL, Dictionary<string, string> inQueryStringDictionary)
        {
            // Virtual, so both Redirect overloads that take query strings pick up a derived page's
            // URL building.
            return ConvertMethod.GetURLWithQueryStrings(inURL, inQueryStringDictionary);
        }

        /// <summary>指定のページへRedirect 返り値なし</summary>
        /// <param name="inURL">移動するページのURL</param>
        public void Redirect(string inURL)
        {
            // endResponse true ends the request with a ThreadAbortException. That is why every
            // page event handler here catches and ignores that exception type.
            Response.Redirect(inURL, true);
        }

        /// <summary>指定のページQueryStringでRedirect 返り値なし</summary>
        /// <param name="inURL">移動するページのURL</param>
        /// <param name="inQueryStringDictionary">QueryStringのDictionary</param>
        public void Redirect(string inURL, Dictionary<string, string> inQueryStringDictionary)
        {
            Response.Redirect(GetURL(inURL, inQueryStringDictionary));
        }

        /// <summary>指定のページQueryStringでRedirect 返り値なし</summary>
        /// <param name="inURL">移動するページのURL</param>
        /// <param name="inQueryStringKeys">QueryStringのkey配列</param>
        /// <param name="inQueryStringValues">指定したkeyのValue配列</param>
        public void Redirect(string inURL, string[] inQueryStringKeys, string[] inQueryStringValues)
        {
            Response.Redirect(GetURL(inURL, doGetQueryStringDictionary(inQueryStringKeys, inQueryStringValues)));
        }

        /// <summary>Key配列とValue配列からQueryStringのDictionaryを作る</summary>
        /// <param name="inQueryStringKeys">QueryStringのkey配列</param>
        /// <param name="inQueryStringValues">指定したkeyのValue配列</param>
        /// <returns>QueryStringのDictionary</returns>
        private static Dictionary<string, string> doGetQueryStringDictionary(string[] inQueryStringKeys, string[] inQueryStringValues)
        {
            // Keys and values pair up by index. Unequal lengths throw a UserException carrying
            // resource message 3001, and a repeated key throws from Dictionary.Add.
            if (inQueryStringKeys.Length != inQueryStringValues.Length)
            {
                throw new UserException(new lorrevia.com.Bridge.Common.Resource.BRGResource(c_ResourceName).GetMessage(3001));
            }
            Dictionary<string, string> tmpDictionary = new Dictionary<string, string>();
            for (int tmpLoop = 0; tmpLoop < inQueryStringKeys.Length; tmpLoop++)
            {
                tmpDictionary.Add(inQueryStringKeys[tmpLoop], inQueryStringValues[tmpLoop]);
            }
            return tmpDictionary;
        }

        /// <summary>URLとQueryString配列からURLを作る</summary>
        /// <param name="inURL">URL</param>
        /// <param name="inQueryStringKeys">QueryStringのKey配列</param>
        /// <param name="inQueryStringValues">指定したkeyのValue配列</param>
        /// <returns>URLとQueryStringが入ったURL</returns>
        public static string GetURLWithQueryStrings(string inURL, string[] inQueryStringKeys, string[] inQueryStringValues)
        {
            return ConvertMethod.GetURLWithQueryStrings(inURL, doGetQueryStringDictionary(inQueryStringKeys, inQueryStringValues));
        }

        /// <summary>URLとQueryString辞書からURLを作る</summary>
        /// <param name="inURL">URL</param>
        /// <param name="inQueryStringDictionary">QueryString辞書</param>
        /// <returns>URLとQueryStringが入ったURL</returns>
        public static string GetURLWithQueryStrings(string inURL, Dictionary<string, string> inQueryStringDictionary)
        {
            return ConvertMethod.GetURLWithQueryStrings(inURL, inQueryStringDictionary);
        }

        /// <summary>指定文字列をURLエンコード文字列に変換する</summary>
        /// <param name="inString">対象の文字列</param>
        /// <returns>変換後の文字列</returns>
        public static string GetUrlEncodeString(string inString)
        {
            return ConvertMethod.UriEncode(inString);
        }

        /// <summary>指定URLエンコード文字列を文字列に戻す</summary>
        /// <param name="inString">対象のURLエンコード文字列</param>
        /// <returns>変換後の文字列</returns>
        public static string GetUrlDecodeString(string inString)
        {
            // HttpUtility.UrlDecode also turns + into a space. Encoding goes through
            // ConvertMethod.UriEncode, so the cookie round trip depends on that encoder's output
            // decoding back to the same text.
            return HttpUtility.UrlDecode(inString);
        }

        #endregion

        #region スクリプトの書き込み
        /// <summary>クライアントスクリプトの書き込み</summary>
        /// <param name="inScriptName">スクリプトの名前</param>
        /// <param name="inScript">スクリプト文</param>
        public void PutClientScriptBlock(string inScriptName, string inScript)
        {
            // During an async postback, scripts must be registered through ScriptManager to reach
            // the browser in the partial update. The final true makes the framework add the script
            // tags. Registration is keyed by page type and name, so a second block with the same
            // name is ignored.
            if (IsAjaxMode)
            {
                ScriptManager.RegisterClientScriptBlock(this, this.GetType(), inScriptName, inScript, true);
            }
            else
            {
                ClientScript.RegisterClientScriptBlock(this.GetType(), inScriptName, inScript, true);
            }
        }

        #region ScriptManager

        /// <summary>ScriptManager チェック済み?</summary>
        private bool m_CheckScriptManager;
        /// <summary>ScriptManager</summary>
        private ScriptManager m_ScriptManager;

        /// <summary>非同期のポストバック中であることを示す値 非同期のポストバック中:True でないとき:False</summary>
        public bool IsAjaxMode
        {
            get
            {
                // The control tree is searched at most once per page instance. The manager found
                // is cached, while IsInAsyncPostBack is read fresh on every access.
                if (!m_CheckScriptManager)
                {
                    GetScriptManager(this.Controls);
                    m_CheckScriptManager = true;
                }
                if (m_ScriptManager == null)
                {
                    return false;
                }
                else
                {
                    if (m_ScriptManager.IsInAsyncPostBack)
                    {
                        return true;
                    }
                    return false;
                }
            }
        }

        /// <summary>ScriptManagerを探し出す</summary>
        /// <param name="inControlCollection">検索する</param>
        private void GetScriptManager(ControlCollection inControlCollection)
        {
            // Depth-first search that stops at the first control whose runtime type name is
            // exactly System.Web.UI.ScriptManager; a class derived from ScriptManager has a
            // different name and does not match.
            if (m_ScriptManager != null)
            {
                return;
            }
            foreach (Control tmpControl in inControlCollection)
            {
                if (tmpControl.GetType().ToString() == @"System.Web.UI.ScriptManager")
                {
                    m_ScriptManager = tmpControl as ScriptManager;
                    return;
                }
                else
                {
                    GetScriptManager(tmpControl.Controls);
                    if (m_ScriptManager != null)
                    {
                        return;
                    }
                }
            }
        }

        #endregion

        /// <summary>ページのRenderの前に実行される処理</summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">イベント</param>
        protected void Page_PreRender(object sender, EventArgs e)
        {
            try
            {
                // Gets the modal library lines. The list is empty unless Include_ModalScript is
                // set; when it is set, the stylesheet link is also added to the head as a side
                // effect.
                List<string> tmpModalScriptList = doGetModal_Base();

                // Four cases. With no message and no focus, only an empty abm_setFocus stub is
                // added, and only when the library is included. With focus only, the focus
                // function is added and abm_setFocus is called at startup. With a message,
                // abm_showMessage is added with either the focus function or the stub, and
                // abm_showMessage is called at startup.
                if (m_ModalShowMessageScript == null)
                {
                    if (m_ModalSetFocusScript == null)
                    {
                        if (Include_ModalScript)
                        {
                            tmpModalScriptList.Add(@"function abm_setFocus() { }");
                        }
                    }
                    else
                    {
                        tmpModalScriptList.AddRange(m_ModalSetFocusScript);
                        PutStartupScript(@"abm__Modal_Start", @"abm_setFocus();");
                    }
                }
                else
                {
                    tmpModalScriptList.AddRange(m_ModalShowMessageScript);
                    if (m_ModalSetFocusScript == null)
                    {
                        tmpModalScriptList.Add(@"function abm_setFocus() { }");
                    }
                    else
                    {
                        tmpModalScriptList.AddRange(m_ModalSetFocusScript);
                    }
                    PutStartupScript(@"abm__Modal_Start", @"abm_showMessage();");
                }

                // Everything collected is registered as one block named abm__Modal_Block; nothing
                // is registered when the list stayed empty.
                if (tmpModalScriptList.Count != 0)
                {
                    PutClientScriptBlock(@"abm__Modal_Block", tmpModalScriptList.ToArray());
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
                //何もしない
            }
            catch (Exception tmpException)
            {
                // Errors here go to the event log and set the constructor-error flag before being
                // rethrown.
                WriteConstractorException(tmpException);
                throw;
            }
        }

        /// <summary>クライアントスクリプトの書き込み</summary>
        /// <param name="inScriptName">スクリプトの名前</param>
        /// <param name="inScript">スクリプト文のstring配列</param>
        public void PutClientScriptBlock(string inScriptName, string[] inScript)
        {
            // Same routing as the single-string overload, with the lines joined by ConnectStrings
            // first.
            if (IsAjaxMode)
            {
                ScriptManager.RegisterClientScriptBlock(this, this.GetType(), inScriptName, ConnectStrings(inScript), true);
            }
            else
            {
                ClientScript.RegisterClientScriptBlock(this.GetType(), inScriptName, ConnectStrings(inScript), true);
            }
        }

        /// <summary>スタートアップスクリプトの書き込み</summary>
        /// <param name="inScriptName">スクリプトの名前</param>
        /// <param name="inScript">スクリプト文</param>
        public void PutStartupScript(string inScriptName, string inScript)
        {
            // Startup scripts run after the form is rendered; the same type-and-name key rule
            // applies, so a repeated name is dropped.
            if (IsAjaxMode)
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), inScriptName, inScript, true);
            }
            else
            {
                ClientScript.RegisterStartupScript(this.GetType(), inScriptName, inScript, true);
            }
        }

        /// <summary>スタートアップスクリプトの書き込み</summary>
        /// <param name="inScriptName">スクリプトの名前</param>
        /// <param name="inScript">スクリプト文のstring配列</param>
        public void PutStartupScript(string inScriptName, string[] inScript)
        {
            if (IsAjaxMode)
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), inScriptName, ConnectStrings(inScript), true);
            }
            else
            {
                ClientScript.RegisterStartupScript(this.GetType(), inScriptName, ConnectStrings(inScript), true);
            }
        }

        #endregion

        #region メッセージ表示

        #region 従来のメッセージ表示

        /// <summary>ダイアログによるエラーメッセージ表示</summary>
        /// <param name="inMessage">メッセージ</param>
        public virtual void ShowMessage(string inMessage)
        {
            // In legacy mode a browser alert is registered at startup under the key
            // startupSetError, so only the first call per request is kept; otherwise the message
            // becomes a modal error. doModal_ShowMessage calls back here only when legacy is on,
            // and this method calls it only when legacy is off, so the two never recurse.
            if (ShowLegacyMessage)
            {
                PutStartupScript(@"startupSetError", GetAlertScript(inMessage));
            }
            else
            {
                ShowModalErrorMessage(inMessage);
            }
        }

        /// <summary>ダイアログによるエラーメッセージ表示 スクリプト取得のみ</summary>
        /// <param name="inMessage">メッセージ</param>
        public static string GetAlertScript(string inMessage)
        {
            // Wraps the escaped text in alert('...'); GetAlertMessage escapes the single quotes
            // that would otherwise end the literal.
            return @"alert('" + GetAlertMessage(inMessage) + @"');";
        }

        #endregion

        /// <summary>例外エラーメッセージ表示</summary>
        /// <param name="inException">例外</param>
        public virtual void ShowExceptionMessage(System.Exception inException)
        {
            // Logs first. Then a UserException, or any subclass since this is an is test, goes to
            // the bad-request page, and any other exception goes to the application error page.
            WriteExeptionMessage(inException);
            if (inException is UserException)
            {
                RedirectBadRequest();
            }
            else
            {
                RedirectError();
            }
        }

        #region ポップアップ表示
        /// <summary>Popupを開くFunctionを追加</summary>
        /// <param name="inFuncName">追加するFunction名</param>
        /// <param name="inWindowName">Popup字のWindow名</param>
        /// <param name="inURL">Popup時に開くページのURL</param>
        /// <param name="inTop">Popup時に開く小窓の上の位置</param>
        /// <param name="inLeft">Popup時に開く小窓の左の位置</param>
        /// <param name="inWidth">Popup時に開く小窓の横幅</param>
        /// <param name="inHeight">Popup時に開く小窓の縦幅</param>
        public void WindowOpenFunctionScript(string inFuncName, string inWindowName, string inURL, int inTop, int inLeft, int inWidth, int inHeight)
        {
            // The function name doubles as the script key, so a second function of the same name
            // in one request is dropped.
            PutClientScriptBlock(inFuncName, createWindowOpenScript(inFuncName, inWindowName, inURL, inTop, inLeft, inWidth, inHeight));
        }

        /// <summary>Popupを開くスクリプトを作成</summary>
        /// <param name="inFuncName">追加するFunction名</param>
        /// <param name="inWindowName">Popup字のWindow名</param>
        /// <param name="inURL">Popup時に開くページのURL</param>
        /// <param name="inTop">Popup時に開く小窓の上の位置</param>
        /// <param name="inLeft">Popup時に開く小窓の左の位置</param>
        /// <param name="inWidth">Popup時に開く小窓の横幅</param>
        /// <param name="inHeight">Popup時に開く小窓の縦幅</param>
        private string[] createWindowOpenScript(string inFuncName,
                                                string inWindowName,
                                                string inURL,
                                                int inTop,
                                                int inLeft,
                                                int inWidth,
                                                int inHeight)
        {
            // The URL and window name are placed inside single-quoted JavaScript literals as
            // given, so they must not contain a single quote.
            string[] tmpResult = new string[4];
            tmpResult[0] = "function " + inFuncName + @"()";
            tmpResult[1] = @"{";
            // Sizes get px suffixes: top 10, left 20, width 400, height 300 gives
            // top=10px,left=20px,width=400px,height=300px. In this overload resizable is always
            // yes.
            tmpResult[2] = @"    window.open('" + inURL + @"','" + inWindowName + @"','top=" + inTop.ToString() + @"px,left=" + inLeft.ToString() + @"px,width=" + inWidth.ToString() + @"px,height=" + inHeight.ToString() + @"px,dependent=yes,directories=no,menubar=no,status=yes,toolbar=no,scrollbars=yes,resizable=yes');";
            tmpResult[3] = @"}";
            return tmpResult;
        }

        /// <summary>Popupを開くFunctionを追加 リサイズ可否の設定付き</summary>
        /// <param name="inFuncName">追加するFunction名</param>
        /// <param name="inWindowName">Popup時のWindow名</param>
        /// <param name="inURL">Popup時に開くページのURL</param>
        /// <param name="inTop">Popup時に開く小窓の上の位置</param>
        /// <param name="inLeft">Popup時に開く小窓の左の位置</param>
        /// <param name="inWidth">Popup時に開く小窓の横幅</param>
        /// <param name="inHeight">Popup時に開く小窓の縦幅</param>
        /// <param name="inResizable">Popup時の小窓のリサイズ可否</param>
        public void WindowOpenFunctionScript(string inFuncName, string inWindowName, string inURL, int inTop, int inLeft, int inWidth, int inHeight, bool inResizable)
        {
            PutClientScriptBlock(inFuncName, createWindowOpenScript(inFuncName, inWindowName, inURL, inTop, inLeft, inWidth, inHeight, inResizable));
        }

        /// <summary>Popupを開くスクリプトを作成 リサイズ可否の設定付き</summary>
        /// <param name="inFuncName">追加するFunction名</param>
        /// <param name="inWindowName">Popup時のWindow名</param>
        /// <param name="inURL">Popup時に開くページのURL</param>
        /// <param name="inTop">Popup時に開く小窓の上の位置</param>
        /// <param name="inLeft">Popup時に開く小窓の左の位置</param>
        /// <param name="inWidth">Popup時に開く小窓の横幅</param>
        /// <param name="inHeight">Popup時に開く小窓の縦幅</param>
        /// <param name="inResizable">Popup時の小窓のリサイズ可否</param>
        private static string[] createWindowOpenScript(string inFuncName,
                                                       string inWindowName,
                                                       string inURL,
                                                       int inTop,
                                                       int inLeft,
                                                       int inWidth,
                                                       int inHeight,
                                                       bool inResizable)
        {
            // Only the resizable feature differs from the four-size overload above: true gives
            // resizable=yes, false gives resizable=no.
            string tmpResizable = "no";
            if (inResizable)
            {
                tmpResizable = "yes";
            }
            string[] tmpResult = new string[4];
            tmpResult[0] = "function " + inFuncName + @"()";
            tmpResult[1] = @"{";
            tmpResult[2] = @"    window.open('" + inURL + @"','" + inWindowName + @"','top=" + inTop.ToString() + @"px,left=" + inLeft.ToString() + @"px,width=" + inWidth.ToString() + @"px,height=" + inHeight.ToString() + @"px,dependent=yes,directories=no,menubar=no,status=yes,toolbar=no,scrollbars=yes,resizable=" + tmpResizable + @"');";
            tmpResult[3] = @"}";
            return tmpResult;
        }

        /// <summary>Popupでディスプレイの真ん中に最大で開くFunctionを追加</summary>
        /// <param name="inFuncName">追加するFunction名</param>
        /// <param name="inWindowName">Popup時のWindow名</param>
        /// <param name="inURL">Popup時に開くページのURL</param>
        public void WindowOpenFunctionScript(string inFuncName, string inWindowName, string inURL)
        {
            PutClientScriptBlock(inFuncName, createWindowOpenScript(inFuncName, inWindowName, inURL));
        }

        /// <summary>Popupでディスプレイの真ん中に最大で開くスクリプトを作成</summary>
        /// <param name="inFuncName">追加するFunction名</param>
        /// <param name="inWindowName">Popup時のWindow名</param>
        /// <param name="inURL">Popup時に開くページのURL</param>
        private static string[] createWindowOpenScript(string inFuncName,
                                                       string inWindowName,
                                                       string inURL)
        {
            string[] tmpResult = new string[6];
            tmpResult[0] = "function " + inFuncName + @"()";
            tmpResult[1] = @"{";
            // The size is computed in the browser from the available screen area, minus 12 and 30
            // pixels, and the window opens at the top-left corner.
            tmpResult[2] = @"    var winWidth = window.screen.availWidth-12;";
            tmpResult[3] = @"    var winHeight = window.screen.availHeight-30;";
            tmpResult[4] = @"    window.open('" + inURL + "','" + inWindowName + @"','top=0px,left=0px,width=' + winWidth + 'px,height=' + winHeight + 'px,dependent=yes,directories=no,menubar=no,status=yes,toolbar=no,scrollbars=yes,resizable=yes');";
            tmpResult[5] = @"}";
            return tmpResult;
        }

        #endregion

        #region モーダルダイアログ表示(他ページ)

        /// <summary>モーダルダイアログを開くFunctionを追加</summary>
        /// <param name="inFuncName">追加するFunction名</param>
        /// <param name="inURL">モーダルダイアログ表示時に開くページのURL</param>
        /// <param name="inTop">モーダルダイアログ表示時に開くの上の位置</param>
        /// <param name="inLeft">モーダルダイアログ表示時に開くの左の位置</param>
        /// <param name="inWidth">モーダルダイアログ表示時に開くの横幅</param>
        /// <param name="inHeight">モーダルダイアログ表示時に開くの縦幅</param>
        public void WindowShowModalDialogFunctionScript(string inFuncName, string inURL, int inTop, int inLeft, int inWidth, int inHeight)
        {
            PutClientScriptBlock(inFuncName, createWindowOpenScript(inFuncName, inURL, inTop, inLeft, inWidth, inHeight));
        }

        /// <summary>モーダルダイアログを開くスクリプトを作成</summary>
        /// <param name="inFuncName">追加するFunction名</param>
        /// <param name="inURL">モーダルダイアログ表示時に開くページのURL</param>
        /// <param name="inTop">モーダルダイアログ表示時に開くの上の位置</param>
        /// <param name="inLeft">モーダルダイアログ表示時に開くの左の位置</param>
        /// <param name="inWidth">モーダルダイアログ表示時に開くの横幅</param>
        /// <param name="inHeight">モーダルダイアログ表示時に開くの縦幅</param>
        private static string[] createWindowOpenScript(string inFuncName,
                                                       string inURL,
                                                       int inTop,
                                                       int inLeft,
                                                       int inWidth,
                                                       int inHeight)
        {
            string[] tmpResult = new string[4];
            tmpResult[0] = "function " + inFuncName + @"()";
            tmpResult[1] = @"{";
            // The generated function passes the current window as the dialog argument and returns
            // whatever the dialog returns.
            tmpResult[2] = @"    return window.showModalDialog('" + inURL + @"',window,'dialogTop:" + inTop.ToString() + @"px;dialogLeft:" + inLeft.ToString() + @"px;dialogWidth:" + inWidth.ToString() + @"px;dialogHeight:" + inHeight.ToString() + @"px;');";
            tmpResult[3] = @"}";
            return tmpResult;
        }

        /// <summary>モーダルダイアログを開くFunctionを追加 最大</summary>
        /// <param name="inFuncName">追加するFunction名</param>
        /// <param name="inURL">Popup時に開くページのURL</param>
        public void WindowShowModalDialogFunctionScript(string inFuncName, string inURL)
        {
            PutClientScriptBlock(inFuncName, createWindowOpenScript(inFuncName, inURL));
        }

        /// <summary>モーダルダイアログを開くスクリプトを作成 最大</summary>
        /// <param name="inFuncName">追加するFunction名</param>
        /// <param name="inURL">Popup時に開くページのURL</param>
        private static string[] createWindowOpenScript(string inFuncName,
                                                       string inURL)
        {
            // Same browser-computed size as the maximised popup, opened as a modal dialog at the
            // top-left corner.
            return new string[]
            {
                @"function " + inFuncName + @"()",
                @"{",
                @"    var winWidth = window.screen.availWidth-12;",
                @"    var winHeight = window.screen.availHeight-30;",
                @"    return window.showModalDialog('" + inURL + @"',window,'dialogTop:0px;dialogLeft:0px;dialogWidth:' + winWidth + 'px;dialogHeight:' + winHeight + 'px;');",
                @"}"
            };
        }

        #endregion

        #region ウィンドウを閉じる

        /// <summary>戻り値を設定してウィンドウを閉じるFunctionを追加</summary>
        /// <param name="inFuncName">追加するFunction名</param>
        public void WindowCloseFunctionScript(string inFuncName)
        {
            PutClientScriptBlock(inFuncName, createWindowCloseScript(inFuncName));
        }

        /// <summary>戻り値を設定してウィンドウを閉じるスクリプトを作成</summary>
        /// <param name="inFuncName">追加するFunction名</param>
        /// <returns>スクリプト</returns>
        private static string[] createWindowCloseScript(string inFuncName)
        {
            // The generated function sets returnValue, which the opener's showModalDialog call
            // receives, then closes the window; it pairs with the modal dialog functions above.
            return new string[]
            {
                @"function " + inFuncName + @"(inRET)",
                @"{",
                @"    returnValue=inRET;",
                @"    window.close();",
                @"}"
            };
        }

        #endregion

        #region 右クリック禁止

        /// <summary>右クリックを禁止し、右クリック時にメッセージを表示する</summary>
        /// <param name="inMessage">メッセージ 空の場合は表示しない</param>
        public void StopRightClick(string inMessage)
        {
            // Registered under ContextScript, the same key as StopRightClick_NoMessage, so only
            // the first of the two per request is emitted.
            PutClientScriptBlock(@"ContextScript", createStopRightClickScript(inMessage));
        }

        /// <summary>右クリック禁止のスクリプトを作成</summary>
        /// <param name="inMessage">メッセージ</param>
        /// <returns>スクリプト</returns>
        private static string[] createStopRightClickScript(string inMessage)
        {
            string[] tmpResult = new string[2];
            // An empty message gives a handler that only cancels the context menu; otherwise it
            // alerts first and then cancels. inMessage must not be null, because its Length is
            // read. The second line sets body size and margin when the body loads.
            if (inMessage.Length == 0)
            {
                tmpResult[0] = @"document.body.oncontextmenu=function(){return false;};";
            }
            else
            {
                tmpResult[0] = @"document.body.oncontextmenu=function(){" + GetAlertScript(inMessage) + @"return false;};";
            }
            tmpResult[1] = @"document.body.onload=function(){document.body.style.width='100%';document.body.style.height='100%';document.body.style.margin='0px';};";
            return tmpResult;
        }

        /// <summary>右クリックを禁止する メッセージなし</summary>
        public void StopRightClick_NoMessage()
        {
            PutClientScriptBlock(@"ContextScript", createStopRightClickScript());
        }

        /// <summary>右クリック禁止のスクリプトを作成 メッセージなし</summary>
        /// <returns>スクリプト</returns>
        private string[] createStopRightClickScript()
        {
            // Same two lines as the empty-message case of the static overload.
            return new string[]
            {
                @"document.body.oncontextmenu=function(){return false;};",
                @"document.body.onload=function(){document.body.style.width='100%';document.body.style.height='100%';document.body.style.margin='0px';};"
            };
        }

        #endregion

        #region モーダルダイアログ表示(ModalCSSLinkPathに設定したデザインでモーダルダイアログ表示)

        #region ModalCSSLinkPath/Include_ModalScriptプロパティ

        /// <summary>ダイアログ表示のCSSリンク</summary>
        private string m_ModalCSSLinkPath;
        /// <summary>ダイアログ表示のCSSリンク(Get,Set)</summary>
        public string ModalCSSLinkPath
        {
            get
            {
                // Null means not set, so the configured default stylesheet is used; an empty
                // string set by a page is kept as is.
                if (m_ModalCSSLinkPath == null)
                {
                    return INIWebEnvironments.INIInstance.Modal_Default_CSS;
                }
                return m_ModalCSSLinkPath;
            }
            protected set
            {
                m_ModalCSSLinkPath = value;
            }
        }

        /// <summary>ダイアログ表示のスクリプトを含めるか</summary>
        public bool Include_ModalScript { get; set; }

        #endregion

        /// <summary>
        /// 従来のメッセージ表示(alert)を利用するかどうかを保持
        /// <br />初期値で設定ファイルの値を読み込み、上書きする場合は本値を設定
        /// </summary>
        private bool? m_ShowLegacyMessage = null; //NULLの場合はデフォルト(設定ファイル参照)
        /// <summary>
        /// 従来のメッセージ表示(alert)を利用するかどうか(Get,Set)
        /// </summary>
        public bool ShowLegacyMessage
        {
            get
            {
                // Null means not set, so the configured setting decides; once a page sets a value,
                // it overrides the configuration for this instance.
                if (!m_ShowLegacyMessage.HasValue)
                {
                    return INIWebEnvironments.INIInstance.Modal_LegacyMessage;
                }
                return m_ShowLegacyMessage.Value;
            }
            protected set
            {
                m_ShowLegacyMessage = value;
            }
        }

        #region 初期Focus

        /// <summary>コントロールにフォーカスを当てる</summary>
        /// <param name="inControl">コントロール</param>
        public new void SetFocus(Control inControl)
        {
            // Legacy mode uses the Page's own focus mechanism. Otherwise the focus function is
            // stored and emitted in PreRender, and only the last SetFocus call in a request takes
            // effect, because the field is overwritten.
            if (ShowLegacyMessage)
            {
                base.SetFocus(inControl);
                return;
            }

            doModal_SetFocus(inControl.ClientID);
        }

        /// <summary>コントロールにフォーカスを当てる</summary>
        /// <param name="inClientID">コントロールのClientID</param>
        public new void SetFocus(string inClientID)
        {
            if (ShowLegacyMessage)
            {
                base.SetFocus(inClientID);
                return;
            }

            doModal_SetFocus(inClientID);
        }

        /// <summary>公開メソッド用</summary>
        /// <param name="inClientID">フォーカスを設定するクライアントID</param>
        private void doModal_SetFocus(string inClientID)
        {
            List<string> tmpScript = new List<string>();
            tmpScript.Add(@"function abm_setFocus() {");
            // The client ID is placed in a single-quoted literal inside document.getElementById.
            tmpScript.Add(@"    document.getElementById('" + inClientID + @"').focus();");
            tmpScript.Add(@"}");
            m_ModalSetFocusScript = tmpScript.ToArray();
        }

        /// <summary>モーダルメッセージのフォーカス設定用スクリプト</summary>
        private string[] m_ModalSetFocusScript = null;

        #endregion

        #region 各種モーダルメッセージを表示する公開メソッド

        /// <summary>モーダルで表示/// </summary>
        /// <param name="inModalMessageType">出力する種類</param>
        /// <param name="inMessage">メッセージ</param>
        public void ShowModalMessage(ModalMessageTypeCode inModalMessageType, string inMessage)
        {
            // Anything other than Error or Warning, including values outside the enum, is shown as
            // information.
            if (inModalMessageType == ModalMessageTypeCode.Error)
            {
                ShowModalErrorMessage(inMessage);
            }
            else if (inModalMessageType == ModalMessageTypeCode.Warning)
            {
                ShowModalWarningMessage(inMessage);
            }
            else
            {
                ShowModalInfomationMessage(inMessage);
            }
        }

        /// <summary>モーダルのInformationで表示/// </summary>
        /// <param name="inMessage">メッセージ</param>
        public void ShowModalInfomationMessage(string inMessage)
        {
            doModal_ShowMessage(@"Information_text.png", inMessage);
        }

        /// <summary>モーダルのWarningで表示/// </summary>
        /// <param name="inMessage">メッセージ</param>
        public void ShowModalWarningMessage(string inMessage)
        {
            doModal_ShowMessage(@"Warning_text.png", inMessage);
        }

        /// <summary>モーダルのErrorで表示/// </summary>
        /// <param name="inMessage">メッセージ</param>
        public void ShowModalErrorMessage(string inMessage)
        {
            doModal_ShowMessage(@"Error_text.png", inMessage);
        }

        #endregion

        #region ブラウザキャッシュ回避用の時刻

        /// <summary>ブラウザキャッシュを無効化するためのTime</summary>
        private static string s_CacheTime = null;
        /// <summary>ブラウザキャッシュを無効化するためのTime(Getのみ)</summary>
        private string CacheTime
        {
            get
            {
                // Set once from the current UTC time on first use and shared statically, so the
                // query suffix on icons and the stylesheet stays the same until the application
                // restarts; browsers then fetch those files again once per restart.
                if (s_CacheTime == null)
                {
                    s_CacheTime = UTCDateTime.NowDateTime.SaveDateTime;
                }
                return s_CacheTime;
            }
        }
        #endregion

        /// <summary>モーダルメッセージのスクリプト</summary>
        private string[] m_ModalShowMessageScript = null;

        /// <summary>Information/Warning/Errorで表示 公開メソッドで呼び出されるメソッド。フォーカスはメッセージボックスにいくように設定</summary>
        /// <param name="inIconName">表示する場所に使用したいアイコン名</param>
        /// <param name="inMessage">メッセージ</param>
        private void doModal_ShowMessage(string inIconName, string inMessage)
        {
            // In legacy mode this becomes an alert through ShowMessage, so information and warning
            // messages appear as plain alerts with no icon.
            if (ShowLegacyMessage)
            {
                ShowMessage(inMessage);
                return;
            }

            // Only one message survives per request: a later call replaces the stored function.
            List<string> tmpScript = new List<string>();

            tmpScript.Add(@"function abm_showMessage() {");
            tmpScript.Add(doGetShowModalScript(inIconName, inMessage));
            tmpScript.Add(@"}");

            m_ModalShowMessageScript = tmpScript.ToArray();
        }

        /// <summary>Information/Warning/Errorで表示のスクリプトを取得 公開Script取得メソッドと、doModal_ShowMessageで呼び出されるメソッド。フォーカスはメッセージボックスにいくように設定</summary>
        /// <param name="inIconName">表示する場所に使用したいアイコン名</param>
        /// <param name="inMessage">メッセージ</param>
        /// <returns>スクリプト</returns>
        private string doGetShowModalScript(string inIconName, string inMessage)
        {
            // Sets Include_ModalScript as a side effect, so merely building a script string makes
            // PreRender emit the modal library and stylesheet.
            Include_ModalScript = true;
            // Adds the cache time as a query, so Error_text.png becomes Error_text.png?<time>.
            string tmpShowModalPara = inIconName + @"?" + CacheTime;
            return @"abm_showModal('" + tmpShowModalPara + @"','" + doModal_GetAlertMessage(inMessage) + @"');";
        }

        /// <summary>doGetShowModalScriptからのフォーカス制御用ビルド メッセージボックス内にフォーカスを行かせるかどうかを選択したいときに利用</summary>
        /// <param name="inIconName">表示する場所に使用したいアイコン名</param>
        /// <param name="inMessage">メッセージ</param>
        /// <param name="inSetFocus">警告ダイアログにフォーカスを行かせるかどうか</param>
        /// <returns>スクリプト</returns>
        private string doGetShowModalScript_FC(string inIconName, string inMessage, bool inSetFocus)
        {
            // Same as doGetShowModalScript, except that a false flag emits the
            // abm_showModal_NoFocus call instead of abm_showModal.
            Include_ModalScript = true;
            string tmpShowModalPara = inIconName + @"?" + CacheTime;
            if (inSetFocus)
            {
                return @"abm_showModal('" + tmpShowModalPara + @"','" + doModal_GetAlertMessage(inMessage) + @"');";
            }
            else
            {
                return @"abm_showModal_NoFocus('" + tmpShowModalPara + @"','" + doModal_GetAlertMessage(inMessage) + @"');";
            }
        }

        /// <summary>モーダルメッセージのフォーカスが残る状態でInformation Script取得のみ</summary>
        /// <param name="inMessage">メッセージ</param>
        /// <returns>スクリプト</returns>
        public string GetShowModalInfomationScript(string inMessage)
        {
            return doGetShowModalScript(@"Information_text.png", inMessage);
        }

        /// <summary>モーダルメッセージのフォーカスが残る状態でWarning Script取得のみ</summary>
        /// <param name="inMessage">メッセージ</param>
        /// <returns>スクリプト</returns>
        public string GetShowModalWarningScript(string inMessage)
        {
            return doGetShowModalScript(@"Warning_text.png", inMessage);
        }

        /// <summary>モーダルメッセージのフォーカスが残る状態でError Script取得のみ</summary>
        /// <param name="inMessage">メッセージ</param>
        /// <returns>スクリプト</returns>
        public string GetShowModalErrorScript(string inMessage)
        {
            return doGetShowModalScript(@"Error_text.png", inMessage);
        }

        /// <summary>モーダルメッセージのフォーカス残りを制御する場合のInformation Script取得のみ</summary>
        /// <param name="inMessage">メッセージ</param>
        /// <param name="inSetFocus">警告ダイアログにフォーカスを行かせるかどうか</param>
        /// <returns>スクリプト</returns>
        public string GetShowModalInfomationScript_NoFocus(string inMessage, bool inSetFocus)
        {
            return doGetShowModalScript_FC(@"Information_text.png", inMessage, inSetFocus);
        }

        /// <summary>モーダルメッセージのフォーカス残りを制御する場合のWarning Script取得のみ</summary>
        /// <param name="inMessage">メッセージ</param>
        /// <param name="inSetFocus">警告ダイアログにフォーカスを行かせるかどうか</param>
        /// <returns>スクリプト</returns>
        public string GetShowModalWarningScript_FC(string inMessage, bool inSetFocus)
        {
            return doGetShowModalScript_FC(@"Warning_text.png", inMessage, inSetFocus);
        }

        /// <summary>モーダルメッセージのフォーカス残りを制御する場合のError Script取得のみ</summary>
        /// <param name="inMessage">メッセージ</param>
        /// <param name="inSetFocus">警告ダイアログにフォーカスを行かせるかどうか</param>
        /// <returns>スクリプト</returns>
        public string GetShowModalErrorScript_FC(string inMessage, bool inSetFocus)
        {
            return doGetShowModalScript_FC(@"Error_text.png", inMessage, inSetFocus);
        }

        #region 文字列表示変換

        /// <summary>モーダルメッセージ用、文字列表示変換</summary>
        private static Dictionary<string, string> s_ModalStringDictionary;

        /// <summary>モーダルメッセージ用、変換Dictionary(Getのみ)</summary>
        private static Dictionary<string, string> ModalStringDictionary
        {
            get
            {
                if (s_ModalStringDictionary == null)
                {
                    // Maps the percent-prefixed forms %lt;, %gt;, %amp;, %quot; and %nbsp; back to
                    // plain characters. This lets a caller put raw characters into a modal message
                    // after the HTML encoding step.
                    s_ModalStringDictionary = new Dictionary<string, string>
                    {
                        { "%lt;",   "<" },
                        { "%gt;",   ">" },
                        { "%amp;",   "&" },
                        { "%quot;",   "\"" },
                        { "%nbsp;", " " }
                    };
                }
                return s_ModalStringDictionary;
            }
        }

        /// <summary>モーダルメッセージ用文字列変換</summary>
        /// <param name="inMessage">変換対象</param>
        /// <returns>変換結果</returns>
        private string doModal_GetAlertMessage(string inMessage)
        {
            // Encodes as HTML through String2WebString first, so an empty message becomes &nbsp;
            // and newlines become <BR />, then turns the percent markers back into raw characters;
            // "%lt;b%gt;" becomes "<b>". Because ' was already turned into &#39; and newlines into
            // tags, the result can sit in the single-quoted literal of abm_showModal.
            return ConvertMethod.StringReplaceEx(String2WebString(inMessage), ModalStringDictionary, false);
        }

        #endregion

        /// <summary>Modalに必要な関数定義を返す</summary>
        /// <returns>Modalに必要な関数定義スクリプト</returns>
        private List<string> doGetModal_Base()
        {
            List<string> tmpScriptList = new List<string>();

            // Returns an empty list when no modal script was requested, so neither the library nor
            // the stylesheet is added.
            if (Include_ModalScript == false)
            {
                return tmpScriptList;
            }

            // Reads the embedded resource with the system default encoding and adds each line as
            // one list entry. The resource name must match the manifest name, including its
            // namespace prefix.
            using (TextReader tmpTextReader = new TextReader(System.Reflection.Assembly.GetExecutingAssembly(), @"lorrevia.com.Bridge.Common.Modal6A.txt", System.Text.Encoding.Default))
            {
                while (tmpTextReader.Read() == true)
                {
                    tmpScriptList.Add(tmpTextReader.Line);
                }
            }
            // The stylesheet link is added whenever the library is included.
            doModal_AddLink();

            return tmpScriptList;
        }

        /// <summary>HtmlLinkの追加</summary>
        private void doModal_AddLink()
        {
            HtmlLink tmpHtmlLink = new HtmlLink();
            // Needs a runat=server head; the href gets the cache-time query, so the browser
            // fetches it again after an application restart.
            tmpHtmlLink.Href = ModalCSSLinkPath + @"?" + CacheTime;
            tmpHtmlLink.Attributes.Add(@"rel", @"stylesheet");
            tmpHtmlLink.Attributes.Add(@"type", @"text/css");
            Page.Header.Controls.Add(tmpHtmlLink);
        }

        #endregion

        #region ClickButton管理

        /// <summary>コントロールを探し出してClearButtonControl</summary>
        /// <param name="inCollection">ControlCollection</param>
        private void ClearButtonControl(ControlCollection inCollection)
        {
            // Runs at the start of Page_Load, before any hook, so button scripts always start from
            // the reset state.
            foreach (Control tmpControl in inCollection)
            {
                doClearButtonControl(tmpControl);
            }
        }

        /// <summary>ボタンをフォームクリックしたときの動作に設定しなおす</summary>
        /// <param name="inControl">対象のControl</param>
        private void doClearButtonControl(Control inControl)
        {
            // Types are matched by exact runtime type name, so classes derived from Button or
            // ImageButton fall to the else branch and only their children are searched. A
            // ScriptManager and its children are skipped, and a LinkButton is left unchanged
            // without visiting its children.
            string tmpControlType = inControl.GetType().ToString();
            if (tmpControlType == @"System.Web.UI.ScriptManager")
            {
                return;
            }
            if (tmpControlType == @"System.Web.UI.WebControls.Button")
            {
                Button tmpButton = inControl as Button;
                if (tmpButton.UseSubmitBehavior)
                {
                    // Replaces any earlier client script with the control's postback reference.
                    // Only buttons using submit behaviour are changed, and every ImageButton is
                    // changed; the guard scripts added later are prepended to this value.
                    tmpButton.OnClientClick = base.ClientScript.GetPostBackEventReference(tmpButton, string.Empty);
                }
            }
            else if (tmpControlType == @"System.Web.UI.WebControls.ImageButton")
            {
                ImageButton tmpImageButton = inControl as ImageButton;
                tmpImageButton.OnClientClick = base.ClientScript.GetPostBackEventReference(tmpImageButton, string.Empty);
            }
            else if (tmpControlType == @"System.Web.UI.WebControls.LinkButton")
            {
                //LinkButtonは何もしない
            }
            else
            {
                ClearButtonControl(inControl.Controls);
            }
        }

        /// <summary>ボタンを1回しかクリックできないように設定</summary>
        /// <param name="inButton">対象のControl</param>
        public void SetButtonControl(Button inButton)
        {
            doSetButtonControl(inButton);
        }

        /// <summary>ボタンを1回しかクリックできないように設定</summary>
        /// <param name="inButton">対象のControl</param>
        public void SetButtonControl(ImageButton inButton)
        {
            doSetButtonControl(inButton);
        }

        /// <summary>ボタンを1回しかクリックできないように設定</summary>
        /// <param name="inButton">対象のControl</param>
        public void SetButtonControl(LinkButton inButton)
        {
            doSetButtonControl(inButton);
        }

        /// <summary>ボタンを1回しかクリックできないように設定</summary>
        /// <param name="inControl">対象のControl</param>
        private void doSetButtonControl(Control inControl)
        {
            // Does nothing unless button control is on. SetConfirm and SetScript still add their
            // own scripts, but without the one-click guard.
            if (m_UseButtonControl == false)
            {
                return;
            }

            string tmpControlType = inControl.GetType().ToString();
            if (tmpControlType == @"System.Web.UI.ScriptManager")
            {
                return;
            }
            else if (tmpControlType == @"System.Web.UI.WebControls.Button")
            {
                Button tmpButton = inControl as Button;
                // The guard calls setDisable(true), defined in the block registered by
                // SetButtonControl_S2. setDisable returns false on a second click, so the handler
                // stops there.
                doSetOnClickScript(tmpButton, @"if (!setDisable(true)){return(false);}");
            }
            else if (tmpControlType == @"System.Web.UI.WebControls.ImageButton")
            {
                ImageButton tmpImageButton = inControl as ImageButton;
                doSetOnClickScript(tmpImageButton, @"if (!setDisable(true)){return(false);}");
            }
            else if (tmpControlType == @"System.Web.UI.WebControls.LinkButton")
            {
                LinkButton tmpLinkButton = inControl as LinkButton;
                doSetOnClickScript(tmpLinkButton, @"if (!setDisable(true)){return(false);}");
            }
            else
            {
                // Any other control is searched recursively through SetButtonControl_S1, so nested
                // buttons are found.
                SetButtonControl_S1(inControl.Controls);
            }
        }

        /// <summary>OnClientClickの先頭にスクリプトを追加 既に含まれていれば何もしない</summary>
        /// <param name="inButton">対象のControl</param>
        /// <param name="inScript">スクリプト</param>
        private void doSetOnClickScript(Button inButton, string inScript)
        {
            // Prepends only when the exact text is not already present, so repeated calls do not
            // stack copies. The last script added runs first: after SetConfirm, the confirm dialog
            // runs before the one-click guard.
            if (inButton.OnClientClick.Contains(inScript) == false)
            {
                inButton.OnClientClick = inScript + inButton.OnClientClick;
            }
        }

        /// <summary>OnClientClickの先頭にスクリプトを追加 既に含まれていれば何もしない</summary>
        /// <param name="inButton">対象のControl</param>
        /// <param name="inScript">スクリプト</param>
        private void doSetOnClickScript(ImageButton inButton, string inScript)
        {
            if (inButton.OnClientClick.Contains(inScript) == false)
            {
                inButton.OnClientClick = inScript + inButton.OnClientClick;
            }
        }

        /// <summary>OnClientClickの先頭にスクリプトを追加 既に含まれていれば何もしない</summary>
        /// <param name="inButton">対象のControl</param>
        /// <param name="inScript">スクリプト</param>
        private void doSetOnClickScript(LinkButton inButton, string inScript)
        {
            if (inButton.OnClientClick.Contains(inScript) == false)
            {
                inButton.OnClientClick = inScript + inButton.OnClientClick;
            }
        }

        /// <summary>ControlCollectionを探し回って、ボタンを設定する処理</summary>
        /// <param name="inCollection">ControlCollection</param>
        private void SetButtonControl_S1(ControlCollection inCollection)
        {
            foreach (Control tmpControl in inCollection)
            {
                doSetButtonControl(tmpControl);
            }
        }

        /// <summary>ボタンを1回しかクリックできないようにするスクリプトの登録</summary>
        /// <param name="inMessageON">メッセージを出す True:出す False:出さない</param>
        private void SetButtonControl_S2(bool inMessageON)
        {
            // The generated lines are joined and registered under the key setDisable, with the
            // alert messages included as requested.
            PutClientScriptBlock("setDisable", ConnectStrings(createButtonControlScript(inMessageON).ToArray()));
        }

        /// <summary>ボタンを1回しかクリックできないように設定のための関数返却</summary>
        /// <param name="inMessageON">メッセージを出す True:出す False:出さない</param>
        /// <returns>ボタンを1回しかクリックできないように設定のためのスクリプトを返す</returns>
        private List<string> createButtonControlScript(bool inMessageON)
        {
            List<string> tmpResult = new List<string>();

            // Messages 2000 and 2001 come from the BRGWebForm resource and are escaped into alert
            // calls.
            lorrevia.com.Bridge.Common.Resource.BRGResource tmpResource = new lorrevia.com.Bridge.Common.Resource.BRGResource(c_ResourceName);
            // BridgeClicked is a page-global flag. After the first accepted click, every later
            // guarded click is refused until the page is loaded again.
            tmpResult.Add(@"var BridgeClicked = false;");
            tmpResult.Add(@"function setDisable(isDisable)");
            tmpResult.Add(@"{");
            tmpResult.Add(@"    if (BridgeClicked)");
            tmpResult.Add(@"    {");
            if (inMessageON)
            {
                tmpResult.Add(@"        " + GetAlertScript(tmpResource.GetMessage(2000)));
            }
            tmpResult.Add(@"        return(false);");
            tmpResult.Add(@"    }");
            // Refuses the click when the form has no __EVENTVALIDATION element; Form.Name supplies
            // the name used to reach the form's elements.
            tmpResult.Add(@"    if (" + Form.Name + @".elements[""__EVENTVALIDATION""] == null)");
            tmpResult.Add(@"    {");
            if (inMessageON)
            {
                tmpResult.Add(@"        " + GetAlertScript(tmpResource.GetMessage(2001)));
            }
            tmpResult.Add(@"        return(false);");
            tmpResult.Add(@"    }");
            tmpResult.Add(@"    BridgeClicked = true;");
            // Disables every submit and button input in the form once a click has been accepted.
            tmpResult.Add(@"    for (i = 0; i< " + Form.Name + @".elements.length; i++)");
            tmpResult.Add(@"    {");
            tmpResult.Add(@"        if (" + Form.Name + @".elements[i].type == ""submit"" || " + Form.Name + @".elements[i].type == ""button"")");
            tmpResult.Add(@"        {");
            tmpResult.Add(@"            " + Form.Name + @".elements[i].disabled = isDisable;");
            tmpResult.Add(@"        }");
            tmpResult.Add(@"    }");
            tmpResult.Add(@"    return(true);");
            tmpResult.Add(@"}");

            return tmpResult;
        }

        #endregion

        #region Confirm(OKなら実行/キャンセルなら実行しない)

        /// <summary>ボタンを1回しかクリックできないように設定に加え、ボタンがOKならば実行、キャンセルならば動作しない</summary>
        /// <param name="inButton">対象のControl</param>
        /// <param name="inMessage">メッセージ</param>
        public void SetConfirm(Button inButton, string inMessage)
        {
            SetButtonControl(inButton);
            // The confirm text is escaped for a single-quoted literal. Cancel returns false before
            // the guard runs, so a cancelled click does not set BridgeClicked.
            string tmpScript = "ret=confirm('" + GetAlertMessage(inMessage) + @"');if (ret == false){return false;}";
            doSetOnClickScript(inButton, tmpScript);
        }

        /// <summary>ボタンを1回しかクリックできないように設定に加え、ボタンがOKならば実行、キャンセルならば動作しない</summary>
        /// <param name="inButton">対象のControl</param>
        /// <param name="inMessage">メッセージ</param>
        public void SetConfirm(ImageButton inButton, string inMessage)
        {
            SetButtonControl(inButton);
            string tmpScript = "ret=confirm('" + GetAlertMessage(inMessage) + @"');if (ret == false){return false;}";
            doSetOnClickScript(inButton, tmpScript);
        }

        /// <summary>ボタンを1回しかクリックできないように設定に加え、ボタンがOKならば実行、キャンセルならば動作しない</summary>
        /// <param name="inButton">対象のControl</param>
        /// <param name="inMessage">メッセージ</param>
        public void SetConfirm(LinkButton inButton, string inMessage)
        {
            SetButtonControl(inButton);
            string tmpScript = "ret=confirm('" + GetAlertMessage(inMessage) + @"');if (ret == false){return false;}";
            doSetOnClickScript(inButton, tmpScript);
        }

        #endregion

        #region FileSize確認(OKなら実行/キャンセルなら実行しない)

        /// <summary>指定のサイズ以上の場合、クリック時にエラーメッセージを出して、アップロードできないように処理</summary>
        /// <param name="inButton">対象のButton</param>
        /// <param name="inFileUpload">対象のFileUpload</param>
        /// <param name="inCheckSize">チェックするByte数</param>
        public void SetFileSizeCheck(Button inButton, FileUpload inFileUpload, long inCheckSize)
        {
            // Builds the size-check script for the given upload control and attaches it through
            // SetScript, so the check runs before the one-click guard.
            SetScript(inButton, doGetFileSizeCheckScript(inFileUpload, inCheckSize));
        }

        /// <summary>指定のサイズ以上の場合、クリック時にエラーメッセージを出して、アップロードできないように処理</summary>
        /// <param name="inButton">対象のButton</param>
        /// <param name="inFileUpload">対象のFileUpload</param>
        /// <param name="inCheckSize">チェックするByte数</param>
        public void SetFileSizeCheck(ImageButton inButton, FileUpload inFileUpload, long inCheckSize)
        {
            SetScript(inButton, doGetFileSizeCheckScript(inFileUpload, inCheckSize));
        }

        /// <summary>指定のサイズ以上の場合、クリック時にエラーメッセージを出して、アップロードできないように処理</summary>
        /// <param name="inButton">対象のButton</param>
        /// <param name="inFileUpload">対象のFileUpload</param>
        /// <param name="inCheckSize">チェックするByte数</param>
        public void SetFileSizeCheck(LinkButton inButton, FileUpload inFileUpload, long inCheckSize)
        {
            SetScript(inButton, doGetFileSizeCheckScript(inFileUpload, inCheckSize));
        }

        /// <summary>指定のサイズの動作確認スクリプトを返す</summary>
        /// <param name="inFileUpload">対象のFileUpload</param>
        /// <param name="inCheckSize">チェックするByte数</param>
        /// <returns>スクリプト</returns>
        private string doGetFileSizeCheckScript(FileUpload inFileUpload, long inCheckSize)
        {
            StringBuilder tmpScript = new StringBuilder();
            // Reads the files of the upload control by client ID. No selection, or a file with no
            // name, lets the click go on; only the first file is checked.
            tmpScript.Append(@"var tmpFiles = document.getElementById(""" + inFileUpload.ClientID + @""").files;");
            tmpScript.Append(@"if (tmpFiles.length == 0)");
            tmpScript.Append(@"{return(true);}");
            tmpScript.Append(@"if (!tmpFiles[0].name)");
            tmpScript.Append(@"{return(true);}");
            // Fails only when the size is strictly greater than the limit: with 1048576, a file of
            // exactly 1048576 bytes passes.
            tmpScript.Append(@"if (tmpFiles[0].size > " + inCheckSize.ToString() + ")");
            // The error uses the no-focus modal call and then returns false to stop the click.
            // Building it also sets Include_ModalScript, so the modal library is emitted for this
            // page.
            tmpScript.Append(@"{" + GetShowModalErrorScript_FC("File too large (Max size : " + FileControl.EditFileSize(inCheckSize) + ")", false) + "return(false);}");
            return tmpScript.ToString();
        }

        #endregion

        #region 任意のスクリプトの追加

        /// <summary>ボタンを1回しかクリックできないように設定に加え、空スクリプトに追加スクリプトを設定</summary>
        /// <param name="inButton">対象のControl</param>
        /// <param name="inScript">スクリプト</param>
        public void SetScript(Button inButton, string inScript)
        {
            // The guard is added first and the script is then prepended, so the custom script runs
            // before the guard. A script that returns false leaves the page clickable.
            SetButtonControl(inButton);
            doSetOnClickScript(inButton, inScript);
        }

        /// <summary>ボタンを1回しかクリックできないように設定に加え、空スクリプトに追加スクリプトを設定</summary>
        /// <param name="inButton">対象のControl</param>
        /// <param name="inScript">スクリプト</param>
        public void SetScript(ImageButton inButton, string inScript)
        {
            SetButtonControl(inButton);
            doSetOnClickScript(inButton, inScript);
        }

        /// <summary>ボタンを1回しかクリックできないように設定に加え、空スクリプトに追加スクリプトを設定</summary>
        /// <param name="inButton">対象のControl</param>
        /// <param name="inScript">スクリプト</param>
        public void SetScript(LinkButton inButton, string inScript)
        {
            SetButtonControl(inButton);
            doSetOnClickScript(inButton, inScript);
        }

        #endregion

        #region デバック出力 情報出力 限界値出力 エラー出力 例外 共通

        /// <summary>デバッグログを作成します OverloadList参照</summary>
        /// <param name="inMessage">ユーザー定義ログメッセージ本文</param>
        public virtual void WriteDebugMessage(string inMessage)
        {
            // Uses the request method and raw URL as the sub-module and an empty owner.
            m_BRGLogWriter.WriteLogDebugMessage(GetMyHttpRequestInfo(), string.Empty, inMessage);
        }

        /// <summary>デバッグログを作成します OverloadList参照</summary>
        /// <param name="inSubModule">HTTPリクエスト、SQLリクエストなどログが出力された原因の特定</param>
        /// <param name="inOwnerCD">外部参照されるキー</param>
        /// <param name="inMessage">ユーザー定義ログメッセージ本文</param>
        public virtual void WriteDebugMessage(string inSubModule, string inOwnerCD, string inMessage)
        {
            m_BRGLogWriter.WriteLogDebugMessage(inSubModule, inOwnerCD, inMessage);
        }

        /// <summary>情報追跡用ログを作成します OverloadList参照</summary>
        /// <param name="inMessageCD">リソース用メッセージコードID</param>
        /// <param name="inMessageValues">リソース用置換文字列</param>
        public virtual void WriteInformationMessage(int inMessageCD, params string[] inMessageValues)
        {
            // The public overloads pass no resource object, so the message code is resolved by the
            // writer on its own.
            m_BRGLogWriter.WriteLogInformationMessage(GetMyHttpRequestInfo(), string.Empty, inMessageCD, inMessageValues);
        }

        /// <summary>情報追跡用ログを作成します OverloadList参照</summary>
        /// <param name="inSubModule">HTTPリクエスト、SQLリクエストなどログが出力された原因の特定</param>
        /// <param name="inOwnerCD">外部参照されるキー</param>
        /// <param name="inMessageCD">リソース用メッセージコードID</param>
        /// <param name="inMessageValues">リソース用置換文字列</param>
        public virtual void WriteInformationMessage(string inSubModule, string inOwnerCD, int inMessageCD, params string[] inMessageValues)
        {
            m_BRGLogWriter.WriteLogInformationMessage(inSubModule, inOwnerCD, inMessageCD, inMessageValues);
        }

        /// <summary>限界値出力用ログを作成します OverloadList参照</summary>
        /// <param name="inMessageCD">リソース用メッセージコードID</param>
        /// <param name="inMessageValues">リソース用置換文字列</param>
        public virtual void WriteWarningMessage(int inMessageCD, params string[] inMessageValues)
        {
            m_BRGLogWriter.WriteLogWarningMessage(GetMyHttpRequestInfo(), string.Empty, inMessageCD, inMessageValues);
        }

        /// <summary>限界値出力用ログを作成します OverloadList参照</summary>
        /// <param name="inSubModule">HTTPリクエスト、SQLリクエストなどログが出力された原因の特定</param>
        /// <param name="inOwnerCD">外部参照されるキー</param>
        /// <param name="inMessageCD">リソース用メッセージコードID</param>
        /// <param name="inMessageValues">リソース用置換文字列</param>
        public virtual void WriteWarningMessage(string inSubModule, string inOwnerCD, int inMessageCD, params string[] inMessageValues)
        {
            m_BRGLogWriter.WriteLogWarningMessage(inSubModule, inOwnerCD, inMessageCD, inMessageValues);
        }

        /// <summary>システムエラーログを作成します OverloadList参照</summary>
        /// <param name="inMessageCD">リソース用メッセージコードID</param>
        /// <param name="inMessageValues">リソース用置換文字列</param>
        public virtual void WriteErrorMessage(int inMessageCD, params string[] inMessageValues)
        {
            m_BRGLogWriter.WriteLogErrorMessage(GetMyHttpRequestInfo(), string.Empty, inMessageCD, inMessageValues);
        }

        /// <summary>システムエラーログを作成します OverloadList参照</summary>
        /// <param name="inSubModule">HTTPリクエスト、SQLリクエストなどログが出力された原因の特定</param>
        /// <param name="inOwnerCD">外部参照されるキー</param>
        /// <param name="inMessageCD">リソース用メッセージcodeID</param>
        /// <param name="inMessageValues">リソース用置換文字列</param>
        public virtual void WriteErrorMessage(string inSubModule, string inOwnerCD, int inMessageCD, params string[] inMessageValues)
        {
            m_BRGLogWriter.WriteLogErrorMessage(inSubModule, inOwnerCD, inMessageCD, inMessageValues);
        }

        /// <summary>システム例外ログを作成します 例外メッセージを[Exception Message :~~~]で括ります OverloadList参照</summary>
        /// <param name="inException">例外オブジェクト</param>
        public virtual void WriteExeptionMessage(Exception inException)
        {
            lorrevia.com.Bridge.Common.Resource.BRGResource tmpResource = new lorrevia.com.Bridge.Common.Resource.BRGResource(c_ResourceName);
            // Writes critical message 1001 from the BRGWebForm resource. The request info is
            // passed both as the sub-module and as the first substitution value, followed by the
            // exception text.
            m_BRGLogWriter.WriteLogCriticalMessage(GetMyHttpRequestInfo(), string.Empty, tmpResource, 1001, GetMyHttpRequestInfo(), UserException.GetExceptionMessage(inException));
        }

        /// <summary>システム例外ログを作成します 例外メッセージを[Exception Message :~~~]で括ります OverloadList参照</summary>
        /// <param name="inOwnerCD">外部参照されるキー</param>
        /// <param name="inException">例外オブジェクト</param>
        public virtual void WriteExeptionMessage(string inOwnerCD, Exception inException)
        {
            lorrevia.com.Bridge.Common.Resource.BRGResource tmpResource = new lorrevia.com.Bridge.Common.Resource.BRGResource(c_ResourceName);
            // Same as the overload above, with a caller-given owner key.
            m_BRGLogWriter.WriteLogCriticalMessage(GetMyHttpRequestInfo(), inOwnerCD, tmpResource, 1001, GetMyHttpRequestInfo(), UserException.GetExceptionMessage(inException));
        }

        /// <summary>システム例外ログを作成します 例外メッセージを[Exception Message :~~~]で括ります OverloadList参照</summary>
        /// <param name="inSubModule">HTTPリクエスト、SQLリクエストなどログが出力された原因の特定</param>
        /// <param name="inOwnerCD">外部参照されるキー</param>
        /// <param name="inException">例外オブジェクト</param>
        public virtual void WriteExeptionMessage(string inSubModule, string inOwnerCD, Exception inException)
        {
            lorrevia.com.Bridge.Common.Resource.BRGResource tmpResource = new lorrevia.com.Bridge.Common.Resource.BRGResource(c_ResourceName);
            // The sub-module comes from the caller, but the request info is still the first
            // substitution value.
            m_BRGLogWriter.WriteLogCriticalMessage(inSubModule, inOwnerCD, tmpResource, 1001, GetMyHttpRequestInfo(), UserException.GetExceptionMessage(inException));
        }

        #region 内部用関数

        /// <summary>デバッグログ 引数１</summary>
        /// <param name="inMessage">ユーザー定義ログメッセージ本文</param>
        private void doWriteDebugMessage(string inMessage)
        {
            m_BRGLogWriter.WriteLogDebugMessage(GetMyHttpRequestInfo(), string.Empty, inMessage);
        }

        /// <summary>情報追跡ログ 引数１以上</summary>
        /// <param name="inMessageCD">リソース用メッセージCD</param>
        /// <param name="inMessageValues">リソース用置換文字列</param>
        private void doWriteInformationMessage(int inMessageCD, params string[] inMessageValues)
        {
            lorrevia.com.Bridge.Common.Resource.BRGResource tmpResource = new lorrevia.com.Bridge.Common.Resource.BRGResource(c_ResourceName);
            // The private helpers pass the BRGWebForm resource explicitly, so their codes, such as
            // 4001, 6010, 6020 and 6030, are looked up there.
            m_BRGLogWriter.WriteLogInformationMessage(GetMyHttpRequestInfo(), string.Empty, tmpResource, inMessageCD, inMessageValues);
        }

        /// <summary>限界値出力ログ 引数１以上</summary>
        /// <param name="inMessageCD">リソース用メッセージCD</param>
        /// <param name="inMessageValues">リソース用置換文字列</param>
        private void doWriteWarningMessage(int inMessageCD, params string[] inMessageValues)
        {
            lorrevia.com.Bridge.Common.Resource.BRGResource tmpResource = new lorrevia.com.Bridge.Common.Resource.BRGResource(c_ResourceName);
            m_BRGLogWriter.WriteLogWarningMessage(GetMyHttpRequestInfo(), string.Empty, tmpResource, inMessageCD, inMessageValues);
        }

        /// <summary>システムエラーログ 引数１以上</summary>
        /// <param name="inMessageCD">リソース用メッセージCD</param>
        /// <param name="inMessageValues">リソース用置換文字列</param>
        private void doWriteErrorMessage(int inMessageCD, params string[] inMessageValues)
        {
            lorrevia.com.Bridge.Common.Resource.BRGResource tmpResource = new lorrevia.com.Bridge.Common.Resource.BRGResource(c_ResourceName);
            m_BRGLogWriter.WriteLogErrorMessage(GetMyHttpRequestInfo(), string.Empty, tmpResource, inMessageCD, inMessageValues);
        }

        #endregion

        #region Httpリクエストの内容の文字列を取得して返す

        /// <summary>Httpリクエストの内容の文字列</summary>
        /// <returns>Httpリクエストの内容の文字列</returns>
        public string GetMyHttpRequestInfo()
        {
            return GetHttpRequestInfo(this);
        }

        /// <summary>Httpリクエストの内容の文字列を取得して返す</summary>
        /// <param name="inWebFormBase">対象のWebFormBase</param>
        /// <returns>Httpリクエストの内容の文字列</returns>
        public static string GetHttpRequestInfo(WebFormBase inWebFormBase)
        {
            // A null Request gives an empty string. Otherwise the result is the verb, a slash,
            // then the raw URL; since RawUrl begins with a slash, a GET for /Orders/List.aspx?id=1
            // gives GET//Orders/List.aspx?id=1.
            if (inWebFormBase.Request == null)
            {
                return string.Empty;
            }
            else
            {
                return inWebFormBase.Request.RequestType + "/" + inWebFormBase.Request.RawUrl;
            } 
        }

        #endregion

        #endregion

        #region BCL常設画面へのHyperLink

        /// <summary>BadRequestへ遷移</summary>
        public void RedirectBadRequest()
        {
            // Each target URL comes from the configuration singleton, and each redirect ends the
            // request.
            INIWebEnvironments tmpINIWebEnvironments = INIWebEnvironments.GetInstance();
            Redirect(tmpINIWebEnvironments.URL_BadRequest);
        }

        /// <summary>AccessError ログイン画面遷移など</summary>
        public void RedirectAccessError()
        {
            INIWebEnvironments tmpINIWebEnvironments = INIWebEnvironments.GetInstance();
            Redirect(tmpINIWebEnvironments.URL_AccessError);
        }

        /// <summary>Maintenance メンテナンス中画面遷移など</summary>
        public void RedirectMaintenance()
        {
            INIWebEnvironments tmpINIWebEnvironments = INIWebEnvironments.GetInstance();
            Redirect(tmpINIWebEnvironments.URL_Maintenance);
        }

        /// <summary>NotFoundへ遷移</summary>
        public void RedirectNotFound()
        {
            INIWebEnvironments tmpINIWebEnvironments = INIWebEnvironments.GetInstance();
            Redirect(tmpINIWebEnvironments.URL_NotFound);
        }

        /// <summary>Errorへ遷移</summary>
        public void RedirectError()
        {
            INIWebEnvironments tmpINIWebEnvironments = INIWebEnvironments.GetInstance();
            Redirect(tmpINIWebEnvironments.URL_ApplicationError);
        }

        /// <summary>BCLTopへ遷移</summary>
        public void RedirectBCLTop()
        {
            // Reads the top URL through INIInstance, the same property Page_Load uses for its
            // other settings.
            Redirect(INIWebEnvironments.INIInstance.URL_BCLTop);
        }

        #endregion

        #endregion

        #endregion

        #endregion

        #region モーダルメッセージの種類

        /// <summary>モーダルメッセージの種類</summary>
        public enum ModalMessageTypeCode : int
        {
            /// <summary>Information</summary>
            Information = 100,
            /// <summary>Warning</summary>
            Warning = 200,
            /// <summary>Error</summary>
            Error = 300,
        }

        #endregion
    }
}
