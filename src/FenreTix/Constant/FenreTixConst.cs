using System;

namespace FenreTix.Constant
{
    /// <summary>
    /// 定数クラス
    /// </summary>
    public class FenreTixConst
    {
        /****************************************
         * 定数定義(各種ページURL)
         ****************************************/

        /// <summary>
        /// クライアント認証ページ
        /// </summary>
        public const string USER_LOGIN = "ClientAuth.page";

        /// <summary>
        /// ログアウトページ
        /// </summary>
        public const string USER_LOGOUT = "ClientLogout.page";

        /// <summary>
        /// ユーザ登録ページ
        /// </summary>
        public const string USER_ADD = "ClientUserAdd.page";

        /// <summary>
        /// パスワード変更ページ
        /// </summary>
        public const string USER_CHANGE_PASSWORD = "ClientChangePassword.page";

        /// <summary>
        /// 氏名情報更新ページ
        /// </summary>
        public const string USER_CHANGE_FULL_NAME = "ClientChangeFullName.page";

        /// <summary>
        /// ユーザ割り当てPC変更ページ
        /// </summary>
        public const string USER_CHANGE_PC_NAME = "ClientChangePcName.page";

        /// <summary>
        /// ディスク使用量情報登録ページ
        /// </summary>
        public const string DISK_CAPACITY_UPLOAD = "ClientDiskCapacityUpload.page";

        /// <summary>
        /// 監視情報登録ページ
        /// </summary>
        public const string MONITOR = "ClientMonitor.page";

        /// <summary>
        /// 更新モジュール配信ページ
        /// </summary>
        public const string PATCH_DOWNLOAD = "ClientPatchDownload.page";

        /// <summary>
        /// 起動中プロセス情報登録ページ
        /// </summary>
        public const string SOFTWARE_UPLOAD = "ClientSoftwareUpload.page";

        /// <summary>
        /// サーバ証明書配信ページ
        /// </summary>
        public const string CERTIFICATE_DOWNLOAD = "ClientCertificateDownload.page";

        /// <summary>
        /// ポップアップ予定取得ページ
        /// </summary>
        public const string GET_POPUP_SCHEDULE = "ClientGetPopUpSchedule.page";

        /// <summary>
        /// ポップアップメール取得ページ
        /// </summary>
        public const string GET_NEW_MAIL = "ClientGetNewMail.page";

        /// <summary>
        /// 氏名情報同期ページ
        /// </summary>
        public const string FULL_NAME_SYNCHRONIZATION = "ClientFullNameSynchronization.page";

        /// <summary>
        /// 共有フォルダ監視画面
        /// </summary>
        public const string SHARE_FOLDER_MONITOR = "ClientShareFolderMonitor.page";

        /// <summary>
        /// クライアントバックアップ設定取得
        /// </summary>
        public const string GET_BACKUP_SETTING = "ClientGetBackupSetting.page";

        /// <summary>
        /// 処理実行結果通知
        /// </summary>
        public const string CLIENT_PROCESS_RESULT_RECIEVE = "ClientProcessResultRecieve.page";

        /// <summary>
        /// バックアップ対象ファイルパス一覧ファイルアップロード
        /// </summary>
        public const string BACKUP_MAILER_PATH_UPLOAD = "ClientBackupMailerPathUpload.page";

        /// <summary>
        /// バックアップファイル情報アップロード
        /// </summary>
        public const string BACKUP_FILE_CSV_UPLOAD = "ClientBackupListUpload.page";

        /// <summary>
        /// バックアップメール情報アップロード
        /// </summary>
        public const string BACKUP_MAIL_CSV_UPLOAD = "ClientBackupDataUpload.page";

        /// <summary>
        /// バックアップ終了通知
        /// </summary>
        public const string BACKUP_END_NOTIFICATION = "ClientBackupEndNotification.page";

        /// <summary>
        /// バックアップ進捗通知
        /// </summary>
        public const string BACKUP_PROGRESS_NOTIFICATION = "ClientBackupProgressNotification.page";

