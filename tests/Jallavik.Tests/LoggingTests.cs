/*
 * Writes through the static Log and through LogWriter instances, then reads back the rows logged
 * since a mark taken from HostFixture, checking message, severity and the Categories column. Each
 * test prefixes its messages with its own random marker, so its rows can be recognised and
 * compared with the marker stripped. Tests that raise the switch level restore the default with
 * null in a finally block, because the "Jallavik" collection shares one host across test classes.
 */
namespace Jallavik.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using Jallavik.Cms.Instrumentation;
    using Jallavik.Cms.Instrumentation.TraceListeners;
    using Xunit;

    [Collection("Jallavik")]
    public class LoggingTests
    {
        /// <summary>
        /// xUnit creates a class instance per test, so each test gets a fresh 32-hex-digit marker.
        /// </summary>
        private readonly string marker = Guid.NewGuid().ToString("N");

        [Fact]
        public void LogAndLogWriterWriteWhatTheSwitchLetsThroughWithItsCategories()
        {
            long mark = HostFixture.LogMark();
            ILogWriter writer = new LogWriter();
            // At Warning, the verbose and info writes are expected to be dropped, while the write
            // with a category is still expected to appear, at Verbose.
            HostFixture.SetLogLevel("Warning");
            try
            {
                Log.WriteVerbose(marker + " verbose");
                writer.WriteInfo(marker + " info");
                writer.WriteMessage(marker + " error", LogLevel.Error, new[] { "Checkout" });
                Log.WriteWarning(marker + " warning");
                writer.WriteMessage(marker + " category", "SomeCategory");
            }
            finally
            {
                // Restored in finally so a failing write cannot leave later tests at Warning.
                HostFixture.SetLogLevel(null);
            }

            List<LogRow> rows = HostFixture.LogRowsSince(mark);
            Assert.Equal(new[] { " error", " warning", " category" }, rows.Select(r => r.Message.Replace(marker, string.Empty)));
            Assert.Equal(new[] { "Error", "Warning", "Verbose" }, rows.Select(r => r.Severity));
            // Categories is the severity followed by any given categories, comma-joined: Error
            // plus Checkout gives "Error,Checkout".
            Assert.Equal(new[] { "Error,Checkout", "Warning", "Verbose,SomeCategory" }, rows.Select(r => r.Categories));
        }

        [Fact]
        public void CategoryEntriesCarryUserClientIpAndOrderId()
        {
            long mark = HostFixture.LogMark();

            // The UserId, IPAddress and OrderId keys fill the UserId, ClientIP and OrderId
            // columns; values are long, since an int UserId throws.
            Log.WriteMessage(marker, "CommerceOrder", new Dictionary<string, object> { { "UserId", 7L }, { "IPAddress", "10.1.2.3" }, { "OrderId", 1001L } });
            new LogWriter().WriteMessage(marker, "Audit", new Dictionary<string, object> { { "UserId", 8L } });

            List<LogRow> rows = HostFixture.LogRowsSince(mark);
            Assert.Equal(2, rows.Count);
            Assert.Equal(7L, rows[0].UserId);
            Assert.Equal("10.1.2.3", rows[0].ClientIP);
            Assert.Equal(1001L, rows[0].OrderId);
            Assert.Equal("Verbose,CommerceOrder", rows[0].Categories);
            Assert.Equal(8L, rows[1].UserId);
            // Keys left out of the dictionary leave their columns null.
            Assert.Null(rows[1].ClientIP);
            Assert.Null(rows[1].OrderId);
        }

        [Fact]
        public void MethodTimingPairsStartAndEndDirectlyAndThroughLogWriter()
        {
            long mark = HostFixture.LogMark();

            TimedDirectly();
            TimedThroughLogWriter(new LogWriter());

            List<LogRow> rows = HostFixture.LogRowsSince(mark);
            // Splitting at " (h:m:s:ms)" drops the elapsed-time figures, which vary from run to
            // run.
            Assert.Equal(new[]
            {
                "Enter Method: LoggingTests::TimedDirectly()",
                "Exit Method: LoggingTests::TimedDirectly() - Elapsed time",
                "Enter Method: LoggingTests::TimedThroughLogWriter(ILogWriter writer)",
                "Exit Method: LoggingTests::TimedThroughLogWriter(ILogWriter writer) - Elapsed time",
            }, rows.Select(r => r.Message.Split(" (h:m:s:ms)")[0]));
            Assert.All(rows, r => Assert.Equal("Verbose,Tracing", r.Categories));
        }

        [Fact]
        public void MethodTimingReportsAnEndWithoutStartAndWritesNothingBelowVerbose()
        {
            long mark = HostFixture.LogMark();

            // An end with no matching start is expected to log one row naming the calling test
            // method.
            new LogWriter().WriteEndMethod();
            HostFixture.SetLogLevel("Info");
            try
            {
                // At Info, the timing calls are expected to write nothing, which is why only one
                // row is asserted.
                TimedDirectly();
            }
            finally
            {
                HostFixture.SetLogLevel(null);
            }

            Assert.Equal("Exit Method: LoggingTests::MethodTimingReportsAnEndWithoutStartAndWritesNothingBelowVerbose() - no timer info available method stack empty",
                Assert.Single(HostFixture.LogRowsSince(mark)).Message);
        }

        [Fact]
        public void ListenerDropsEmptyCategoriesWritesPlainTextAndRollsBackABadUserId()
        {
            long mark = HostFixture.LogMark();

            // An empty category is expected to produce no row.
            Log.WriteMessage(marker + " dropped", string.Empty);
            new DatabaseTraceListener().Write(marker + " plain");
            // The boxed int UserId throws InvalidCastException, and the Single below expects no
            // row from that write to remain.
            Assert.Throws<InvalidCastException>(() => Log.WriteMessage(marker + " bad user", "Audit", new Dictionary<string, object> { { "UserId", 5 } }));

            LogRow row = Assert.Single(HostFixture.LogRowsSince(mark));
            Assert.Equal(marker + " plain", row.Message);
            Assert.Equal("Information", row.Severity);
            Assert.Equal(string.Empty, row.Categories);
        }

        /// <summary>
        /// NoInlining keeps each helper its own method, so the Enter/Exit text names the helper and
        /// not the test.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void TimedDirectly()
        {
            Log.WriteStartMethod();
            Log.WriteEndMethod();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void TimedThroughLogWriter(ILogWriter writer)
        {
            writer.WriteStartMethod();
            writer.WriteEndMethod();
        }
    }
}
