/*
 * Holds integer error codes as named constants, so code can refer to each failure condition by
 * name instead of by its number.
 */
namespace ValnoLio.Miscellaneous
{
    /// <summary>
    /// class that can be used to note error codes
    /// </summary>
    public static class ErrorCodes
    {
        public const int METHOD_REJECTED = 8001;
        public const int SERVER_BUSY_WITH_OTHER_CLIENT_REQUEST = 8002;
        public const int ALREADY_OPEN = 8003;
        public const int CLIENT_CONFIGURATION_ERROR = 8004;
        /// <summary>
        /// The codes run from 8001 to 8015, and 8005 to 8009 are not assigned here.
        /// </summary>
        public const int CLIENT_SOCKET_ERROR = 8010;
        public const int CLIENT_NOT_CONNECTED = 8011;
        public const int CLIENT_SOCKET_EXCEPTION = 8012;
        public const int TERMINAL_NOT_CONNECTED = 8013;
        public const int FORMAT_ERROR = 8014;
        public const int PROCESSING_PREVIOUS_COMMAND = 8015;
    }
}
