using lorrevia.com.Bridge.Common;

namespace LB4ModuleInfo
{
    /// <summary>
    /// 本プログラムのメッセージリソース（LB4ModuleInfo.resx）にアクセスするクラス。
    /// </summary>
    public class LB4ModuleInfoResource : ResourceBase
    {
        /// <summary>
        /// 本クラスのインスタンスを生成します。リソース名は本プログラムのアセンブリ名です。
        /// </summary>
        public LB4ModuleInfoResource()
            : base(typeof(LB4ModuleInfoResource).Assembly)
        {
        }
    }
}
