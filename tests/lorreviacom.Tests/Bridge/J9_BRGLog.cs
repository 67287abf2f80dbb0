/*
 * Writes two records through BRGLogWriter into a fresh module folder under the Bridge root's Log
 * folder, then reads them back with BRGLogReader. Building the reader parses the file header;
 * ReadBRGLogFile then fills BRGLogRecords and EOF. The reader takes an optional record filter and
 * an error callback, which the later tests use to select records and to step past a corrupt line.
 * Each test writes its own file through doWrite, so no test sees another's records.
 */
using System;
using System.IO;
using System.Linq;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Common.Resource;
using Xunit;

namespace lorreviacom.Tests.Bridge
{
    /// <summary>J9: BRGLogWriter writes the daily .BRGlog file, BRGLogReader reads it back.</summary>
    public class J9_BRGLog
    {
        /// <summary>Writes two records into a new module folder and returns the log file path.</summary>
        private static string doWrite(out BRGResource outResource)
        {
            // Eight hex characters of a new GUID give each call its own module folder, so the
            // Single() below finds exactly one file.
            string module = "J9-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            outResource = new BRGResource("BRGMail");
            BRGLogWriter writer = new BRGLogWriter("TESTLOG", outResource, module, "Sub1", "OWNER1");
            // With the event log off, the file is the only place the records go.
            writer.UseWriteEventLog = false;
            // This record takes the submodule and owner given to the constructor; the next one
            // passes its own.
            writer.WriteLogErrorMessage(1100, "mx.local", "25", "500 no");
            writer.WriteLogWarningMessage("Sub2", "OWNER2", 1000, "a", "b", "c");
            return Directory.GetFiles(Path.Combine(BridgeRoot.Path, "Log", "TESTLOG", module)).Single();
        }

        [Fact]
        public void J9_WriteThenReadBack()
        {
            BRGResource resource;
            string path = doWrite(out resource);
            // The daily file is named UTC plus an eight-digit date.
            Assert.Matches(@"UTC\d{8}\.BRGlog$", path);
            Assert.DoesNotContain("mx.local", File.ReadAllText(path)); // Base64Extension records by default

            BRGLogReader reader = new BRGLogReader(path);
            Assert.Equal("TESTLOG", reader.BRGLogHeader.SystemCD);
            Assert.Equal(Path.GetFileName(Path.GetDirectoryName(path)), reader.BRGLogHeader.ModuleName);
            // Reading fills BRGLogRecords and must end at EOF.
            reader.ReadBRGLogFile(1);
            Assert.True(reader.EOF);
            BRGLogRecord[] records = reader.BRGLogRecords;
            Assert.Equal(2, records.Length);
            // The first record carries sequence 0 and the constructor's submodule and owner.
            Assert.Equal(new object[] { LogRecTypeCode.Error, "Sub1", "OWNER1", 1100, 0 },
                new object[] { records[0].LogRecType, records[0].SubModule, records[0].OwnerCD, records[0].MessageCD, records[0].RecordSequence });
            Assert.Equal(new[] { "mx.local", "25", "500 no" }, records[0].MessageValues);
            // The reader rebuilds the text from the stored values, matching what the resource
            // formats directly.
            Assert.Equal(resource.GetMessage(1100, "mx.local", "25", "500 no"), records[0].Message);
            Assert.Equal(new object[] { LogRecTypeCode.Warning, "Sub2", "OWNER2", "BRGMail" },
                new object[] { records[1].LogRecType, records[1].SubModule, records[1].OwnerCD, records[1].ResourceName });
        }

        [Fact]
        public void J9_DefaultFilterPassesEveryRecord()
        {
            BRGResource resource;
            string path = doWrite(out resource);
            string module = new BRGLogReader(path).BRGLogHeader.ModuleName;
            BRGLogFilter filter = new BRGLogFilter();
            // The filter is called for each record; a default BRGLogFilter lets both records
            // through in file order.
            BRGLogReader reader = new BRGLogReader(path, r => filter.CheckFilter(module, r), null);
            reader.ReadBRGLogFile(1);
            Assert.Equal(new[] { "OWNER1", "OWNER2" }, reader.BRGLogRecords.Select(r => r.OwnerCD));
        }

        [Fact]
        public void J9_ReaderErrors()
        {
            BRGResource resource;
            string path = doWrite(out resource);
            // The appended line is not a valid record, so reading without an error callback
            // throws.
            File.AppendAllText(path, "not a record" + Environment.NewLine);
            BRGLogReader reader = new BRGLogReader(path);
            Assert.Throws<LogDataException>(() => reader.ReadBRGLogFile(1));

            int skipped = 0;
            // The callback counts the bad line and returns true, and reading goes on; the filter
            // then keeps only the warning record.
            reader = new BRGLogReader(path, r => r.LogRecType == LogRecTypeCode.Warning, (seq, e) => { skipped++; return true; });
            reader.ReadBRGLogFile(1);
            Assert.Equal(1, skipped);
            Assert.Equal("OWNER2", reader.BRGLogRecords.Single().OwnerCD);

            // Breaking the first line makes the constructor throw, since it reads the header as it
            // opens the file.
            File.WriteAllText(path, "bad header" + Environment.NewLine);
            Assert.Throws<LogHeadException>(() => new BRGLogReader(path));
            // A missing file is reported as UserException, not as a log format error.
            Assert.Throws<UserException>(() => new BRGLogReader(path + ".missing"));
        }
    }
}
