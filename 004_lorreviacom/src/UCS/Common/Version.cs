namespace lorrevia.com.UCS.Common
{
    /// <summary>
    /// UCSのバージョン情報
    /// </summary>
    public class Version
    {
        /// <summary>
        /// 固定長のバージョン文字列(メジャー・マイナー・ビルドを各2桁、例 3.9.0.0 → "030900")
        /// </summary>
        public static string VersionFixString
        {
            get
            {
                System.Version wVersion = typeof(Version).Assembly.GetName().Version;
                return wVersion.Major.ToString("00") + wVersion.Minor.ToString("00") + wVersion.Build.ToString("00");
            }
        }
    }
}
