/*
 * Marks a CustomApplicationException as handled, then logs its message and stack trace through
 * LogHelper.
 */
namespace Brarolio.Helper
{
    public class ExceptionUtility
    {
        public static void HandleCustomApplicationException<T>(CustomApplicationException exception)
        {
            
            exception.IsHandled = true;
            LogHelper.WriteErrorLog(exception);
        }
  
    }
}
