/*
 * Keeps a point in time as a UTC DateTime of unspecified kind and converts it to and from several
 * forms. These are digit-only save strings, separated display strings, and a local view shifted by
 * the calling thread's TimeZoneMinutes. Parsing accepts 8, 10, 12, 14 or 17 ASCII digits by
 * cutting the yyyyMMddHHmmssfff pattern to the input's length, and local inputs are moved to UTC
 * by subtracting the offset. Each thread has its own UTCDateTimeThreadInfo for the offset and
 * separators. The current-time correction read from BRGEnvironments is parsed once and cached
 * process-wide until its setting text changes. Bad text and range problems surface as the
 * UserException subclasses declared first.
 */
using System;
using System.Globalization;
using System.Text;

namespace lorrevia.com.Bridge.Common {
    /// <summary>
    /// UTCDateTime用日付エラー例外クラス
    /// </summary>
    public class UTCDateTimeStringFormatErrorException : UserException {
        public UTCDateTimeStringFormatErrorException() : base("UTCDateTime String Error") { }
        /// <summary>
        /// The rejected text is appended to the message.
        /// </summary>
        public UTCDateTimeStringFormatErrorException(string inDateTimeString) : base("UTCDateTime String Error:" + inDateTimeString) { }
    }

    /// <summary>
    /// UTCDateTime用日付エラー例外クラス
    /// </summary>
    public class UTCDateTimeEffectErrorException : UserException {
        public UTCDateTimeEffectErrorException(string inMessage) : base("UTCDateTime Effect Error / " + inMessage) { }
    }

    /// <summary>
    /// UTCDateTime用日付エラー例外クラス
    /// </summary>
    public class UTCDateTimeRangeErrorException : UserException {
        /// <summary>
        /// Raised when building or shifting a date gives parts or results that DateTime does not
        /// accept.
        /// </summary>
        public UTCDateTimeRangeErrorException() : base("UTCDateTime Range Error") { }
    }

    /// <summary>
    /// UTCDateTime用日付エラー例外クラス
    /// </summary>
    public class UTCDateTimeTimeZoneErrorException : UserException {
        /// <summary>
        /// Raised by UTCDateTimeThreadInfo.TimeZoneMinutes for offsets beyond twelve hours in
        /// either direction.
        /// </summary>
        public UTCDateTimeTimeZoneErrorException() : base("UTCDateTime TimeZone Range Error") { }
    }

    /// <summary>
    /// UTC日時クラス
    /// 日時をUTCで保持し、保存形式(yyyyMMdd / yyyyMMddHHmmss / yyyyMMddHHmmssfff)と
    /// ローカル時刻(UTCDateTimeThreadInfo.TimeZoneMinutes の時差)の変換を行います。
    /// </summary>
    public class UTCDateTime {

        #region 定義
        private const string c_SaveDateFormat = "yyyyMMdd";
        private const string c_SaveYearMonthFormat = "yyyyMM";
        private const string c_SaveDateTimeFormat = "yyyyMMddHHmmss";
        private const string c_SaveDateTimeWithMillisecFormat = "yyyyMMddHHmmssfff";

        /// <summary>
        /// 保存形式として受け付ける桁数 (yyyyMMdd, yyyyMMddHH, yyyyMMddHHmm, yyyyMMddHHmmss, yyyyMMddHHmmssfff)
        /// </summary>
        private static readonly int[] s_AcceptLengths = new int[] { 8, 10, 12, 14, 17 };

        /// <summary>
        /// The array is indexed by DayOfWeek, whose Sunday value is 0, so the order must start with
        /// Sun.
        /// </summary>
        private static readonly string[] s_DaySpellings = new string[] { "Sun", "Mon", "Tue", "Wed", "Thu", "Fri", "Sat" };
        /// <summary>
        /// The array is indexed by Month - 1.
        /// </summary>
        private static readonly string[] s_MonthSpellings = new string[] { "Jan", "Feb", "Mar", "Apr", "May", "Jun", "Jul", "Aug", "Sep", "Oct", "Nov", "Dec" };