        /// <summary>
        /// バックアップ進捗状況取得
        /// </summary>
        public const string BACKUP_GET_PROGRESS = "ClientGetProgress.page";

        /// <summary>
        /// 全文検索 - チェック
        /// </summary>
        public const string FULL_TEXT_CHECK = "ClientFullTextSearchCheck.page";

        /// <summary>
        /// 全文検索 - 検索
        /// </summary>
        public const string FULL_TEXT_SEARCH = "ClientFullTextSearchFileSearch.page";

        /// <summary>
        /// 全文検索 - ファイルアップロードキャンセル
        /// </summary>
        public const string FULL_TEXT_CANCEL = "ClientFullTextSearchCancel.page";

        /****************************************
         * 定数定義(リクエストキー)
         ****************************************/

        /// <summary>
        /// ユーザID
        /// </summary>
        public const String USER_NAME = "user_name";

        /// <summary>
        /// 氏名
        /// </summary>
        public const String FULL_NAME = "full_name";

        /// <summary>
        /// パスワード
        /// </summary>
        public const String PASSWORD = "password";

        /// <summary>
        /// デバイス名
        /// </summary>
        public const String DEVICE_NAME = "device_name";

        /// <summary>
        /// クライアント端末名
        /// </summary>
        public const String OLD_DEVICE_NAME = "old_device_name";

        /// <summary>
        /// ドライブレター
        /// </summary>
        public const String DRIVE_LETTER = "drive_letter";

        /// <summary>
        /// ドライブ容量
        /// </summary>
        public const String DRIVE_USED_AMOUNT = "drive_used_amount";

        /// <summary>
        /// ドライブ総容量
        /// </summary>
        public const String DRIVE_TOTAL_SIZE = "drive_total_size";

        /// <summary>
        /// 自動ログインフラグ
        /// </summary>
        public const String AUTO_LOGIN_FLAG = "auto_login_flag";

        /// <summary>
        /// クライアントバージョン
        /// </summary>
        public const String CLIENT_VERSION = "client_version";

        /// <summary>
        /// ログイン状態
        /// </summary>
        public const String LOGIN_STS = "login_sts";


        /// <summary>
        /// 変更前パスワード
        /// </summary>
        public const String OLD_PASSWORD = "old_password";

        /// <summary>
        /// 参加ポリシー操作フラグ
        /// </summary>
        public const String POLICY_OPERATION_FLAG = "policy_operation_flag";

        /// <summary>
        /// 参加ポリシーID
        /// </summary>
        public const String POLICY_ID = "policy_id";

        /// <summary>
        /// 参加ポリシー情報更新日時
        /// </summary>
        public const String POLICY_UPDATE_DATE = "policy_update_date";

        /// <summary>
        /// 参加デバイス操作フラグ
        /// </summary>
        public const String DEVICE_OPERATION_FLAG = "device_operation_flag";

        /// <summary>
        /// 参加デバイスID
        /// </summary>
        public const String DEVICE_ID = "device_id";

        /// <summary>
        /// 参加デバイス情報更新日時
        /// </summary>
        public const String DEVICE_UPDATE_DATE = "device_update_date";

        /// <summary>
        /// 証明書操作フラグ
        /// </summary>
        public const String CERTIFICATE_OPERATION_FLAG = "certificate_operation_flag";

        /// <summary>
        /// 証明書作成日時
        /// </summary>
        public const String CERTIFICATE_CREATE_DATE = "certificate_create_date";

        /// <summary>
        /// 最終ポップアップ確認日時（個人メール）
        /// </summary>
        public const String NEW_PMAIL_LAST_GET_DATE = "new_pmail_last_get_date";

        /// <summary>
        /// 最終ポップアップ確認日時（全社メール）
        /// </summary>
        public const String NEW_SMAIL_LAST_GET_DATE = "new_smail_last_get_date";

        /// <summary>
        /// 同期実施ユーザ
        /// </summary>
        public const String SYNCHRONIZED_FULL_NAME_USER = "synchronized_full_name_user";

