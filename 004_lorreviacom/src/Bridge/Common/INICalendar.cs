/*
 * Loads calendar records from an INI-style store and keeps them as a dictionary that maps each
 * record's keyword to the Holidays parsed from that record's parameters. A shared instance is
 * built lazily under a process-wide mutex. Static helpers read or write the store's raw strings.
 * Reload and Refresh rebuild the dictionary in place.
 */
using System.Collections.Generic;

namespace lorrevia.com.Bridge.Common {
	/// <summary>
	/// 休日情報を扱います。
	/// </summary>
    public class INICalendar {
        #region 螳壽焚螳夂ｾｩ
        /// <summary>邨ｱ蜷医せ繝医い蜷・/summary>
        private const string c_AppName = "BRGStoreCom";
        /// <summary>讀懈渊蠑墓┏蜷・/summary>
        private const string c_StoreName = "CALENDARVALUES";
        #endregion

        /// <summary>DAT蜿門ｾ嵜ネ繝輔ぃ繧､繝ｫ蜻ｯ縺ｴ蜀帷匱縺ｭ諡悟ｸ窮桷謖吩ｬ緘ｧ</summary>
        private INIStore m_INIStore;

        #region 蜿門ｾ嵜ｿ螳壽焚繝輔ぅ繝ｼ繝ｫ繝讀懈渊</history>
        /// <summary>
        /// Builds a throwaway instance. When its store reports StoreCDNotFound, it loads, saves
        /// under BridgeSystemCD, and then reopens, so the strings returned come from the saved
        /// store.
        /// </summary>
        public static string[] GetINIStrings() {
            INICalendar wInfo = new INICalendar();
            if(wInfo.m_INIStore.StoreCDNotFound) {
                wInfo.doLoadHolidays();
                wInfo.m_INIStore.Save(BRGEnvironments.BridgeSystemCD);
                wInfo = new INICalendar();
            }
            return wInfo.m_INIStore.INIRecordStrings;
        }
        #endregion

        #region 譖ｴ譁ｰ蟷ｴ蜿門ｾ嵜Ｊ窪ｿ螳壼昇蟷ｴ蜿門ｾ停ｳ譁ｰ</history>
        /// <summary>
        /// The shared instance keeps its current dictionary until Reload or Refresh is called on
        /// it.
        /// </summary>
        public static void SaveINIStrings(string[] inINIStrings) {
            INICalendar wInfo = new INICalendar();
            wInfo.m_INIStore.Save_INIStrings(inINIStrings);
        }
        #endregion

        #region 蜿門ｾ夲ｽ肴・
        private static INICalendar s_INICalendar;

        /// <summary>
        /// 讀懈渊蠑擾ｽ伝NIRecord逡ｪ蜿キ縺｡蜿門ｾ暦署JION譚・ｻ冶｡梧價蜻ｹ禚簡｡｣
        /// 逡ｪ蜿キ譛牙柑謨ｰ 0 ・・・ﾛ・仙ｹ ﾚ・ｦ・倩ｳ歓・盃蠅ｫ柏・ｸ・螻ｱ謦ｰ菴器KeywordParameters[i]
        /// </summary>
        public static INICalendar INIInstance {
            get {
                // Double-checked creation: the outer test skips the mutex once the field is set,
                // and the inner test keeps a second waiter from building another instance.
                if(s_INICalendar == null) {
                    using(new WaitMutex("lorrevia.com.Bridge.Common.INICalendar.GetInstance", WaitMutex.MutexRangeCode.Process)) {
                        if(s_INICalendar == null) {
                            INICalendar wLoadHolidays = new INICalendar();
                            wLoadHolidays.doLoadHolidays();
                            // Assigned only after doLoadHolidays finishes, so the field holds an
                            // instance whose dictionary is already filled.
                            s_INICalendar = wLoadHolidays;
                        }
                    }
                }
                return s_INICalendar;
            }
        }
        public static INICalendar GetInstance() {
            return INIInstance;
        }
        #endregion

