/*
 * Checks LogHelper's log format by reading log4net events back from a memory appender. Each test
 * pops the events raised since the last read and compares the newest rendered message to the
 * expected text. Exceptions are thrown through Assert.Throws so they carry a stack trace, and
 * Logged builds the expected message-plus-trace form.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.CompilerServices;
using log4net;
using log4net.Appender;
using Xunit;

namespace Brarolio.Helper.Tests
{
    /// <summary>
    /// log4net's repository is process-wide: the tests stay in one class.
    /// </summary>
    public class LogHelperTests
    {
        /// <summary>
        /// The one MemoryAppender in the repository of LogHelper's assembly; Single throws if the
        /// configuration holds none or several.
        /// </summary>
        private readonly MemoryAppender appender;

        public LogHelperTests()
        {
            // xUnit builds a new instance for each test, so each test configures logging again and
            // gets a fresh start entry.
            new LogHelper();
            appender = LogManager.GetRepository(typeof(LogHelper).Assembly).GetAppenders().OfType<MemoryAppender>().Single();
        }

        private string Last()
        {
            // PopAllEvents also clears the buffer, so the next call sees only later events; with
            // no events, Last throws.
            return appender.PopAllEvents().Last().RenderedMessage;
        }

        private static string Logged(string message, Exception ex)
        {
            return "Message: " + message + Environment.NewLine + "Stack Trace: " + ex.StackTrace;
        }

        [Fact]
        public void ConstructorConfiguresFromAppConfigAndLogsStart()
        {
            Assert.Equal("Message: Start", Last());
        }

        [Fact]
        public void ExceptionLogsInnerMessageWithOuterStackTrace()
        {
            // Thrown so that StackTrace is filled; the logged message is the inner one, but the
            // trace is the outer one's.
            Exception ex = Assert.Throws<Exception>((Action)(() => throw new Exception("outer", new Exception("inner"))));
            LogHelper.LogException(ex);
            Assert.Equal(Logged("inner", ex), Last());
            LogHelper.WriteErrorLog(ex);
            Assert.Equal(Logged("inner", ex), Last());

            ex = Assert.Throws<Exception>((Action)(() => throw new Exception("outer")));
            LogHelper.LogException(ex);
            Assert.Equal(Logged("outer", ex), Last());
            LogHelper.WriteErrorLog(ex);
            Assert.Equal(Logged("outer", ex), Last());
        }

        [Fact]
        public void TextIsLoggedWithoutStackTrace()
        {
            LogHelper.WriteErrorLog("text");
            Assert.Equal("Message: text" + Environment.NewLine, Last());
        }

        [Fact]
        public void SqlExceptionIsLogged()
        {
            // Port 1 on the loopback address with a 3 second timeout makes Open fail with a
            // SqlException.
            var connection = new SqlConnection("Data Source=127.0.0.1,1;Connect Timeout=3");
            SqlException ex = Assert.Throws<SqlException>(() => connection.Open());
            LogHelper.WriteErrorLog(ex);
            Assert.Equal(Logged(ex.Message, ex), Last());
        }

        [Fact]
        public void CustomApplicationExceptionLogsAndThrowsPlainException()
        {
            Assert.Equal("failed", Assert.Throws<Exception>(() => new CustomApplicationException("failed")).Message);
            Assert.Equal("Message: failed" + Environment.NewLine, Last());

            Assert.Equal("inner", Assert.Throws<Exception>(() => new CustomApplicationException("failed", new Exception("inner"))).Message);
            // With an inner exception, the entry ends after the Stack Trace label with no trace
            // text.
            Assert.Equal("Message: inner" + Environment.NewLine + "Stack Trace: ", Last());

            Assert.Equal("failed", Assert.Throws<Exception>(() => new CustomApplicationException("failed", null)).Message);
        }

        [Fact]
        public void HandleCustomApplicationExceptionMarksHandledAndLogs()
        {
            // Builds the exception without running its constructor, which would throw.
            var ex = (CustomApplicationException)RuntimeHelpers.GetUninitializedObject(typeof(CustomApplicationException));
            ExceptionUtility.HandleCustomApplicationException<object>(ex);
            Assert.True(ex.IsHandled);
            Assert.Equal(Logged(ex.Message, ex), Last());
        }

        [Fact]
        public void MessageCodesGiveCallersTheirResultCodes()
        {
            Assert.Equal(new[] { "SQLException", "GenericException", "Success" },
                new[] { MessageCodes.SqlErrorCode, MessageCodes.GenericErrorCode, MessageCodes.GenericSuccessCode });
        }
    }
}