        /// <summary>
        /// 氏名情報同期フラグ
        /// </summary>
        public const String FULL_NAME_SYNCHRONIZED_FLG = "full_name_synchronized_flg";

        /// <summary>
        /// 証明書リネーム後の名称
        /// </summary>
        public const String CERTIFICATE_NAME = "certificate_name";

        /// <summary>
        /// ユーザ取り違えフラグ
        /// </summary>
        public const String USER_PC_OVERLAP_FLG = "user_pc_overlap_flg";

        /****************************************
         * 定数定義(レスポンスキー)
         ****************************************/

        /// <summary>
        /// リターンコード
        /// </summary>
        public const String RETURN_CODE = "return_code";

        /// <summary>
        /// システムバージョン
        /// </summary>
        public const String SYSTEM_VERSION = "system_version";

        /// <summary>
        /// クライアント最新バージョン
        /// </summary>
        public const String SYS_CLIENT_VERSION = "client_version";

        /// <summary>
        /// 管理者フラグ
        /// </summary>
        public const String IS_ADMIN = "is_admin";

        /// <summary>
        /// ポリシー情報のリスト
        /// </summary>
        public const String POLICY_SETTING = "policy_setting";

        /// <summary>
        /// デバイス情報のリスト
        /// </summary>
        public const String DEVICE_SETTING = "device_setting";

        /// <summary>
        /// クォータ超過ステータス
        /// </summary>
        public const String QUOTA_STATUS = "quota_status";

        /// <summary>
        /// GW URL
        /// </summary>
        public const String GW_URL = "gw_url";

        /// <summary>
        /// ユーザID
        /// </summary>
        public const String USER_ID = "user_id";

        /// <summary>
        /// 個体管理情報
        /// </summary>
        public const String ORDER_NO = "order_no";

        /// <summary>
        /// ログインコード
        /// </summary>
        public const String LOGIN_CODE = "login_code";

        /// <summary>
        /// 共有フォルダロックステータス
        /// </summary>
        public const String SHARE_FOLDER_LOCK_STATUS = "share_folder_lock_status";

        /// <summary>
        /// クライアントバックアップ設定ステータス
        /// </summary>
        public const String CLIENT_BACKUP_SETTING_STATUS = "client_backup_setting_status";

        /// <summary>
        /// クライアントバックアップステータス
        /// </summary>
        public const String CLIENT_BACKUP_STATUS = "client_backup_status";

        /// <summary>
        /// クライアントバックアップ実行可能フラグ
        /// </summary>
        public const String CLIENT_BACKUP_AVAILABLE = "client_backup_available";

        /// <summary>
        /// クライアントバックアップ実行即時フラグ
        /// </summary>
        public const String CLIENT_BACKUP_EXEC_NOW = "client_backup_exec_now";

        /// <summary>
        /// バックアップ実行日
        /// </summary>
        public const String BACKUP_EXECUTE_DATE = "backup_execute_date";

        /// <summary>
        /// バックアップ実行モード
        /// </summary>
        public const String BACKUP_MODE = "backup_mode";

        /// <summary>
        /// バックアップメールのみ実行フラグ
        /// </summary>
        public const String BACKUP_MAILER_ONLY = "backup_mailer_only";

        /// <summary>
        /// 処理種別
        /// </summary>
        public const String PROCESS_TYPE = "process_type";

        /// <summary>
        /// 処理実行結果コード
        /// </summary>
        public const String PROCESS_RESULT_CODE = "process_result_code";

        /// <summary>
        /// 処理実行結果メッセージ
        /// </summary>
        public const String PROCESS_RESULT_MESSAGE = "process_result_message";

        /// <summary>
        /// バックアップ対象
        /// </summary>
        public const String BACKUP_DATA_TARGET = "data_target";

        /// <summary>
        /// バックアップ結果ステータス
        /// </summary>
        public const String BACKUP_RESULT_STATUS = "backup_result_status";

        /// <summary>
        /// バックアップ結果メッセージ
        /// </summary>
        public const String BACKUP_RESULT_MESSAGE = "backup_result_message";

