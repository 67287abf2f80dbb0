namespace lorrevia.com.UCS.Common
{
    /// <summary>
    /// 製品バージョン
    /// </summary>
    public static class Version
    {
        /// <summary>
        /// 固定バージョン（ゼロ埋め6桁 "MMmmrr"。MNTBase.WatcherVersionGroup が文字列比較し、
        /// INILB4ModuleInfo4Upload が @UCSVersion として int.Parse する）
        /// </summary>
        public const string VersionFixString = "011900";

        /// <summary>
        /// 固定バージョン短縮表記（%Version6% / %Version% の置換値）
        /// </summary>
        public const string VersionFixShortString = "1.19";
    }
}
