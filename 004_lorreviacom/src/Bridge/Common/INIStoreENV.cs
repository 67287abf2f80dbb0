/*
 * Holds store-gate client settings as static fields loaded from SmallStoreENV.ini, which sits in
 * the folder BRGEnvironments gives for BridgeSystemCD. The static constructor calls Reload, which
 * builds the INIFile and copies each key into its backing field through doLoad, with a built-in
 * fallback value for each key. Each public setter raises its own change flag only when the value
 * differs. Save then writes just the flagged keys, saves the file and clears every flag. Refresh
 * rereads only when the INIFile reports a change, and WebServiceRetryRetryIntervalMilliseconds
 * derives a randomized wait from three of the loaded settings.
 */
using System;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// ストアゲートクライアント用 環境設定ファイル
    /// </summary>
    public class INIStoreENV
    {
        /// <summary>
        /// ファイル名
        /// </summary>
        private const string c_FileName = "SmallStoreENV.ini";

        /// <summary>
        /// 設定ファイル
        /// </summary>
        private static INIFile s_INIFile;
        /// <summary>
        /// 設定ファイルへのアクセス
        /// <para>※ ストアゲートクライアントでの参照可能なプロパティを提供します。</para>
        /// </summary>
        public static INIFile INIFile { get { return s_INIFile; } }

        /// <summary>
        /// staticコンストラクタ
        /// <para>※ 現在設定されている値で INIファイルを構成します。</para>
        /// </summary>
        static INIStoreENV()
        {
            // INIファイルを初期化
            Reload();
            // INIファイルが存在しない場合はすべてのプロパティ値でINIファイル生成
            if (!s_INIFile.INIAttribute.Exists)
            {
                // No change flag is set at this point, because doLoad assigns the backing fields
                // directly rather than through the setters. Save therefore sets no key through
                // SetStringSingleValue or SetIntSingleValue and only calls INIFile.Save.
                Save();
            }
        }

        /// <summary>
        /// 反映
        /// <para>※ INIファイルを初期化 &amp; プロパティ値を INIファイルの内容で反映</para>
        /// </summary>
        public static void Reload()
        {
            // A new INIFile replaces the previous one on every call, so an instance a caller
            // obtained earlier through the INIFile property is no longer the one this class reads
            // or saves.
            BRGEnvironments Envs = new BRGEnvironments(BRGEnvironments.BridgeSystemCD);
            s_INIFile = new INIFile(Envs.INIFileFolderPath, c_FileName
                                 ,false/* UTF8Encode */,false/* IncludeBOM */);
            // Change flags are not cleared here: a key set before Reload stays flagged, and a
            // later Save writes the reloaded value for that key.
            doLoad();
        }

        /// <summary>
        /// 更新反映
        /// </summary>
        public static void Refresh()
        {
            // When INIFile.Refresh returns false, the fields keep their current values, including
            // any unsaved changes made through the setters.
            if (!s_INIFile.Refresh()) return;
            doLoad();
        }

        /// <summary>
        /// プロパティ値初期化 &lt;-- INIファイル
        /// </summary>
        private static void doLoad()
        {
            // Each read passes a fallback value: site name BRGStoreGate, timeout 30000 ms, one
            // retry, a 500 ms base and a random factor from 2 to 10.
            s_StoreGateSiteName = s_INIFile[c_StoreGateSiteName]
                               .GetStringSingleValue("BRGStoreGate");

            s_WebServiceTimeoutMillisecond = s_INIFile[c_WebServiceTimeoutMillisecond]
                               .GetIntSingleValue(30000);

            s_WebServiceRetryCount = s_INIFile[c_WebServiceRetryCount]
                               .GetIntSingleValue(1);

            s_WebServiceRetryBaseMilliseconds = s_INIFile[c_WebServiceRetryBaseMilliseconds]
                               .GetIntSingleValue(500);

            s_WebServiceRetryRandomMinimumValue = s_INIFile[c_WebServiceRetryRandomMinimumValue]
                               .GetIntSingleValue(2);

            s_WebServiceRetryRandomMaximumValue = s_INIFile[c_WebServiceRetryRandomMaximumValue]
                               .GetIntSingleValue(10);
        }

        /// <summary>
        /// プロパティ値設定 --> INIファイル
        /// </summary>
        public static void Save()
        {
            // Only keys whose setter saw a different value are written, so keys never changed in
            // this process keep whatever the file already holds.
            if (s_UpdatedStoreGateSiteName)
            {
                s_INIFile[c_StoreGateSiteName]
                    .SetStringSingleValue(s_StoreGateSiteName);
            }

            if (s_UpdatedWebServiceTimeoutMillisecond)
            {
                s_INIFile[c_WebServiceTimeoutMillisecond]
                    .SetIntSingleValue(s_WebServiceTimeoutMillisecond);
            }
            if (s_UpdatedWebServiceRetryCount)
            {
                s_INIFile[c_WebServiceRetryCount]
                    .SetIntSingleValue(s_WebServiceRetryCount);
            }
            if (s_UpdatedWebServiceRetryBaseMilliseconds)
            {
                s_INIFile[c_WebServiceRetryBaseMilliseconds]
                    .SetIntSingleValue(s_WebServiceRetryBaseMilliseconds);
            }
            if (s_UpdatedWebServiceRetryRandomMinimumValue)
            {
                s_INIFile[c_WebServiceRetryRandomMinimumValue]
                    .SetIntSingleValue(s_WebServiceRetryRandomMinimumValue);
            }
            if (s_UpdatedWebServiceRetryRandomMaximumValue)
            {
                s_INIFile[c_WebServiceRetryRandomMaximumValue]
                    .SetIntSingleValue(s_WebServiceRetryRandomMaximumValue);
            }

            // If this call throws, the flag resets below are skipped and the same keys are written
            // again on the next Save.
            s_INIFile.Save(BRGEnvironments.BridgeSystemCD);

            // Flags are reset only after the file save returns, which marks the in-memory values
            // as matching the file.
            s_UpdatedStoreGateSiteName = false;
            s_UpdatedWebServiceTimeoutMillisecond = false;
            s_UpdatedWebServiceRetryCount = false;
            s_UpdatedWebServiceRetryBaseMilliseconds = false;
            s_UpdatedWebServiceRetryRandomMinimumValue = false;
            s_UpdatedWebServiceRetryRandomMaximumValue = false;
        }




        /// <summary>
        /// ストア名（ウェブ サイト名）
        /// </summary>
        private const string c_StoreGateSiteName = "StoreGateSiteName";

        /// <summary>
        /// ストア名（ウェブ サイト名）
        /// </summary>
        private static string s_StoreGateSiteName;
        /// <summary>
        /// ストア名（ウェブ サイト名）
        /// </summary>
        public static string StoreGateSiteName
        {
            get { return s_StoreGateSiteName; }
            // Assigning the current value leaves the flag untouched. Setting a new value and then
            // restoring the original still leaves the flag true, so the key is written anyway.
            set { if (s_StoreGateSiteName != value) {
                      s_StoreGateSiteName = value; s_UpdatedStoreGateSiteName = true; } }
        }
        /// <summary>
        /// StoreGateSiteName の 変更有無
        /// </summary>
        private static bool s_UpdatedStoreGateSiteName = false;




        /// <summary>
        /// WebService接続時のタイムアウト設定（ミリセカンド）
        /// </summary>
        private const string c_WebServiceTimeoutMillisecond = "WebServiceTimeoutMillisecond";

        /// <summary>
        /// WebService接続時のタイムアウト設定（ミリセカンド）
        /// </summary>
        private static int s_WebServiceTimeoutMillisecond;
        /// <summary>
        /// WebService接続時のタイムアウト設定（ミリセカンド）
        /// <para>INIファイルに値がない場合は 30,000ms(30秒) で初期化する</para>
        /// </summary>
        public static int WebServiceTimeoutMillisecond
        {
            get { return s_WebServiceTimeoutMillisecond; }
            // Same rule as StoreGateSiteName: the flag is raised only when the new value differs
            // from the stored one.
            set { if (s_WebServiceTimeoutMillisecond != value) {
                      s_WebServiceTimeoutMillisecond = value; s_UpdatedWebServiceTimeoutMillisecond = true; } }
        }
        /// <summary>
        /// WebServiceTimeoutMillisecond の 変更有無
        /// </summary>
        private static bool s_UpdatedWebServiceTimeoutMillisecond = false;




        /// <summary>
        /// WebServiceリトライ時の回数
        /// </summary>
        private const string c_WebServiceRetryCount = "WebServiceRetryCount";

        /// <summary>
        /// WebServiceリトライ時の回数
        /// </summary>
        private static int s_WebServiceRetryCount;
        /// <summary>
        /// WebServiceリトライ時の回数
        /// </summary>
        public static int WebServiceRetryCount
        {
            // The interval getter below does not read this count.
            get { return s_WebServiceRetryCount; }
            set { if (s_WebServiceRetryCount != value) {
                      s_WebServiceRetryCount = value; s_UpdatedWebServiceRetryCount = true; } }
        }
        /// <summary>
        /// WebServiceRetryCount の 変更有無
        /// </summary>
        private static bool s_UpdatedWebServiceRetryCount = false;




        /// <summary>
        /// 乱数生成用インスタンス
        /// </summary>
        private static System.Random s_Random;

        /// <summary>
        /// WebServiceリトライ間隔の基本となるミリ秒数
        /// </summary>
        private const string c_WebServiceRetryBaseMilliseconds = "WebServiceRetryBaseMilliseconds";

        /// <summary>
        /// WebServiceリトライ間隔の基本となるミリ秒数
        /// </summary>
        private static int s_WebServiceRetryBaseMilliseconds;
        /// <summary>
        /// WebServiceリトライ間隔の基本となるミリ秒数
        /// </summary>
        public static int WebServiceRetryBaseMilliseconds
        {
            get { return s_WebServiceRetryBaseMilliseconds; }
            set
            {
                if (s_WebServiceRetryBaseMilliseconds != value)
                {
                    // A changed base affects every interval read after it. For example, base 1000
                    // with factors 2 to 10 gives 2000 to 10000 ms.
                    s_WebServiceRetryBaseMilliseconds = value; s_UpdatedWebServiceRetryBaseMilliseconds = true;
                }
            }
        }
        /// <summary>
        /// WebServiceRetryBaseMilliseconds の 変更有無
        /// </summary>
        private static bool s_UpdatedWebServiceRetryBaseMilliseconds = false;




        /// <summary>
        /// リトライ間隔乱数下限値
        /// </summary>
        private const string c_WebServiceRetryRandomMinimumValue = "WebServiceRetryRandomMinimumValue";

        /// <summary>
        /// リトライ間隔乱数下限値
        /// </summary>
        private static int s_WebServiceRetryRandomMinimumValue;
        /// <summary>
        /// リトライ間隔乱数下限値
        /// </summary>
        public static int WebServiceRetryRandomMinimumValue
        {
            get { return s_WebServiceRetryRandomMinimumValue; }
            set
            {
                // The minimum and maximum are not compared against each other here; their order
                // matters only in the interval getter.
                if (s_WebServiceRetryRandomMinimumValue != value)
                {
                    s_WebServiceRetryRandomMinimumValue = value; s_UpdatedWebServiceRetryRandomMinimumValue = true;
                }
            }
        }
        /// <summary>
        /// WebServiceRetryRandomMinimumValue の 変更有無
        /// </summary>
        private static bool s_UpdatedWebServiceRetryRandomMinimumValue = false;




        /// <summary>
        /// リトライ間隔乱数上限値
        /// </summary>
        private const string c_WebServiceRetryRandomMaximumValue = "WebServiceRetryMaximumValue";

        /// <summary>
        /// リトライ間隔乱数上限値
        /// </summary>
        private static int s_WebServiceRetryRandomMaximumValue;
        /// <summary>
        /// リトライ間隔乱数上限値
        /// </summary>
        public static int WebServiceRetryRandomMaximumValue
        {
            get { return s_WebServiceRetryRandomMaximumValue; }
            set
            {
                if (s_WebServiceRetryRandomMaximumValue != value)
                {
                    s_WebServiceRetryRandomMaximumValue = value; s_UpdatedWebServiceRetryRandomMaximumValue = true;
                }
            }
        }
        /// <summary>
        /// WebServiceRetryRandomMaximumValue の 変更有無
        /// </summary>
        private static bool s_UpdatedWebServiceRetryRandomMaximumValue = false;




        /// <summary>
        /// WebServiceリトライ時の間隔（ミリセカンド）
        /// </summary>
        public static int WebServiceRetryRetryIntervalMilliseconds
        {
            // The Random instance is created on the first read and reused for every later
            // interval, so successive calls draw from one sequence.
            get
            {
                // インスタンス生成
                if (s_Random == null) s_Random = new System.Random();

                // Next excludes its upper bound, hence the +1 that makes the maximum inclusive.
                // With defaults 2 and 10 and a 500 ms base, the result is one of 1000, 1500 … 5000
                // ms. Random.Next throws ArgumentOutOfRangeException when the minimum exceeds
                // maximum + 1, and equal minimum and maximum always give minimum × base.
                return s_Random.Next(WebServiceRetryRandomMinimumValue, WebServiceRetryRandomMaximumValue + 1) * WebServiceRetryBaseMilliseconds;
            }
        }

    }
}
