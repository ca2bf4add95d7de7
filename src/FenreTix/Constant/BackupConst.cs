using System;

namespace FenreTix.Constant
{
    /// <summary>
    /// バックアップ定数クラス
    /// </summary>
    public class BackupConst
    {
        /// <summary>
        /// 自動実行モード
        /// </summary>
        public const String AUTO_MODE = "A";

        /// <summary>
        /// 手動実行モード
        /// </summary>
        public const String MANUAL_MODE = "M";

        /// <summary>
        /// ターゲット：バックアップ
        /// </summary>
        public const String TARGET_BACKUP = "backup";

        /// <summary>
        /// ターゲット：メール
        /// </summary>
        public const String TARGET_MAIL = "mail";

        /// <summary>
        /// ターゲット：エラー
        /// </summary>
        public const String ERROR = "error";

        /// <summary>
        /// メーラーのみ実行フラグ：はい
        /// </summary>
        public const String MAILER_ONLY_YES = "Y";

        /// <summary>
        /// メーラーのみ実行フラグ：いいえ
        /// </summary>
        public const String MAILER_ONLY_NO = "N";

        /// <summary>
        /// バックアップ実行ファイル（32bit）
        /// </summary>
        public const String EXE_NAME_X86 = "ClientBackup_x86.exe";

        /// <summary>
        /// FTP ユーザ名
        /// </summary>
        public const String FTP_USER_NAME = "FTP_USER_PLACEHOLDER";

        /// <summary>
        /// FTP パスワード
        /// </summary>
        public const String FTP_PASSWORD = "FTP_PASSWORD_PLACEHOLDER";

        /// <summary>
        /// 定数
        /// </summary>
        public const string ADDRESS_BOOK = "アドレス帳";

        /// <summary>
        /// 定数
        /// </summary>
        public const string TITLE_UNKNOWN = "タイトル不明";

        /// <summary>
        /// 定数
        /// </summary>
        public const string FOLDER_NAME_UNKNOWN = "フォルダ名不明";

        /// <summary>
        /// 定数
        /// </summary>
        public const string THUNDERBIRD_PROFILES = "profiles.ini";

        /// <summary>
        /// 定数
        /// </summary>
        public const string THUNDERBIRD_PREFS = "prefs.js";

        /// <summary>
        /// 定数
        /// </summary>
        public const string THUNDERBIRD_ABOOK = "abook.mab";

        /// <summary>
        /// 定数
        /// </summary>
        public const string THUNDERBIRD_DELIMITER = "From - ";

        /// <summary>
        /// 定数
        /// </summary>
        public const int THUNDERBIRD_PREFS_DIRECTORY_START = 44;

        /// <summary>
        /// 定数
        /// </summary>
        public const int THUNDERBIRD_PREFS_NAME_START = 39;

        /// <summary>
        /// 定数
        /// </summary>
        public const string THUNDERBIRD_PREFS_DIRECTORY_REGEX = "^user_pref\\(\"mail\\.server\\.server[1-9]?[0-9]\\.directory\", \"";

        /// <summary>
        /// 定数
        /// </summary>
        public const string THUNDERBIRD_PREFS_NAME_REGEX = "^user_pref\\(\"mail\\.server\\.server[1-9]?[0-9]\\.name\", \"";

        /// <summary>
        /// 定数 GWへの再取得の要求で使われている接続パス
        /// </summary>
        public const string THUNDERBIRD_ADRESS_PATH_FILE = "adressPath.txt";

        /// <summary>
        /// シャットダウン時のバックアップタイムアウト時間（分）
        /// </summary>
        public const Int32 SHUTDOWN_SCRIPT_TIMEOUT_MINUTES = 180;
    }
}