        /// <summary>
        /// バックアップエラー詳細
        /// </summary>
        public const String BACKUP_RESULT_ERRORTRACE = "backup_result_errortrace";

        /// <summary>
        /// 処理進捗分母
        /// </summary>
        public const String PROGRESS_DENOMINATOR = "progress_denominator";

        /// <summary>
        /// 処理進捗分子
        /// </summary>
        public const String PROGRESS_NUMERATOR = "progress_numerator";

        /// <summary>
        /// H2連携CSVファイルの内容
        /// </summary>
        public const String CONTENT = "content";

        /// <summary>
        /// 認証可否
        /// </summary>
        public const String IS_VALID = "is_valid";

        /// <summary>
        /// 対象パス1
        /// </summary>
        public const String TARGET_PATH_1 = "target_path_1";

        /// <summary>
        /// 対象パス2
        /// </summary>
        public const String TARGET_PATH_2 = "target_path_2";

        /// <summary>
        /// 対象パス3
        /// </summary>
        public const String TARGET_PATH_3 = "target_path_3";

        /// <summary>
        /// 対象パス4
        /// </summary>
        public const String TARGET_PATH_4 = "target_path_4";

        /// <summary>
        /// 対象パス5
        /// </summary>
        public const String TARGET_PATH_5 = "target_path_5";

        /// <summary>
        /// 拡張子1
        /// </summary>
        public const String EXTENSION_1 = "extension_1";

        /// <summary>
        /// 拡張子2
        /// </summary>
        public const String EXTENSION_2 = "extension_2";

        /// <summary>
        /// 拡張子3
        /// </summary>
        public const String EXTENSION_3 = "extension_3";

        /// <summary>
        /// 拡張子4
        /// </summary>
        public const String EXTENSION_4 = "extension_4";

        /// <summary>
        /// 拡張子5
        /// </summary>
        public const String EXTENSION_5 = "extension_5";

        /// <summary>
        /// メーラー
        /// </summary>
        public const String MAILER = "mailer";

        /// <summary>
        /// メーラーパス
        /// </summary>
        public const String MAILER_PATH = "mailer_path";

        /// <summary>
        /// 間隔
        /// </summary>
        public const String PERIOD = "period";

        /// <summary>
        /// 週
        /// </summary>
        public const String WEEK = "week";

        /// <summary>
        /// 日
        /// </summary>
        public const String DAY = "day";

        /// <summary>
        /// 時
        /// </summary>
        public const String HOUR = "hour";

        /// <summary>
        /// 分
        /// </summary>
        public const String MINUTE = "minute";

        /// <summary>
        /// 世代数
        /// </summary>
        public const String GENERATION = "generation";

        /// <summary>
        /// バックアップ設定取得有効フラグ
        /// </summary>
        public const String BACKUP_SETTING_DB_VALID_FLG = "backup_setting_db_valid_flg";

        /// <summary>
        /// バックアップ設定取得保存先有効フラグ1
        /// </summary>
        public const String BACKUP_SETTING_DB_TARGET_1_VALID = "backup_setting_db_target_1_valid";

        /// <summary>
        /// バックアップ設定取得保存先フォルダパス1
        /// </summary>
        public const String BACKUP_SETTING_DB_TARGET_FOLDER_PATH_1 = "backup_setting_db_target_folder_path_1";

        /// <summary>
        /// バックアップ設定取得保存先有効フラグ2
        /// </summary>
        public const String BACKUP_SETTING_DB_TARGET_2_VALID = "backup_setting_db_target_2_valid";

        /// <summary>
        /// バックアップ設定取得保存先フォルダパス2
        /// </summary>
        public const String BACKUP_SETTING_DB_TARGET_FOLDER_PATH_2 = "backup_setting_db_target_folder_path_2";

        /// <summary>
        /// バックアップ設定取得保存先有効フラグ3
        /// </summary>
        public const String BACKUP_SETTING_DB_TARGET_3_VALID = "backup_setting_db_target_3_valid";

        /// <summary>
        /// バックアップ設定取得保存先フォルダパス3
        /// </summary>
        public const String BACKUP_SETTING_DB_TARGET_FOLDER_PATH_3 = "backup_setting_db_target_folder_path_3";

