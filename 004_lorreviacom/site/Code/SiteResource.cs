using lorrevia.com.Bridge.Common;

namespace lorrevia.com.Site
{
    /// <summary>
    /// 例サイトのリソース（埋め込み名 lorrevia.com.Site.Site.resources）
    /// </summary>
    public class SiteResource : ResourceBase
    {
        /// <summary>例サイトのシステム区分（ログ用）</summary>
        public const string c_SystemCD = "SITE";

        /// <summary>
        /// 新規インスタンスの初期化
        /// </summary>
        public SiteResource()
            : base("Site")
        {
        }
    }
}
