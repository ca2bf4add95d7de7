/*
 * Integer codes naming the kinds of popup, numbered 0 to 7 without gaps.
 */
namespace FenreTix.Common {
    class PopUpTypeConst {
        public const int POPUP_TYPE_SCHEDULE = 0;
        public const int POPUP_TYPE_PMAIL = 1;
        public const int POPUP_TYPE_SMAIL = 2;
        public const int POPUP_TYPE_QUOTA = 3;
        public const int POPUP_TYPE_FAX = 4;
        public const int POPUP_TYPE_SHARE_LOCK = 5;
        public const int POPUP_TYPE_MESSENGER = 6;
        /// <summary>
        /// Backup, at 7, is the highest code.
        /// </summary>
        public const int POPUP_TYPE_BACKUP = 7;
    }
}
