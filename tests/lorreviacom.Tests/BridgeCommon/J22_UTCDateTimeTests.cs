/*
 * Tests UTCDateTime parsing and formatting of its save strings, rejection of malformed ones,
 * local-time conversion through the thread's time-zone minutes, the Add methods that change the
 * instance in place, and the effect-time shift applied to NowDateTime. The time-zone and
 * effect-time settings are shared state, so the tests that change them restore the old values in
 * finally.
 */
using System;
using lorrevia.com.Bridge.Common;
using Xunit;

namespace lorreviacom.Tests.BridgeCommon
{
    /// <summary>J22: UTCDateTime save formats, parsing, local time and the effect-time shift.</summary>
    public class J22_UTCDateTime
    {
        /// <summary>
        /// Eight-, twelve- and fourteen-digit forms are padded with zeros to seventeen digits; a
        /// leap day and year 1 are accepted.
        /// </summary>
        [Theory]
        [InlineData("20240102", "20240102000000000")]
        [InlineData("202401020304", "20240102030400000")]
        [InlineData("20240102030405", "20240102030405000")]
        [InlineData("20240229235959999", "20240229235959999")]
        [InlineData("00010101000000000", "00010101000000000")]
        public void J22_UTCDateTime_ParsesSaveStrings(string inText, string inExpected)
        {
            // The constructor parses the text and stores the UTC instant, which the three save
            // properties then truncate to 17, 14 and 8 digits.
            var wTime = new UTCDateTime(inText);
            Assert.Equal(inExpected, wTime.SaveDateTimeWithMillisec);
            Assert.Equal(inExpected.Substring(0, 14), wTime.SaveDateTime);
            Assert.Equal(inExpected.Substring(0, 8), wTime.SaveDate);
            // the stored form reads back to the same instant
            Assert.Equal(wTime.DateTime, UTCDateTime.Parse(wTime.SaveDateTimeWithMillisec).DateTime);
        }

        /// <summary>
        /// Null, seven digits, February 30 and a dashed date must all fail.
        /// </summary>
        [Theory]
        [InlineData(null)]
        [InlineData("2024010")]
        [InlineData("20240230")]
        [InlineData("2024-01-02")]
        public void J22_UTCDateTime_RejectsInvalidStrings(string inText)
        {
            UTCDateTime wTime;
            Assert.False(UTCDateTime.TryParse(inText, out wTime));
            Assert.Null(wTime);
            // The constructor throws a format exception that is also a UserException.
            var wError = Assert.Throws<UTCDateTimeStringFormatErrorException>(() => new UTCDateTime(inText));
            Assert.IsAssignableFrom<UserException>(wError);
        }

        [Fact]
        public void J22_UTCDateTime_LocalTimeUsesThreadTimeZone()
        {
            var wInfo = UTCDateTime.ThreadInfo;
            int wSaved = wInfo.TimeZoneMinutes;
            try
            {
                // 540 minutes puts local time nine hours ahead of UTC.
                wInfo.TimeZoneMinutes = 540;
                // With true the text is read as local time, so local midnight on 1 January is UTC
                // 15:00 on 31 December.
                var wTime = new UTCDateTime("20240101000000", true);
                Assert.Equal("20231231150000", wTime.SaveDateTime);
                Assert.Equal("20240101", wTime.SaveLocalDate);
                Assert.Equal("2024-01-01 00:00:00", wTime.ToDisplayLocalDateTime());
                Assert.Equal(new DateTime(2024, 1, 1), wTime.LocalDateTime);
                // MaxDateTime stays displayable in local time (shown as a date, not an error)
                Assert.StartsWith("9999-12-31", UTCDateTime.MaxDateTime.ToDisplayLocalDateTime());
                // One minute more than twelve hours is rejected with an exception.
                Assert.Throws<UTCDateTimeTimeZoneErrorException>(() => wInfo.TimeZoneMinutes = 12 * 60 + 1);
            }
            finally
            {
                wInfo.TimeZoneMinutes = wSaved;
            }
        }

        [Fact]
        public void J22_UTCDateTime_AddChangesTheInstance()
        {
            // callers (NTService wait deadline, TBLPrimaryInstance expiry) discard the result
            var wTime = new UTCDateTime("20240131235959999");
            // One millisecond after 23:59:59.999 on 31 January rolls over to 1 February.
            wTime.AddMilliseconds(1);
            Assert.Equal("20240201000000000", wTime.SaveDateTimeWithMillisec);
            // Going back an hour from 1 February 00:00 gives 31 January 23:00.
            wTime.AddHours(-1);
            Assert.Equal("20240131230000000", wTime.SaveDateTimeWithMillisec);
            // Stepping past MaxDateTime throws rather than wrapping.
            Assert.Throws<UTCDateTimeRangeErrorException>(() => UTCDateTime.MaxDateTime.AddSeconds(1));
        }

        [Fact]
        public void J22_UTCDateTime_NowHonoursEffectTime()
        {
            try
            {
                // The test expects 26 hours, so the first two of the five fields are read as one
                // day and two hours.
                UTCDateTime_EffectTime.Save(new UTCDateTime_EffectTime("1,2,0,0,0"));
                // The two Now reads are taken one after the other, so the check allows a minute
                // either way.
                TimeSpan wShift = UTCDateTime.NowDateTime.DateTime - UTCDateTime.NowDateTime_NoEffect.DateTime;
                Assert.InRange(wShift.TotalMinutes, 26 * 60 - 1, 26 * 60 + 1);
                // Too few fields and a negative field are both rejected.
                Assert.Throws<UTCDateTimeEffectErrorException>(() => new UTCDateTime_EffectTime("1,2"));
                Assert.Throws<UTCDateTimeEffectErrorException>(() => new UTCDateTime_EffectTime("0,-1,0,0,0"));
            }
            finally
            {
                // Saving null clears the shift, which the check after the finally confirms.
                UTCDateTime_EffectTime.Save(null);
            }
            TimeSpan wNone = UTCDateTime.NowDateTime.DateTime - UTCDateTime.NowDateTime_NoEffect.DateTime;
            Assert.InRange(wNone.TotalMinutes, -1, 1);
        }
    }
}
