/*
 * Exception type that writes its message, and any inner exception, to the error log through
 * LogHelper as it is built, then throws a plain Exception while IsHandled is false.
 */
using System;

namespace Brarolio.Helper
{
    public class CustomApplicationException : Exception
    {
        public bool IsHandled { get; set; }
        public bool IsApplicationError { get; set; }
        
        public String Layer { get; set; }

        public CustomApplicationException(string exceptionMessage)
            : base(exceptionMessage)
        {
            LogHelper.WriteErrorLog(exceptionMessage);
            // IsHandled is still false here because no setter can run before the constructor
            // finishes, so a plain Exception is thrown instead.
            if (IsHandled==false)
                throw new Exception(exceptionMessage);
        }

        public CustomApplicationException(string exceptionMessage, Exception innerException)
            : base(exceptionMessage, innerException)
        {
            LogHelper.WriteErrorLog(exceptionMessage);
            if (innerException != null)
            {
                LogHelper.WriteErrorLog(innerException);
            }
            if (IsHandled == false)
                throw new Exception((innerException != null) ? innerException.Message : exceptionMessage);
        }
    }
}
