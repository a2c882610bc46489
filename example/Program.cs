/*
 * Runs each helper call an application would make: it configures logging, logs each argument, logs
 * a nested exception, tries a database connection and prints result codes.
 */
using System;
using System.Configuration;
using System.Data.SqlClient;
using Brarolio.Helper;

namespace Brarolio.Example
{
    /// <summary>
    /// Calls the helper library the way a calling application does.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            // Constructing LogHelper configures logging and logs a start entry, so it has to come
            // before every logging call below.
            new LogHelper();
            foreach (string arg in args)
                LogHelper.WriteErrorLog(arg);

            try
            {
                throw new InvalidOperationException("Operation failed", new ArgumentException("Bad argument"));
            }
            catch (Exception ex)
            {
                // Logs the inner message, Bad argument, with the outer exception's stack trace.
                LogHelper.LogException(ex);
            }

            try
            {
                using (var connection = new SqlConnection(ConfigurationManager.ConnectionStrings["Database"].ConnectionString))
                    connection.Open();
            }
            catch (SqlException ex)
            {
                LogHelper.WriteErrorLog(ex);
                Console.WriteLine(MessageCodes.SqlErrorCode);
            }

            try
            {
                // The constructor throws a plain Exception carrying the inner message, Order not
                // found, which the catch below prints with the generic error code.
                new CustomApplicationException("Application error", new Exception("Order not found"));
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message + " " + MessageCodes.GenericErrorCode);
            }

            Console.WriteLine(MessageCodes.GenericSuccessCode);
        }
    }
}