        /// <summary>
        /// スレッドごとの時差・区切り文字
        /// </summary>
        [ThreadStatic]
        private static UTCDateTimeThreadInfo s_ThreadInfo;

        /// <summary>
        /// 時刻補正の設定文字列と解析結果 (設定文字列が変わった時だけ解析し直す)
        /// </summary>
        private static Tuple<string, UTCDateTime_EffectTime> s_EffectTime;

        /// <summary>
        /// UTC日時 (DateTimeKind.Unspecified で保持)
        /// </summary>
        private DateTime m_DateTime;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// UTC日時から作成
        /// </summary>
        /// <param name="inDateTime">UTC日時</param>
        public UTCDateTime(DateTime inDateTime)
            : this(inDateTime, false) {
        }

        /// <summary>
        /// 日時から作成
        /// </summary>
        /// <param name="inDateTime">日時</param>
        /// <param name="inIsLocal">true: inDateTime はローカル時刻 / false: UTC</param>
        public UTCDateTime(DateTime inDateTime, bool inIsLocal) {
            // Kind is dropped so that a Utc or Local kind on the input never affects later
            // formatting or arithmetic. For local input the thread's offset is subtracted: 09:00
            // local with TimeZoneMinutes 540 is stored as 00:00 UTC, clamped at DateTime.MinValue
            // if the shift would go below it.
            DateTime wDateTime = DateTime.SpecifyKind(inDateTime, DateTimeKind.Unspecified);
            if (inIsLocal) {
                wDateTime = doAddMinutes_Clamp(wDateTime, -ThreadInfo.TimeZoneMinutes);
            }
            m_DateTime = wDateTime;
        }

        /// <summary>
        /// 年月日時分秒ミリ秒から作成
        /// </summary>
        public UTCDateTime(int inYear, int inMonth, int inDay, int inHour, int inMinute, int inSecond, int inMillisecond, bool inIsLocal)
            : this(doCreateDateTime(inYear, inMonth, inDay, inHour, inMinute, inSecond, inMillisecond), inIsLocal) {
        }

        /// <summary>
        /// UTCの保存形式文字列(8/10/12/14/17桁)から作成
        /// </summary>
        /// <param name="inDateTimeString">保存形式文字列</param>
        public UTCDateTime(string inDateTimeString)
            : this(inDateTimeString, false) {
        }

        /// <summary>
        /// 保存形式文字列(8/10/12/14/17桁)から作成
        /// </summary>
        /// <param name="inDateTimeString">保存形式文字列</param>
        /// <param name="inIsLocal">true: 文字列はローカル時刻 / false: UTC</param>
        public UTCDateTime(string inDateTimeString, bool inIsLocal)
            : this(doParseSaveString(inDateTimeString), inIsLocal) {
        }
        #endregion

        #region 静的プロパティ
        /// <summary>
        /// このスレッドの時差・区切り文字
        /// </summary>
        public static UTCDateTimeThreadInfo ThreadInfo {
            get {
                // A [ThreadStatic] field is only default-initialised on each thread, so each
                // thread builds its own settings here on first use. Changes to the separators or
                // offset stay on that thread.
                if (s_ThreadInfo == null) {
                    s_ThreadInfo = new UTCDateTimeThreadInfo();
                }
                return s_ThreadInfo;
            }
        }

        /// <summary>
        /// 現在のUTC日時 (UTCDateTimeEffectTime の時刻補正を加える)
        /// </summary>
        public static UTCDateTime NowDateTime {
            get {
                DateTime wNow = DateTime.UtcNow;
                // If EffectTimeRequest is set, the parsed days, hours, minutes, seconds and
                // milliseconds are added to the clock; otherwise the clock reading is used
                // unchanged.
                UTCDateTime_EffectTime wEffectTime = doGetEffectTime();
                if (wEffectTime.EffectTimeRequest) {
                    wNow = wNow.Add(new TimeSpan(wEffectTime.Days, wEffectTime.Hours, wEffectTime.Minutes, wEffectTime.Seconds, wEffectTime.Milliseconds));
                }
                return new UTCDateTime(wNow);
            }
        }