        /// <summary>讀懈渊蠑墓・</summary>
        private INICalendar() {
            // Only the store is opened here, and m_HolidaysDictionary stays null until
            // doLoadHolidays runs.
            m_INIStore = doINIStoreCreate();
        }
        /// <summary>蜀崎を霎ｼ</summary>
        public void Reload() {
            m_INIStore = doINIStoreCreate();
            doLoadHolidays();
        }
        /// <summary>
        /// The owner ID comes from BridgeSystemCD, so the records read depend on that system code.
        /// </summary>
        private INIStore doINIStoreCreate() {
            //誉ｾ蜷医せ繝医い蜷・| 逡ｪ蜿キ    | 讀懈渊蠑墓┏蜷・          |蝗ｺ螳壼､ｧ譁・ｭ・    |蜿門ｾ嵜ｿ蜻雁娯告コｿ肖ｩ讀懈渊蠑・         |蜿門ｾ嵜ｿ蜻雁怖菩エｩ諛・
            //BRGStoreCom|  1縲・9縲荊CALENDARVALUES蜈・け 縲・    蜈・け 縲肴立縲柏讀懈渊蠑墓┏蜷・            |陷･譁・ｭ・
            return new INIStore(c_AppName, Code_OwnerCD.GetID(BRGEnvironments.BridgeSystemCD), c_StoreName, false, false);
        }
        /// <summary>譖ｴ譁ｰ</summary>
		public void Refresh()
		{
			// A false result leaves the existing dictionary untouched. Only a true result triggers
			// a rebuild.
			if(! m_INIStore.Refresh()) {
                return;
            }
            doLoadHolidays();
        }

        #region 蜿門ｾ嵜ｿ雁娯・・ｯ蜴可ｨ鞘諒ｦDictionary<TKey, TValue>・・└・ｰ髦ｪ拷慨諠ｃ・ｿ隹賤慶・

        /// <summary>蜿門ｾ嵜ｿ雁娯・・ｯ蜴可ｨ鞘諒ｦDictionary<TKey, TValue>・云Fgeneric);</summary>
        public Dictionary<string, Holidays[]> m_HolidaysDictionary = null;
        #endregion
        #region 蜿門ｾ杖ublic Holidays[] GetHolidays(string inYYYY)/<summary>蜀崎を霎ｼ</summary>
        public Holidays[] GetHolidays(string inYYYY) {
            // Reading the field once means a rebuild that swaps the reference cannot change the
            // dictionary between ContainsKey and the lookup.
            Dictionary<string, Holidays[]> wHolidaysDictionary = m_HolidaysDictionary;
            if(wHolidaysDictionary.ContainsKey(inYYYY)) {
                return wHolidaysDictionary[inYYYY];
            }
            // A year with no matching keyword gets an empty array, not null.
            return new Holidays[] {};
        }
        #endregion
        
        #region 菴堺ｻ寢rivate static void doLoadHolidays()/<summary>雋ｩ窶ｻ隴・・ｪ樊･｡蟷ｴ・ゅヤ蟾厄ｾ｣蝙｣・

        /// <summary>雋ｩ窶ｻ隴鯉ｼ・紫HolidayCode 隰趣ｿｽ隴・・ｪ樊･｡陷趣ｽ｣陋ｻ蟑・筈・薙・
        /// 譏､・ｳ隴厄ｽｯ髫穂ｼ懈｡・ｲｽ・ｾ陜暦ｼｺ陟募､懶ｽ・☆・[ｱ隲・回陷行掴・玖｢帶ｺｯ・ｶｹ諢丞・蟷ｴ隴・・ｪ・怐nstance邵ｺ・後ｆ邵ｺ・ｴ邵ｺ貅假ｽ・
        /// </summary>
        private void doLoadHolidays() {
			// The dictionary is filled in a local and published at the end, so readers see either
			// the old or the new one whole.
			Dictionary<string, Holidays[]> wHolidaysDictionary = new Dictionary<string, Holidays[]>();
            foreach(INIRecord wINIRecord in m_INIStore.INIRecords) {
                List<Holidays> wHolidaysList = new List<Holidays>();
                foreach(string wKeywordParams in wINIRecord.Params) {
                    // Null or empty parameters are skipped, so a record with three parameters
                    // where one is empty yields two Holidays.
                    if(string.IsNullOrEmpty(wKeywordParams) == false) {
                        wHolidaysList.Add(new Holidays(wKeywordParams));
                    }
                }
                // Add throws if two records share a keyword.
                wHolidaysDictionary.Add(wINIRecord.Keyword, wHolidaysList.ToArray());
            }
            m_HolidaysDictionary = wHolidaysDictionary;
        }
        #endregion
    }
}
