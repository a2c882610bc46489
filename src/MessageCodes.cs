/*
 * Holds string constants used as result codes: one for SQL errors, one for other errors, one for
 * success.
 */
namespace Brarolio.Helper
{
    /// <summary>
    /// Contains all message codes.
    /// </summary>
    public static class MessageCodes
    {
       
        public const string SqlErrorCode = "SQLException";

        public const string GenericErrorCode = "GenericException";

        public const string GenericSuccessCode = "Success";

       
    }
}