        /// <summary>
        /// バックアップ設定取得拡張子
        /// </summary>
        public const String BACKUP_SETTING_DB_EXTENSION = "backup_setting_db_extension";

        /// <summary>
        /// バックアップ設定取得間隔
        /// </summary>
        public const String BACKUP_SETTING_DB_PERIOD = "backup_setting_db_period";
        
        /// <summary>
        /// バックアップ設定取得週
        /// </summary>
        public const String BACKUP_SETTING_DB_WEEK = "backup_setting_db_week";

        /// <summary>
        /// バックアップ設定取得日
        /// </summary>
        public const String BACKUP_SETTING_DB_DAY = "backup_setting_db_day";

        /// <summary>
        /// バックアップ設定取得時
        /// </summary>
        public const String BACKUP_SETTING_DB_HOUR = "backup_setting_db_hour";

        /// <summary>
        /// バックアップ設定取得分
        /// </summary>
        public const String BACKUP_SETTING_DB_MINUTE = "backup_setting_db_minute";

        /// <summary>
        /// バックアップ設定取得世代数
        /// </summary>
        public const String BACKUP_SETTING_DB_GENERATION = "backup_setting_db_generation";

        /// <summary>
        /// 容量最大
        /// </summary>
        public const String MAXIMUM_CAPACITY = "maximum_capacity";

        /// <summary>
        /// 容量空き
        /// </summary>
        public const String FREE_CAPACITY = "free_capacity";

        /// <summary>
        /// パッシブ転送利用フラグ
        /// </summary>
        public const String USE_PASSIVE_FLG = "use_passive_flg";

        /// <summary>
        /// 取得進捗対象
        /// </summary>
        public const String PROGRESS_TARGET = "progress_target";

        /// <summary>
        /// ツリー対象パス
        /// </summary>
        public const String TREE_TARGET_PATH = "tree_target_path";

        /// <summary>
        /// ファイル整合性チェック - 検索_ファイル名
        /// </summary>
        public const String SEARCH_FILE_NAME = "search_file_name";

        /// <summary>
        /// ファイル整合性チェック - 検索_フォルダ名
        /// </summary>
        public const String SEARCH_FOLDER_NAME = "search_folder_name";

        /// <summary>
        /// ファイル整合性チェック - 検索_更新日_FROM
        /// </summary>
        public const String SEARCH_DATE_FROM = "search_date_from";

        /// <summary>
        /// ファイル整合性チェック - 検索_更新日_TO
        /// </summary>
        public const String SEARCH_DATE_TO = "search_date_to";

        /// <summary>
        /// ファイル整合性チェック - 検索_FROM
        /// </summary>
        public const String SEARCH_FROM = "search_from";

        /// <summary>
        /// ファイル整合性チェック - 検索_TO
        /// </summary>
        public const String SEARCH_TO = "search_to";

        /// <summary>
        /// ファイル整合性チェック - 検索_件名
        /// </summary>
        public const String SEARCH_SUBJECT = "search_subject";

        /// <summary>
        /// ファイル整合性チェック - 検索_本文
        /// </summary>
        public const String SEARCH_BODY = "search_body";

        /// <summary>
        /// ファイル整合性チェック - 検索_添付
        /// </summary>
        public const String SEARCH_ATTACHMENTS = "search_attachments";

        /// <summary>
        /// ファイル整合性チェック - 検索_ファイル名 DB
        /// </summary>
        public const String SEARCH_DB_FILE_NAME = "search_db_file_name";

        /// <summary>
        /// ファイル整合性チェック - 検索_フォルダ名 DB
        /// </summary>
        public const String SEARCH_DB_FOLDER_NAME = "search_db_folder_name";

        /// <summary>
        /// ファイル整合性チェック - 検索_取得件数上限
        /// </summary>
        public const String SEARCH_MAXIMUM_NUMBER = "search_maximum_number";

