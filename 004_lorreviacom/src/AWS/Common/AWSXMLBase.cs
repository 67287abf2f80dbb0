/*
 * Turns the three timestamp shapes checked here into UTCDateTime by copying the digit fields into
 * one unseparated string and applying the offset when one is given. Null or empty input gives
 * null, and any other shape throws UserException.
 */
using System.Text;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.AWS.Common
{
    /// <summary>
    /// AWSから返却されたXMLから値を抽出する際のパースを行うクラスのための基底クラス
    /// </summary>
    public abstract class AWSXMLBase
    {
        /// <summary>
        /// 時刻文字列をUTC時刻クラスにする。
        /// </summary>
        /// <param name="inTimeString">a TimeString</param>
        /// <returns>an UTCDateTime</returns>
        public static UTCDateTime GetUTCDateTime(string inTimeString)
        {
            if (string.IsNullOrEmpty(inTimeString)) return null;

            if (CheckMethod.RegularExpression(inTimeString, @"[0-9]{4,4}-[0-9]{2,2}-[0-9]{2,2}T[0-9]{2,2}:[0-9]{2,2}:[0-9]{2,2}\.[0-9]{3,3}Z", false))
            {
                // yyyy-MM-ddTHH:mm:ss.fffZ
                var wStringBuilder = new StringBuilder();
                // Characters 0-3, 5-6, 8-9, 11-12, 14-15, 17-18 and 20-22 hold the year, month,
                // day, hour, minute, second and millisecond digits. "yyyy-MM-ddTHH:mm:ss.fffZ"
                // becomes the 17-digit "yyyyMMddHHmmssfff".
                wStringBuilder.Append(inTimeString.Substring(0,4));
                wStringBuilder.Append(inTimeString.Substring(5,2));
                wStringBuilder.Append(inTimeString.Substring(8,2));
                wStringBuilder.Append(inTimeString.Substring(11,2));
                wStringBuilder.Append(inTimeString.Substring(14,2));
                wStringBuilder.Append(inTimeString.Substring(17,2));
                wStringBuilder.Append(inTimeString.Substring(20,3));
                return new UTCDateTime(wStringBuilder.ToString());
            }

            if (CheckMethod.RegularExpression(inTimeString, @"[0-9]{4,4}-[0-9]{2,2}-[0-9]{2,2}T[0-9]{2,2}:[0-9]{2,2}:[0-9]{2,2}Z", false))
            {
                // yyyy-MM-ddTHH:mm:ssZ
                var wStringBuilder = new StringBuilder();
                // The same positions without milliseconds give a 14-digit string.
                wStringBuilder.Append(inTimeString.Substring(0, 4));
                wStringBuilder.Append(inTimeString.Substring(5, 2));
                wStringBuilder.Append(inTimeString.Substring(8, 2));
                wStringBuilder.Append(inTimeString.Substring(11, 2));
                wStringBuilder.Append(inTimeString.Substring(14, 2));
                wStringBuilder.Append(inTimeString.Substring(17, 2));
                return new UTCDateTime(wStringBuilder.ToString());
            }

            if (CheckMethod.RegularExpression(inTimeString, @"[0-9]{4,4}-[0-9]{2,2}-[0-9]{2,2}T[0-9]{2,2}:[0-9]{2,2}:[0-9]{2,2}[+-][0-9]{4,4}", false))
            {
                // yyyy-MM-ddTHH:mm:ss+0000
                var wStringBuilder = new StringBuilder();
                wStringBuilder.Append(inTimeString.Substring(0, 4));
                wStringBuilder.Append(inTimeString.Substring(5, 2));
                wStringBuilder.Append(inTimeString.Substring(8, 2));
                wStringBuilder.Append(inTimeString.Substring(11, 2));
                wStringBuilder.Append(inTimeString.Substring(14, 2));
                wStringBuilder.Append(inTimeString.Substring(17, 2));
                var wUTCDateTime2 = new UTCDateTime(wStringBuilder.ToString());

                // The four digits after the sign are read as hours (20-21) and minutes
                // (22-23); e.g. "+0930" gives 9 and 30.
                var wAddHours = int.Parse(inTimeString.Substring(20, 2));
                var wAddMinutes =  int.Parse(inTimeString.Substring(22, 2));

                // A '+' offset means local time is ahead of UTC, so the offset is negated before
                // it is applied. "T10:00:00+0930" gives 10:00 minus 9 h 30 min, which is 00:30
                // UTC. A '-' offset is applied as read.
                if (inTimeString.Substring(19,1)=="+")
                {
                    wAddHours *= -1;
                    wAddMinutes *= -1;
                }

                wUTCDateTime2.AddHours(wAddHours);
                wUTCDateTime2.AddMinutes(wAddMinutes);
                return wUTCDateTime2;
            }

            // A string that matches none of the three patterns is rejected, and the original text
            // is kept in the message.
            throw new UserException("AWS XML TimeString Error:" + inTimeString);
        }
    }
}
