using FenreTix.Backup;

namespace FenreTix.Common
{
    /// <summary>
    /// メーラー種別（BackupSetting.MAILER_* と同じ値）
    /// </summary>
    public enum MailNum
    {
        /// <summary>
        /// Each member takes its value from the backup setting constants, so an int mailer value
        /// and these members compare directly.
        /// </summary>
        OUTLOOK = BackupSetting.MAILER_OUTLOOK,
        OUTLOOK_EXPRESS = BackupSetting.MAILER_OUTLOOK_EXPRESS,
        WINDOWS_MAIL = BackupSetting.MAILER_WINDOWS_MAIL,
        WINDOWS_LIVE_MAIL = BackupSetting.MAILER_WINDOWS_LIVE_MAIL,
        THUNDERBIRD = BackupSetting.MAILER_THUNDERBIRD
    }
}
