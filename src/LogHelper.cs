/*
 * Static wrapper over one log4net logger that writes every entry at Error level with a "Message: "
 * prefix and adds the stack trace for the exception overloads. When an exception has an inner
 * exception, the inner message is logged together with the outer exception's stack trace.
 */
using log4net;
using log4net.Config;
using System;
using System.Data.SqlClient;

namespace Brarolio.Helper
{
    public class LogHelper
    {
        /// <summary>
        /// One logger named after LogHelper, shared by every static method.
        /// </summary>
        private static ILog logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public LogHelper()
        {
            // Loads log4net settings from the application's XML configuration; static calls made
            // before any instance exists do not run this step.
            XmlConfigurator.Configure();
           

            logger.Error("Message: " + "Start");
        }

        /// <summary>
        /// Log an Exception.
        /// </summary>
        /// <param name="ex">The exception.</param>
        public static void LogException(Exception ex)
        {
            string message = ex.InnerException != null ? ex.InnerException.Message : ex.Message;

            logger.Error("Message: " + message + Environment.NewLine + "Stack Trace: " + ex.StackTrace);
        }

        /// <summary>
        /// Log an Exception.
        /// </summary>
        /// <param name="ex">The exception.</param>
        public static void WriteErrorLog(Exception ex)
        {
            string message = ex.InnerException != null ? ex.InnerException.Message : ex.Message;

            logger.Error("Message: " + message + Environment.NewLine + "Stack Trace: " + ex.StackTrace);
        }

        public static void WriteErrorLog(string message)
        {

            logger.Error("Message: " + message + Environment.NewLine);
        }

        public static void WriteErrorLog(SqlException exc)
        {
            string message = exc.InnerException != null ? exc.InnerException.Message : exc.Message;

            logger.Error("Message: " + message + Environment.NewLine + "Stack Trace: " + exc.StackTrace);
        }
        

       
    }
}