        /// <summary>
        /// ファイル整合性チェック - 復元ファイルリスト
        /// </summary>
        public const String RESTORE_FILE_LIST = "restore_file_list";

        /// <summary>
        /// ファイル整合性チェック - 復元フォルダリスト
        /// </summary>
        public const String RESTORE_FOLDER_LIST = "restore_folder_list";
        
        /// <summary>
        /// ファイル整合性チェック - 復元先パス
        /// </summary>
        public const String RESTORE_DESTINATION_PATH = "restore_destination_path";

        /****************************************
         * 定数定義(セッションキー)
         ****************************************/

        /// <summary>
        /// 全文検索_インデックス更新中か
        /// </summary>
        public const String SESKEY_DB_CACHE_UPDATE = "dbCacheUpdate";

        /// <summary>
        /// 全文検索_対象フォルダ
        /// </summary>
        public const String SESKEY_TARGET_FOLDER = "targetFolder";

        /// <summary>
        /// 全文検索_選択対象フォルダ直下の一覧
        /// </summary>
        public const String SESKEY_SUB_FOLDER = "subFolder";

        /// <summary>
        /// 全文検索_検索キーワード
        /// </summary>
        public const String SESKEY_SEARCH_STRING = "searchString";

        /// <summary>
        /// 全文検索_検索キーワード2
        /// </summary>
        public const String SESKEY_SEARCH_STRING2 = "searchString2";

        /// <summary>
        /// 全文検索_検索キーワード3
        /// </summary>
        public const String SESKEY_SEARCH_STRING3 = "searchString3";

        /// <summary>
        /// 全文検索_検索キーワード4
        /// </summary>
        public const String SESKEY_SEARCH_STRING4 = "searchString4";

        /// <summary>
        /// 全文検索_検索キーワード5
        /// </summary>
        public const String SESKEY_SEARCH_STRING5 = "searchString5";

        /// <summary>
        /// 全文検索_判別条件
        /// </summary>
        public const String SESKEY_DISTINCTION = "distinction";

        /// <summary>
        /// 全文検索_ファイル名
        /// </summary>
        public const String SESKEY_SEARCH_FIlE_NAME = "searchFileName";

        /// <summary>
        /// 全文検索_AND/OR条件
        /// </summary>
        public const String SESKEY_CONDITION = "condition";

        /// <summary>
        /// 全文検索_詳細検索表示
        /// </summary>
        public const String SESKEY_SHOW_DETAIL_SEARCH = "showDetailsSearch";

        /// <summary>
        /// 全文検索_検索取得件数上限
        /// </summary>
        public const String SESKEY_SEARCH_MAXIMUM_NUMBER = "searchMaximumNumber";

        /// <summary>
        /// 全文検索_検索対象ファイル件数
        /// </summary>
        public const String SESKEY_NUMBER_OF_FILES = "numberOfFiles";

        /// <summary>
        /// 全文検索_最終更新日時
        /// </summary>
        public const String SESKEY_INDEX_LAST_UPDATE = "indexLastUpdate";

        /// <summary>
        /// 全文検索_検索チェック更新削除
        /// </summary>
        public const String SESKEY_DELETE_INDEX_FLG = "deleteIndexFlg";

        /// <summary>
        /// 全文検索_更新処理中フラグ
        /// </summary>
        public const String SESKEY_UPDATE_RUN = "updateRun";

        /// <summary>
        /// 全文検索 - 使用"ON"
        /// </summary>
        public const string FULL_TEXT_SEARCH_ON = "on";

        /// <summary>
        /// 全文検索 - 使用"OFF"
        /// </summary>
        public const string FULL_TEXT_SEARCH_OFF = "off";

        /// <summary>
        /// 全文検索 - 接続成功
        /// </summary>
        public const int FULL_TEXT_SEARCH_SUCCESS = 0;

        /// <summary>
        /// 全文検索 - 接続失敗
        /// </summary>
        public const int FULL_TEXT_SEARCH_FAILURE = 1;

        /// <summary>
        /// 全文検索 - 操作失敗
        /// </summary>
        public const int FULL_TEXT_SEARCH_OPERATION_FAILURE = 2;

