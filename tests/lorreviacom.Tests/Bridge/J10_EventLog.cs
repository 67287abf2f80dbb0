/*
 * Tests EventLogWriter and BRGLogWriter against Mono's local file-based event log. Each test uses
 * a random source name and reads back only that source's entries from the Application log, so runs
 * and tests do not see each other's entries. The constructor touches BridgeRoot so that its static
 * constructor sets MONO_EVENTLOG_TYPE before any EventLog is used.
 */
using System;
using System.Diagnostics;
using System.Linq;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Common.Resource;
using Xunit;

namespace lorreviacom.Tests.Bridge
{
    /// <summary>J10: EventLogWriter into Mono's local event log (MONO_EVENTLOG_TYPE=local:DIR, set by BridgeRoot).</summary>
    public class J10_EventLog
    {
        public J10_EventLog()
        {
            // Reading EventLogPath runs BridgeRoot's static constructor, which points Mono at the
            // local event log folder.
            Assert.NotNull(BridgeRoot.EventLogPath);
        }

        /// <summary>
        /// Reads the whole Application log and keeps only entries whose source matches.
        /// </summary>
        private static EventLogEntry[] doEntries(string inSource)
        {
            using (EventLog log = new EventLog("Application"))
            {
                return log.Entries.Cast<EventLogEntry>().Where(e => e.Source == inSource).ToArray();
            }
        }

        [Fact]
        public void J10_EventLogWriter_WritesEntries()
        {
            string source = "J10-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            using (EventLogWriter writer = new EventLogWriter(source))
            {
                writer.WriteWarningMessage(4100, "warning text");
                // 30001 characters is one over the limit, to exercise truncation.
                writer.WriteErrorMessage(4200, new string('x', 30001));
            }
            Assert.True(EventLog.SourceExists(source));
            EventLogEntry[] entries = doEntries(source);
            Assert.Equal(2, entries.Length);
            // InstanceId is a long, hence 4100L.
            Assert.Equal(new object[] { EventLogEntryType.Warning, 4100L, "warning text" }, new object[] { entries[0].EntryType, entries[0].InstanceId, entries[0].Message });
            // over 30000 characters: cut and marked
            Assert.Equal(EventLogEntryType.Error, entries[1].EntryType);
            // Exactly 30000 characters are kept, followed by a newline and then the marker text.
            Assert.StartsWith(new string('x', 30000) + Environment.NewLine, entries[1].Message);
            Assert.EndsWith("*** EvnetLog Maximum Message Over ***", entries[1].Message);
        }

        [Fact]
        public void J10_BRGLogWriter_HighEntriesGoToEventLog()
        {
            string module = "J10-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            BRGResource resource = new BRGResource("BRGMail");
            BRGLogWriter writer = new BRGLogWriter("TESTLOG", resource, module, "Sub1", "OWNER1");
            // Error level (High) entries are written to the event log. The warning (Middle) is
            // not, so exactly one entry is expected.
            writer.WriteLogErrorMessage(1999, "mx.local", "25", "refused");   // High: to the event log
            writer.WriteLogWarningMessage(1000, "mx.local", "25", "554");      // Middle: file only
            EventLogEntry entry = doEntries(module).Single();
            Assert.Equal(1999L, entry.InstanceId);
            // The event text is the sub module line, the owner line and a blank line, then the
            // resource message for 1999 with its arguments.
            Assert.Equal("Sub Module:Sub1" + Environment.NewLine + "Owner CD:OWNER1" + Environment.NewLine + Environment.NewLine
                + resource.GetMessage(1999, "mx.local", "25", "refused"), entry.Message);
        }
    }
}
