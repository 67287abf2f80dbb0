using lorrevia.com.Bridge.Common;

namespace lorrevia.com.Bridge.Rest {
    /// <summary>
    /// RestClient構成情報
    /// <remarks>
    /// ファイル名 : BRGRestClient.ini
    /// </remarks>
    /// <list type="table">
    ///   <listheader>
    ///     <term>Keyword</term>
    ///     <description>Params Contents</description>
    ///   </listheader>
    ///   <item>
    ///     <term>ClientTimeoutMilliseconds</term>
    ///     <description>クライアントタイムアウト値(Milliseconds)</description>
    ///   </item>
    /// </list>
    /// </summary>
    public class INIRestClient {
        /// <summary>
        /// INIファイル名
        /// </summary>
        private const string c_FileName = "BRGRestClient.ini";
        /// <summary>
        /// キーワード : クライアントタイムアウト値(Milliseconds)
        /// </summary>
        private const string c_ClientTimeoutMilliseconds = "ClientTimeoutMilliseconds";
        /// <summary>
        /// INIファイル
        /// </summary>
        public static INIFile INIFile { get; private set; }
        /// <summary>
        /// クライアントタイムアウト値(Milliseconds)
        /// </summary>
        public static int ClientTimeoutMilliseconds { get; private set; }
        /// <summary>
        /// 静的構成情報の初期化
        /// </summary>
        static INIRestClient() {
            // Runs once, on first use of the class, so the INI file is read before any client
            // takes the default timeout.
            Reload();
        }
        /// <summary>
        /// 構成情報の再ロード
        /// </summary>
        public static void Reload() {
            // The last argument is passed as false to the INIFile constructor.
            INIFile = new INIFile(new BRGEnvironments(BRGEnvironments.BridgeSystemCD).INIFileFolderPath, c_FileName, false);
            // Falls back to 60000 ms, which is 60 seconds, when the key gives no value.
            ClientTimeoutMilliseconds = INIFile[c_ClientTimeoutMilliseconds].GetIntSingleValue(60000);
        }
    }
}
