using System;

namespace lorrevia.com.Bridge.Common {
    /// <summary>
    /// UTCDateTime用日付エラー例外クラス
    /// </summary>
    public class UTCDateTimeStringFormatErrorException : UserException {
        public UTCDateTimeStringFormatErrorException() : base("UTCDateTime String Error") { }
        /// <summary>
        /// The offending string is appended to the message to show which input failed.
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
        public UTCDateTimeRangeErrorException() : base("UTCDateTime Range Error") { }
    }

    /// <summary>
    /// UTCDateTime用日付エラー例外クラス
    /// </summary>
    public class UTCDateTimeTimeZoneErrorException : UserException {
        public UTCDateTimeTimeZoneErrorException() : base("UTCDateTime TimeZone Range Error") { }
    }
}
