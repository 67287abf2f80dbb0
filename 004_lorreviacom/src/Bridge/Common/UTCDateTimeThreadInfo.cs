/*
 * Holds one thread's UTCDateTime settings: the local offset in minutes and the date and time
 * separator strings used in display output.
 */
using System;

namespace lorrevia.com.Bridge.Common {
    /// <summary>
    /// UTCDateTimeクラス用スレッドローカルストレージクラス
    /// </summary>
    public class UTCDateTimeThreadInfo {

        private string m_DateSeparateChar;
        private string m_TimeSeparateChar;

        private int m_TimeZoneMinutes = Int32.MaxValue;



        /// <summary>
        /// コンストラクタ
        /// </summary>
        public UTCDateTimeThreadInfo() {
            // The starting offset is copied from BRGEnvironments.INIEnvironments without going
            // through the setter, so the twelve-hour check applies only to later assignments.
            m_TimeZoneMinutes = BRGEnvironments.INIEnvironments.UTCDateTimeTimeZoneMinutes;
            m_DateSeparateChar = "-";
            m_TimeSeparateChar = ":";
        }

        /// <summary>
        /// UTCDateTimeのTimeZonセット
        /// </summary>
        public int TimeZoneMinutes {
            get { return m_TimeZoneMinutes; }
            set {
                // Accepts -720 to 720 minutes inclusive, so 540 is kept and 780 throws
                // UTCDateTimeTimeZoneErrorException.
                if (value < -12 * 60) {
                    throw new UTCDateTimeTimeZoneErrorException();
                }
                if (value > 12 * 60) {
                    throw new UTCDateTimeTimeZoneErrorException();
                }
                m_TimeZoneMinutes = value;
            }
        }

        /// <summary>
        /// DateSeparateChar取得
        /// </summary>
        public string DateSeparateChar {
            get { return m_DateSeparateChar; }
            // There is no check here. An empty or null value removes the separator from
            // UTCDateTime display output.
            set { m_DateSeparateChar = value; }
        }

        /// <summary>
        /// TimeSeparateChar取得
        /// </summary>
        public string TimeSeparateChar {
            get { return m_TimeSeparateChar; }
            set { m_TimeSeparateChar = value; }
        }
    }




}
