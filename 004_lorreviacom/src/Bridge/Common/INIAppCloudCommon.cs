using lorrevia.com.Bridge.Common;

namespace lorrevia.com.Bridge.Common {
    /// <summary>
    /// APPクラウド構成情報
    /// <remarks>
    /// ストア名 : APPCLOUDCOMMON
    /// </remarks>
    /// <list type="table">
    ///   <listheader>
    ///     <term>Position</term>
    ///     <description>Contents</description>
    ///   </listheader>
    ///   <item>
    ///     <term>MyAppCloudCD</term>
    ///     <description>APPクラウドCD</description>
    ///   </item>
    ///   <item>
    ///     <term>MyAuthGateFQDN</term>
    ///     <description>認証ゲートのFQDN</description>
    ///   </item>
    ///   <item>
    ///     <term>MyAuthGatePort</term>
    ///     <description>認証ゲートのポート番号</description>
    ///   </item>
    ///   <item>
    ///     <term>AppClouds</term>
    ///     <description>APPクラウド数分の構成情報</description>
    ///   </item>
    /// </list>
    /// </summary>
    public class INIAppCloudCommon {
        /// <summary>
        /// ストア名
        /// </summary>
        private const string c_StoreName = "APPCLOUDCOMMON";
        /// <summary>
        /// 構成情報格納オブジェクト
        /// </summary>
        private static INIStore s_INIStore;
        /// <summary>
        /// CD : 自クラウドCD
        /// </summary>
        private const string c_MyAppCloudCD = "MyAppCloudCD";
        /// <summary>
        /// 内部保持用
        /// </summary>
        private static string s_MyAppCloudCD;
        /// <summary>
        /// CD : 認証ゲートのFQDN
        /// </summary>
        private const string c_MyAuthGateFQDN = "MyAuthGateFQDN";
        /// <summary>
        /// 内部保持用
        /// </summary>
        private static string s_MyAuthGateFQDN;
        /// <summary>
        /// CD : 認証ゲートのポート
        /// </summary>
        private const string c_MyAuthGatePort = "MyAuthGatePort";
        /// <summary>
        /// 内部保持用
        /// </summary>
        private static int s_MyAuthGatePort;
        /// <summary>
        /// 自クラウド構成情報のキャッシュ
        /// </summary>
        private static INIAppCloud s_MyAppCloud;
        /// <summary>
        /// CD : APPクラウド数分の構成用CSV情報
        /// </summary>
        private const string c_AppClouds = "AppClouds";
        /// <summary>
        /// 内部保持用
        /// </summary>
        private static INIAppCloud[] s_AppClouds;
        /// <summary>
        /// 自クラウドCD
        /// </summary>
        public static string MyAppCloudCD {
            get {
                return s_MyAppCloudCD;
            }
        }

        /// <summary>
        /// 自クラウドID
        /// </summary>
        public static string MyAppCloudID {
            get {
                return Code_CloudCD.GetID(s_MyAppCloudCD);
            }
        }

        /// <summary>
        /// 認証ゲートのFQDN
        /// </summary>
        public static string MyAuthGateFQDN {
            get {
                return s_MyAuthGateFQDN;
            }
        }

        /// <summary>
        /// 認証ゲートのポート
        /// </summary>
        public static int MyAuthGatePort {
            get {
                return s_MyAuthGatePort;
            }
        }

        /// <summary>
        /// 自分のApp構成情報
        /// </summary>
        /// <returns>見つからない場合は例外</returns>
        public static INIAppCloud MyAppCloud {
            get {
                if (s_MyAppCloud == null) {
                    // Looked up on first access and then cached; doLoad clears the cache, so the
                    // entry is looked up again after a Refresh or Reload.
                    s_MyAppCloud = GetAppCloud(s_MyAppCloudCD);
                    if (s_MyAppCloud == null) {
                        // A missing own cloud is an error here, although GetAppCloud itself
                        // returns null.
                        throw new UserException("MyAppCloud Not Found : " + s_MyAppCloudCD);
                    }
                }
                return s_MyAppCloud;
            }
        }

        /// <summary>
        /// Appクラウド構成情報の最新情報
        /// </summary>
        public static INIAppCloud[] AppClouds {
            get {
                return s_AppClouds;
            }
        }
        /// <summary>
        /// Appクラウド構成情報の取得
        /// </summary>
        /// <param name="inAppCloudCD">App Cloud CD</param>
        /// <returns>指定されたCDにマッチした構成情報、見つからない場合は、null</returns>
        public static INIAppCloud GetAppCloud(string inAppCloudCD) {
            // Lower-cased to match the normalized codes; a null argument throws here.
            string aCD = inAppCloudCD.ToLower();
            // A linear scan that returns the first match, so if a code appears twice the earlier
            // entry wins.
            foreach(INIAppCloud aAppCloudConfig in s_AppClouds) {
                if (aAppCloudConfig.AppCloudCD == aCD) {
                    return aAppCloudConfig;
                }
            }
            return null;
        }

        /// <summary>
        /// 静的構成情報の初期化
        /// </summary>
        static INIAppCloudCommon() {
            // Runs on first use of the class; if it throws, the type cannot be used later in the
            // process.
            Reload();
        }

        /// <summary>
        /// 内容再ロード
        /// </summary>
        public static void Reload() {
            // Builds a new store with the not-found exception disabled, so a missing store or
            // generation gives the defaults below instead of failing.
            s_INIStore = new INIStore("INIAppCloudCommon", Code_OwnerCD.GetID(BRGEnvironments.BridgeSystemCD), c_StoreName, false);
            doLoad();
        }
        /// <summary>
        /// 内容再ロード
        /// </summary>
        private static void doLoad() {
            s_MyAppCloud = null;
            // "mercury" is the default when no value is stored; the value is lower-cased before it
            // is checked.
            s_MyAppCloudCD = s_INIStore[c_MyAppCloudCD].GetStringSingleValue("mercury").ToLower();
            // Check overwrites s_MyAppCloudCD with its normalized form, so a failure message can
            // show the changed value.
            if (Code_CloudCD.Check(s_MyAppCloudCD, out s_MyAppCloudCD) != 0) {
                throw new UserException("Invalid MyAppCloudCD : " + s_MyAppCloudCD);
            }
            s_MyAuthGateFQDN = s_INIStore[c_MyAuthGateFQDN].GetStringSingleValue("127.0.0.1");
            // Read as a string so that a bad value can be reported as written; the default is
            // "80".
            string aTmpStr = s_INIStore[c_MyAuthGatePort].GetStringSingleValue("80");
            if (!CheckMethod.IsServerPort(aTmpStr, out s_MyAuthGatePort)) {
                throw new UserException("Invalid MyAuthGatePort : " + aTmpStr);
            }
            // The full list is built first and assigned only at the end, so a bad entry throws
            // before s_AppClouds changes.
            System.Collections.Generic.List<INIAppCloud> aCollection = new System.Collections.Generic.List<INIAppCloud>();
            foreach(string aParams in s_INIStore[c_AppClouds].Params) {
                aCollection.Add(new INIAppCloud(aParams));
            }
            s_AppClouds = aCollection.ToArray();
        }
        /// <summary>
        /// INIAppCloudCommonの再取得
        /// </summary>
        public static void Refresh() {
            // Reloads only when the store says its data changed, which avoids parsing the same
            // data again.
            if (s_INIStore.Refresh()) {
                // 更新が発生したとき
                doLoad();
            }
        }
    }
}