        /// <summary>
        /// 全文検索 - その他エラー
        /// </summary>
        public const int FULL_TEXT_SEARCH_OTHER_FAILURE = 3;

        /// <summary>
        /// ファイルリスト
        /// </summary>
        public const String RETKEY_FILELIST = "file_list";

        /// <summary>
        /// エラーメッセージ
        /// </summary>
        public const String RETKEY_ERROR_MESSAGE = "errorMessage";

        /// <summary>
        /// ファイル名
        /// </summary>
        public const String JSONKEY_FILE_NAME = "fileName";

        /// <summary>
        /// ファイルパス
        /// </summary>
        public const String JSONKEY_FILE_PATH = "filePath";

        /// <summary>
        /// ファイルサイズ
        /// </summary>
        public const String JSONKEY_FILE_SIZE = "fileSize";

        /// <summary>
        /// ファイル最終更新日
        /// </summary>
        public const String JSONKEY_FILE_UPDATE = "fileUpdate";

        /// <summary>
        /// ローカルグループポリシーフォルダ
        /// </summary>
        public const String SHUTDOWN_SCRIPTS = @"C:\Windows\System32\GroupPolicy\Machine\Scripts";

        /// <summary>
        /// シャットダウン処理登録設定ファイルパス
        /// </summary>
        public const String SHUTDOWN_SCRIPTS_INI = @"C:\Windows\System32\GroupPolicy\Machine\Scripts\scripts.ini";

        #region OS別バイナリファイル格納フォルダ

        /// <summary>
        /// "bin"フォルダ
        /// </summary>
        public const String FOLDER_BIN = @"\bin\";

        /// <summary>
        /// Windows XP用フォルダ
        /// </summary>
        public const String FOLDER_BIN_WINDOWS_XP = @"\bin\5.1\";

        /// <summary>
        /// Windows XP Pro用フォルダ
        /// </summary>
        public const String FOLDER_BIN_WINDOWS_XP_PRO = @"\bin\5.1\";

        /// <summary>
        /// Windows Vista用フォルダ
        /// </summary>
        public const String FOLDER_BIN_WINDOWS_VISTA = @"\bin\6.1\";

        /// <summary>
        /// Windows 7用フォルダ
        /// </summary>
        public const String FOLDER_BIN_WINDOWS_7 = @"\bin\6.1\";

        /// <summary>
        /// Windows 8用フォルダ
        /// </summary>
        public const String FOLDER_BIN_WINDOWS_8 = @"\bin\6.1\";

        /// <summary>
        /// Windows 8.1用フォルダ
        /// </summary>
        public const String FOLDER_BIN_WINDOWS_81 = @"\bin\6.1\";

        /// <summary>
        ///  Windows 10用フォルダ
        /// </summary>
        public const String FOLDER_BIN_WINDOWS_10 = @"\bin\10.0\";

        #region ショートカットリンク生成関連
        /// <summary>
        /// shell32.dllのファイル名
        /// </summary>
        public const String SHELL32_DLL_NAME = "Interop.Shell32.dll";

        /// <summary>
        /// shell32.dllのクラス名
        /// </summary>
        public const String SHELL32_DLL_SHELL_CLASS = "Shell32.ShellClass";
        #endregion
        #endregion

        /// <summary>
        /// ワークフォルダファイル名
        /// </summary>
        public const String WORK_FOLDER_XML = @"\work_folder.xml";

        /// <summary>
        /// 暗号化キー
        /// </summary>
        public const String AES_KEY = "AES_KEY_PLACEHOLDER";

        /// <summary>
        /// プロセス名:Disk上限超過通知
        /// </summary>
        public const String DISK_CAPACITY_KEY = "DiskCapacity";

        /// <summary>
        /// ユーザ取り違えステータス
        /// </summary>
        public enum UserPcOverLapStatus : short
        {
            /// <summary>
            /// 確認前
            /// </summary>
            NOTYET = 0,
            /// <summary>
            /// 登録
            /// </summary>
            REGIST = 1
        }
    }
}