        /// <summary>
        /// 現在のUTC日時 (時刻補正なし)
        /// </summary>
        public static UTCDateTime NowDateTime_NoEffect {
            get { return new UTCDateTime(DateTime.UtcNow); }
        }

        /// <summary>
        /// 現在のローカル日時 (DateTime がローカル時刻を返す)
        /// </summary>
        public static UTCDateTime NowLocalDateTime {
            // The local reading goes through the one-argument constructor, so the stored value is
            // the shifted local clock time rather than UTC. Its Save and UTC display outputs
            // therefore show local digits.
            get { return new UTCDateTime(NowDateTime.LocalDateTime); }
        }

        /// <summary>
        /// 初期値 (未設定) 0001/01/01 00:00:00.000
        /// </summary>
        public static UTCDateTime InitialDateTime {
            // Wraps DateTime.MinValue. With a negative offset, its LocalDateTime stays at MinValue
            // because of clamping.
            get { return new UTCDateTime(DateTime.MinValue); }
        }

        /// <summary>
        /// 最小日時 1900/01/01 00:00:00.000
        /// </summary>
        public static UTCDateTime MinDateTime {
            get { return new UTCDateTime(1900, 1, 1, 0, 0, 0, 0, false); }
        }

        /// <summary>
        /// 最大日時 9999/12/31 23:59:59.999
        /// </summary>
        public static UTCDateTime MaxDateTime {
            // 999 is the highest millisecond value that the DateTime constructor accepts.
            get { return new UTCDateTime(9999, 12, 31, 23, 59, 59, 999, false); }
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// UTC日時
        /// </summary>
        public DateTime DateTime {
            get { return m_DateTime; }
            // Stripping Kind keeps the same rule the constructors follow.
            set { m_DateTime = DateTime.SpecifyKind(value, DateTimeKind.Unspecified); }
        }

        /// <summary>
        /// ローカル日時
        /// </summary>
        public DateTime LocalDateTime {
            // The offset is added, so 00:00 UTC with 540 reads as 09:00. Results past
            // DateTime.MaxValue are clamped, so MaxDateTime's local view becomes
            // DateTime.MaxValue.
            get { return doAddMinutes_Clamp(m_DateTime, ThreadInfo.TimeZoneMinutes); }
        }

        /// <summary>
        /// 保存形式 yyyyMMdd (UTC)
        /// </summary>
        public string SaveDate {
            // InvariantCulture keeps Gregorian ASCII digits whatever the thread culture is.
            get { return m_DateTime.ToString(c_SaveDateFormat, CultureInfo.InvariantCulture); }
        }

        /// <summary>
        /// 保存形式 yyyyMMddHHmmss (UTC)
        /// </summary>
        public string SaveDateTime {
            // Milliseconds are dropped; use SaveDateTimeWithMillisec to keep them in a 17-digit
            // round trip.
            get { return m_DateTime.ToString(c_SaveDateTimeFormat, CultureInfo.InvariantCulture); }
        }

        /// <summary>
        /// 保存形式 yyyyMMddHHmmssfff (UTC)
        /// </summary>
        public string SaveDateTimeWithMillisec {
            get { return m_DateTime.ToString(c_SaveDateTimeWithMillisecFormat, CultureInfo.InvariantCulture); }
        }

        /// <summary>
        /// 保存形式 yyyyMMdd (ローカル)
        /// </summary>
        public string SaveLocalDate {
            get { return LocalDateTime.ToString(c_SaveDateFormat, CultureInfo.InvariantCulture); }
        }

        /// <summary>
        /// 保存形式 yyyyMM (ローカル)
        /// </summary>
        public string SaveLocalYearMonth {
            // Six digits is not one of the accepted parse lengths, so this form cannot be read
            // back by Parse.
            get { return LocalDateTime.ToString(c_SaveYearMonthFormat, CultureInfo.InvariantCulture); }
        }

        /// <summary>
        /// 保存形式 yyyyMMddHHmmss (ローカル)
        /// </summary>
        public string SaveLocalDateTime {
            get { return LocalDateTime.ToString(c_SaveDateTimeFormat, CultureInfo.InvariantCulture); }
        }
        #endregion

        #region 加算 (このインスタンスを変更する)
        /// <summary>
        /// ミリ秒を加算 (範囲外は UTCDateTimeRangeErrorException)
        /// </summary>
        public void AddMilliseconds(double inMilliseconds) {
            // Changes this instance in place, and because UTCDateTime is a class, every holder of
            // the same reference sees the shift. Results outside DateTime's range become
            // UTCDateTimeRangeErrorException through doAdd.
            m_DateTime = doAdd(() => m_DateTime.AddMilliseconds(inMilliseconds));
        }

        /// <summary>
        /// 秒を加算 (範囲外は UTCDateTimeRangeErrorException)
        /// </summary>
        public void AddSeconds(double inSeconds) {
            m_DateTime = doAdd(() => m_DateTime.AddSeconds(inSeconds));
        }

        /// <summary>
        /// 分を加算 (範囲外は UTCDateTimeRangeErrorException)
        /// </summary>
        public void AddMinutes(double inMinutes) {
            m_DateTime = doAdd(() => m_DateTime.AddMinutes(inMinutes));
        }

        /// <summary>
        /// 時間を加算 (範囲外は UTCDateTimeRangeErrorException)
        /// </summary>
        public void AddHours(double inHours) {
            m_DateTime = doAdd(() => m_DateTime.AddHours(inHours));
        }
        #endregion

        #region 表示
        /// <summary>
        /// 表示形式 yyyy-MM-dd (UTC)
        /// </summary>
        public string ToDisplayDate() {
            return doToDisplay(m_DateTime, false, false, false);
        }

        /// <summary>
        /// 表示形式 HH:mm:ss (UTC)
        /// </summary>
        public string ToDisplayTime() {
            // Uses the thread's TimeSeparateChar with no date part. With the default separators
            // the output looks like 09:05:03.
            return m_DateTime.ToString("HH", CultureInfo.InvariantCulture) + ThreadInfo.TimeSeparateChar
                + m_DateTime.ToString("mm", CultureInfo.InvariantCulture) + ThreadInfo.TimeSeparateChar
                + m_DateTime.ToString("ss", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 表示形式 yyyy-MM-dd HH:mm:ss (UTC)
        /// </summary>
        public string ToDisplayDateTime() {
            return ToDisplayDateTime(false);
        }

        /// <summary>
        /// 表示形式 yyyy-MM-dd HH:mm:ss (UTC)
        /// </summary>
        /// <param name="inWithUTC">true: 末尾に " UTC" を付ける</param>
        public string ToDisplayDateTime(bool inWithUTC) {
            // With the default separators, passing true gives yyyy-MM-dd HH:mm:ss UTC, with the
            // separator characters taken from ThreadInfo.
            return doToDisplay(m_DateTime, true, false, inWithUTC);
        }

        /// <summary>
        /// 表示形式 yyyy-MM-dd HH:mm:ss.fff (UTC)
        /// </summary>
        public string ToDisplayDateTimeWithMillisec() {
            return ToDisplayDateTimeWithMillisec(false);
        }

        /// <summary>
        /// 表示形式 yyyy-MM-dd HH:mm:ss.fff (UTC)
        /// </summary>
        /// <param name="inWithUTC">true: 末尾に " UTC" を付ける</param>
        public string ToDisplayDateTimeWithMillisec(bool inWithUTC) {
            return doToDisplay(m_DateTime, true, true, inWithUTC);
        }

        /// <summary>
        /// 表示形式 yyyy-MM-dd HH:mm:ss (ローカル)
        /// </summary>
        public string ToDisplayLocalDateTime() {
            // The local forms never append UTC, since the value has been shifted.
            return doToDisplay(LocalDateTime, true, false, false);
        }

        /// <summary>
        /// 表示形式 yyyy-MM-dd HH:mm:ss.fff (ローカル)
        /// </summary>
        public string ToDisplayLocalDateTimeWithMillisec() {
            return doToDisplay(LocalDateTime, true, true, false);
        }

        public override string ToString() {
            // Uses the most detailed UTC form, with milliseconds and the UTC suffix.
            return ToDisplayDateTimeWithMillisec(true);
        }

        /// <summary>
        /// 曜日の英語略称 (RFC 2616: Sun, Mon, ...)
        /// </summary>
        public static string GetDaySpelling(DateTime inDateTime) {
            return s_DaySpellings[(int)inDateTime.DayOfWeek];
        }

        /// <summary>
        /// 月の英語略称 (RFC 2616: Jan, Feb, ...)
        /// </summary>
        public static string GetMonthSpelling(DateTime inDateTime) {
            return s_MonthSpellings[inDateTime.Month - 1];
        }
        #endregion

        #region 解析
        /// <summary>
        /// UTCの保存形式文字列を解析 (不正な文字列は UTCDateTimeStringFormatErrorException)
        /// </summary>
        public static UTCDateTime Parse(string inDateTimeString) {
            return new UTCDateTime(inDateTimeString);
        }

        /// <summary>
        /// UTCの保存形式文字列を解析
        /// </summary>
        public static bool TryParse(string inDateTimeString, out UTCDateTime outUTCDateTime) {
            return TryParse(inDateTimeString, false, out outUTCDateTime);
        }

        /// <summary>
        /// 保存形式文字列を解析
        /// </summary>
        /// <param name="inIsLocal">true: 文字列はローカル時刻 / false: UTC</param>
        public static bool TryParse(string inDateTimeString, bool inIsLocal, out UTCDateTime outUTCDateTime) {
            DateTime wDateTime;
            // On failure the out value is null rather than a default instance, so callers must
            // check the return value.
            if (!doTryParseSaveString(inDateTimeString, out wDateTime)) {
                outUTCDateTime = null;
                return false;
            }
            // The local flag is applied only after parsing succeeds, with the same clamping as the
            // constructor.
            outUTCDateTime = new UTCDateTime(wDateTime, inIsLocal);
            return true;
        }
        #endregion

        #region Private
        private static DateTime doParseSaveString(string inDateTimeString) {
            DateTime wDateTime;
            if (!doTryParseSaveString(inDateTimeString, out wDateTime)) {
                throw new UTCDateTimeStringFormatErrorException(inDateTimeString);
            }
            return wDateTime;
        }

        private static bool doTryParseSaveString(string inDateTimeString, out DateTime outDateTime) {
            outDateTime = DateTime.MinValue;
            // The length is checked against s_AcceptLengths first, so a 9- or 16-digit string
            // fails before any parsing.
            if (inDateTimeString == null || Array.IndexOf(s_AcceptLengths, inDateTimeString.Length) < 0) {
                return false;
            }
            foreach (char wChar in inDateTimeString) {
                // Only ASCII 0-9 pass, so signs, spaces and separators are rejected before
                // TryParseExact.
                if (wChar < '0' || wChar > '9') {
                    return false;
                }
            }
            // The pattern is cut to the input's length: 8 gives yyyyMMdd, 10 gives yyyyMMddHH and
            // 12 gives yyyyMMddHHmm, and missing parts default to zero. TryParseExact still
            // rejects impossible values such as month 13 or hour 24.
            string wFormat = c_SaveDateTimeWithMillisecFormat.Substring(0, inDateTimeString.Length);
            return DateTime.TryParseExact(inDateTimeString, wFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out outDateTime);
        }

        private static DateTime doCreateDateTime(int inYear, int inMonth, int inDay, int inHour, int inMinute, int inSecond, int inMillisecond) {
            try {
                // Out-of-range parts, such as month 0 or day 31 in a 30-day month, become this
                // class's own range exception.
                return new DateTime(inYear, inMonth, inDay, inHour, inMinute, inSecond, inMillisecond);
            } catch (ArgumentOutOfRangeException) {
                throw new UTCDateTimeRangeErrorException();
            }
        }

        /// <summary>
        /// The addition arrives as a delegate, so the try block wraps only the DateTime call that
        /// can overflow.
        /// </summary>
        private static DateTime doAdd(Func<DateTime> inAdd) {
            try {
                return inAdd();
            } catch (ArgumentOutOfRangeException) {
                throw new UTCDateTimeRangeErrorException();
            }
        }

        /// <summary>
        /// 時差の加算 (DateTimeの範囲を超える場合は範囲の端に丸める: MaxDateTime のローカル表示など)
        /// </summary>
        private static DateTime doAddMinutes_Clamp(DateTime inDateTime, int inMinutes) {
            TimeSpan wSpan = TimeSpan.FromMinutes(inMinutes);
            // DateTime.Add throws rather than saturating, so the room left before MaxValue or
            // after MinValue is checked first. Zero minutes skips both checks and adds nothing.
            if (inMinutes > 0 && DateTime.MaxValue - inDateTime < wSpan) {
                return DateTime.MaxValue;
            }
            if (inMinutes < 0 && inDateTime - DateTime.MinValue < wSpan.Negate()) {
                return DateTime.MinValue;
            }
            return inDateTime.Add(wSpan);
        }

        private static string doToDisplay(DateTime inDateTime, bool inWithTime, bool inWithMillisec, bool inWithUTC) {
            // ThreadInfo is read once, so both separators come from the same settings object.
            UTCDateTimeThreadInfo wInfo = ThreadInfo;
            StringBuilder wBuilder = new StringBuilder(32);
            wBuilder.Append(inDateTime.ToString("yyyy", CultureInfo.InvariantCulture) + wInfo.DateSeparateChar);
            wBuilder.Append(inDateTime.ToString("MM", CultureInfo.InvariantCulture) + wInfo.DateSeparateChar);
            wBuilder.Append(inDateTime.ToString("dd", CultureInfo.InvariantCulture));
            if (inWithTime) {
                wBuilder.Append(" " + inDateTime.ToString("HH", CultureInfo.InvariantCulture) + wInfo.TimeSeparateChar);
                wBuilder.Append(inDateTime.ToString("mm", CultureInfo.InvariantCulture) + wInfo.TimeSeparateChar);
                wBuilder.Append(inDateTime.ToString("ss", CultureInfo.InvariantCulture));
                if (inWithMillisec) {
                    wBuilder.Append("." + inDateTime.ToString("fff", CultureInfo.InvariantCulture));
                }
            }
            if (inWithUTC) {
                wBuilder.Append(" UTC");
            }
            return wBuilder.ToString();
        }

        /// <summary>
        /// 時刻補正 (BRGEnvironments.UTCDateTimeEffectTime の CSV "日,時,分,秒,ミリ秒")
        /// </summary>
        private static UTCDateTime_EffectTime doGetEffectTime() {
            // A null setting becomes an empty string, so the cache key is never null.
            string wCSVString = BRGEnvironments.UTCDateTimeEffectTime ?? string.Empty;
            // Copying the static into a local means the string and its parsed result come from one
            // Tuple, so a concurrent replacement cannot pair a new string with an old result. Only
            // a changed string triggers a new parse.
            Tuple<string, UTCDateTime_EffectTime> wCache = s_EffectTime;
            if (wCache == null || wCache.Item1 != wCSVString) {
                wCache = new Tuple<string, UTCDateTime_EffectTime>(wCSVString, new UTCDateTime_EffectTime(wCSVString));
                s_EffectTime = wCache;
            }
            return wCache.Item2;
        }
        #endregion
    }
}
