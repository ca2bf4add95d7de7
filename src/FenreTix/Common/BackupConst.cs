/*
 * Shared constants for backup handling: mode and target codes, Y/N flags, mail-profile file names
 * with the patterns and offsets used to read server lines from its preferences file, a shutdown
 * script timeout in minutes, and a result status enum stored as short.
 */
namespace FenreTix.Common
{
    public class BackupConst
    {
        public const string AUTO_MODE = "A";
        public const string MANUAL_MODE = "M";

        public const string TARGET_BACKUP = "backup";
        public const string TARGET_MAIL = "mail";

        public const string ERROR = "error";

        public const string MAILER_ONLY_YES = "Y";
        public const string MAILER_ONLY_NO = "N";

        public const string FTP_USER_NAME = "clbkuser";
        public const string FTP_PASSWORD = "<FTP_PASSWORD>";

        public const string THUNDERBIRD_PROFILES        = "profiles.ini";
        public const string THUNDERBIRD_PREFS           = "prefs.js";
        public const string THUNDERBIRD_ABOOK           = "abook.mab";
        public const string THUNDERBIRD_DELIMITER       = "From - ";
        /// <summary>
        /// This equals the length of the text that the directory pattern below matches when the
        /// server number is one digit: user_pref(" is 11 characters, the key is 29 and ", " is 4,
        /// which gives 44. The name offset works out to 39 the same way.
        /// </summary>
        public const int   THUNDERBIRD_PREFS_DIRECTORY_START = 44;
        public const int   THUNDERBIRD_PREFS_NAME_START  = 39;
        /// <summary>
        /// The [0-9] class matches exactly one digit, so keys such as server10 match neither
        /// pattern.
        /// </summary>
        public const string THUNDERBIRD_PREFS_DIRECTORY_REGEX = "^user_pref\\(\"mail\\.server\\.server[0-9]\\.directory\", \"";
        public const string THUNDERBIRD_PREFS_NAME_REGEX      = "^user_pref\\(\"mail\\.server\\.server[0-9]\\.name\", \"";

        public const int SHUTDOWN_SCRIPT_TIMEOUT_MINUTES = 180;

        public enum BackupResultStatus : short
        {
            SUCCESS     = 0,
            FAILURE     = 1,
            LOCK_FAILED = 2,
        }
    }
}
