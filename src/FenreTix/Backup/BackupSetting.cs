/*
 * Holds one backup configuration as plain settable properties: five target path and extension
 * pairs, the mailer type and its data path, schedule fields, generation count, capacity limit in
 * MB, passive mode flag, the last backup date as a string and the free capacity at the
 * destination. The folder, mailer and period codes are int constants rather than an enum, so
 * Mailer and Period accept any int, and nothing in the class checks them. The target paths are
 * strings, and no property here stores a TARGET_FOLDER code.
 */
namespace FenreTix.Backup
{
    // バックアップ設定情報クラス
    public class BackupSetting
    {
        // 対象フォルダ
        public const int TARGET_FOLDER_MY_DOCUMENTS = 0;
        public const int TARGET_FOLDER_MY_MUSIC = 1;
        public const int TARGET_FOLDER_MY_PICTURES = 2;
        public const int TARGET_FOLDER_USER_PROFILE = 3;
        public const int TARGET_FOLDER_DESKTOP = 4;
        /// <summary>
        /// OTHER takes -1, outside the 0 to 4 run of the named folders.
        /// </summary>
        public const int TARGET_FOLDER_OTHER = -1;

        // メーラータイプ
        public const int MAILER_NONE = -1;
        /// <summary>
        /// The named mailers run 0 to 4, leaving -1 for MAILER_NONE.
        /// </summary>
        public const int MAILER_OUTLOOK = 0;
        public const int MAILER_OUTLOOK_EXPRESS = 1;
        public const int MAILER_WINDOWS_MAIL = 2;
        public const int MAILER_WINDOWS_LIVE_MAIL = 3;
        public const int MAILER_THUNDERBIRD = 4;

        // 実行頻度
        public const int PERIOD_DAILY = 0;
        /// <summary>
        /// These three codes fill 0 to 2 with no negative sentinel, unlike the folder and mailer
        /// codes.
        /// </summary>
        public const int PERIOD_WEEKLY = 1;
        public const int PERIOD_MONTHLY = 2;

        // バックアップ設定の有効性
        public bool ValidFlg { get; set; }

        // 対象フォルダ１
        
        public string TargetPath1 { get; set; }

        // 対象フォルダ２
        
        public string TargetPath2 { get; set; }

        // 対象フォルダ３
        
        public string TargetPath3 { get; set; }

        // 対象フォルダ４
        
        public string TargetPath4 { get; set; }

        // 対象フォルダ５
        
        public string TargetPath5 { get; set; }

        // 対象フォルダ１の拡張子抽出設定
        
        public string Extension1 { get; set; }

        // 対象フォルダ２の拡張子抽出設定
        
        public string Extension2 { get; set; }

        // 対象フォルダ３の拡張子抽出設定
        
        public string Extension3 { get; set; }

        // 対象フォルダ４の拡張子抽出設定
        
        public string Extension4 { get; set; }

        // 対象フォルダ５の拡張子抽出設定
        
        public string Extension5 { get; set; }

        // メーラータイプ
        
        public int Mailer { get; set; }

        // メーラーデータの格納フォルダパス
        
        public string MailerPath { get; set; }

        // 実行頻度（[毎日,毎週,毎月]）
        
        public int Period { get; set; }

        // 実行日（毎週）
        
        public int Week { get; set; }

        // 実行日（毎月）
        
        public int Day { get; set; }

        // 実行時間（時）
        
        public int Hour { get; set; }

        // 実行時間（分）
        
        public int Minute { get; set; }

        // 世代数
        
        public int Generation { get; set; }

        // バックアップ容量上限[MB]
        
        public int MaximumCapacity { get; set; }

        // パッシブモードの使用／不使用
        public bool UsePassive { get; set; }
        
        // 前回バックアップ日時（文字列）
        
        public string BackupDate { get; set; }

        // バックアップ先空き容量
        
        public long FreeCapacity { get; set; }
    }
}
