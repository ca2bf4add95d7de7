namespace FenreTix.Constant {
    /// <summary>
    /// 画面メッセージ定数管理
    /// </summary>
    public class MessageConst {

        #region タイトル

        /// <summary>
        /// AlirtClient
        /// </summary>
        public const string FENRETIX = "FenreTix3";
        /// <summary>
        /// エラー
        /// </summary>
        public const string ERROR_TITLE = "エラー";
        /// <summary>
        /// スケジュール通知
        /// </summary>
        public const string SCHEDULE_TITLE = "スケジュール通知";
        /// <summary>
        /// クォータ通知
        /// </summary>
        public const string QUOTA_TITLE = "クォータ通知";
        /// <summary>
        /// 全文検索
        /// </summary>
        public const string FULL_TEXT_SEARCH_TITLE = "全文検索";
        /// <summary>
        /// 手動バックアップ
        /// </summary>
        public const string MANUAL_BACKUP = "手動バックアップ";
        /// <summary>
        /// 定期バックアップ
        /// </summary>
        public const string REGULAR_BACKUP = "定期バックアップ";
         #endregion

        #region 非同期処理メッセージ

        /// <summary>
        /// ログイン中：
        /// </summary>
        public const string DURING_LOGIN = "ログイン中：";
        /// <summary>
        /// 開始処理中
        /// </summary>
        public const string DURING_START_PROCESSING = " 開始処理中";
        /// <summary>
        /// 終了処理中
        /// </summary>
        public const string DURING_END_PROCESSING = " 終了処理中";
        #endregion

        #region 入力チェックメッセージ

        /// <summary>
        /// サーバ名は必須項目です。
        /// </summary>
        public const string ADMIN_PC_IS_BLANK = "サーバ名は必須項目です。";
        /// <summary>
        /// サーバ名に全角文字が入力されています。
        /// </summary>
        public const string ADMIN_PC_USED_FULL_SIZE = "サーバ名に全角文字が入力されています。";

        /// <summary>
        /// ユーザ名は必須項目です。
        /// </summary>
        public const string USER_NAME_IS_BLANK = "ユーザ名は必須項目です。";
        /// <summary>
        /// ユーザ名[ {0} ]は使用できません。
        /// </summary>
        public const string USER_NAME_NOT_AVAILABLE = "ユーザ名[ {0} ]は使用できません。";
        /// <summary>
        /// ユーザ名が20文字を超えています。
        /// </summary>
        public const string USER_NAME_OVER_20 = "ユーザ名が20文字を超えています。";
        /// <summary>
        /// ユーザ名に禁止文字[ {0} ]が含まれています。
        /// </summary>
        public const string USER_NAME_NOT_USED = "ユーザ名に禁止文字[ {0} ]が含まれています。";

        /// <summary>
        /// フルネームが20文字を超えています。
        /// </summary>
        public const string FULL_NAME_OVER_20 = "フルネームが20文字を超えています。";
        /// <summary>
        /// フルネームに禁止文字[ {0} ]が含まれています。
        /// </summary>
        public const string FULL_NAME_NOT_USED = "フルネームに禁止文字[ {0} ]が含まれています。";

        /// <summary>
        /// パスワードは必須項目です。
        /// </summary>
        public const string PASSWORD_IS_BLANK = "パスワードは必須項目です。";
        /// <summary>
        /// パスワードに禁止文字[ {0} ]が含まれています。
        /// </summary>
        public const string PASSWORD_NOT_USED = "パスワードに禁止文字[ {0} ]が含まれています。";
        /// <summary>
        /// パスワードが8文字未満です。
        /// </summary>
        public const string PASSWORD_UNDER_8 = "パスワードが8文字未満です。";
        /// <summary>
        /// パスワードが127文字を超えています。
        /// </summary>
        public const string PASSWORD_OVER_127 = "パスワードが127文字を超えています。";
        /// <summary>
        /// パスワードは数字・英字の両方を1文字以上使用してください。 
        /// </summary>
        public const string PASSWORD_NOT_COMPLEX = "パスワードは数字・英字の両方を1文字以上使用してください。 ";

        /// <summary>
        /// パスワードが正しくありません。
        /// </summary>
        public const string PASSWORD_INCORRECT = "パスワードが正しくありません。";
        /// <summary>
        /// パスワードと確認用パスワードが一致しません。
        /// </summary>
        public const string PASSWORD_MISMATCHED = "パスワードと確認用パスワードが一致しません。";
        /// <summary>
        /// 現在のパスワードと新パスワードが同一です。
        /// </summary>
        public const string PASSWORD_UNMODIFIED = "現在のパスワードと新パスワードが同一です。";

        /// <summary>
        /// バックアップツールパスが255文字を超えています。
        /// </summary>
        public const string BACKUP_TOOL_PATH_OVER_255 = "バックアップツールパスが255文字を超えています。";
        /// <summary>
        /// バックアップツールパスが不正な形式で入力されています。
        /// </summary>
        public const string BACKUP_TOOL_PATH_INCORRECT = "バックアップツールパスが不正な形式で入力されています。";

        /// <summary>
        /// PC名が15文字を超えています。
        /// </summary>
        public const string PC_NAME_OVER_15 = "PC名が15文字を超えています。";
        /// <summary>
        /// PC名に禁止文字[ {0} ]が含まれています。
        /// </summary>
        public const string PC_NAME_NOT_USED = "PC名に禁止文字[ {0} ]が含まれています。";
        /// <summary>
        /// PC名に全角文字が入力されています。
        /// </summary>
        public const string PC_NAME_USED_FULL_SIZE = "PC名に全角文字が入力されています。";
        #endregion


        #region 正否確認メッセージ(異常)

        /// <summary>
        /// サーバへの接続に失敗しました。
        /// </summary>
        public const string CONNECTION_FAILED = "サーバへの接続に失敗しました。";
        /// <summary>
        /// ログインに失敗しました。
        /// </summary>
        public const string LOGIN_FAILED = "ログインに失敗しました。";
        /// <summary>
        /// ログアウトに失敗しました。
        /// </summary>
        public const string LOGOUT_FAILED = "ログアウトに失敗しました。";
        /// <summary>
        /// バージョン比較に失敗しました。
        /// </summary>
        public const string VERSION_FAILED = "バージョンの比較に失敗しました。";
        /// <summary>
        /// このユーザは登録されていません。
        /// </summary>
        public const string USER_NOT_REGISTERED = "このユーザは登録されていません。";
        /// <summary>
        /// ユーザ登録に失敗しました。
        /// </summary>
        public const string USER_ADD_FAILED = "ユーザ登録に失敗しました。";
        /// <summary>
        /// ユーザ登録は成功しましたが、ログインに失敗しました。
        /// </summary>
        public const string USER_ADD_LOGIN_FAILED = "ユーザ登録は成功しましたが、ログインに失敗しました。";
        /// <summary>
        /// このユーザは既に登録されています。\nこのユーザでログインしますか？
        /// </summary>
        public const string USER_ALREADY_REGISTERED = "このユーザは既に登録されています。\nこのユーザでログインしますか？";

        /// <summary>
        /// 修正パッチが見つかりました。適用します。
        /// </summary>
        public const string PATCH_FOUND = "修正パッチが見つかりました。適用します。";
        /// <summary>
        /// 修正パッチが見つかりました。管理者ユーザに変更し、修正パッチを適用してください。
        /// </summary>
        public const string PATCH_FOUND_BY_USERS = "修正パッチが見つかりました。管理者ユーザに変更し、修正パッチを適用してください。";
        /// <summary>
        /// 修正パッチのダウンロードに失敗しました。管理者に問い合わせてください。
        /// </summary>
        public const string PATCH_DOWNLOAD_FAILED = "修正パッチのダウンロードに失敗しました。管理者に問い合わせてください。";
        /// <summary>
        /// 修正パッチのローカルへの書き込みに失敗しました。管理者に問い合わせてください。
        /// </summary>
        public const string PATCH_WRITE_FAILED = "修正パッチのローカルへの書き込みに失敗しました。管理者に問い合わせてください。";
        /// <summary>
        /// 修正パッチの展開に失敗しました。管理者に問い合わせてください。
        /// </summary>
        public const string PATCH_EXTRACTION_FAILED = "修正パッチの展開に失敗しました。管理者に問い合わせてください。";
        /// <summary>
        /// 修正パッチの適用に失敗しました。管理者に問い合わせてください。
        /// </summary>
        public const string PATCH_APPLY_FAILED = "修正パッチの適用に失敗しました。管理者に問い合わせてください。";
        /// <summary>
        /// 現在のバージョン {0} に {1} を適用します。
        /// </summary>
        public const string PATCH_FORCE_APPLY = "現在のバージョン {0} に {1} を適用します。";
        /// <summary>
        /// 現在のバージョンは最新版です。
        /// </summary>
        public const string PATCH_ALREADY_LATEST = "現在のバージョンは最新版です。";

        /// <summary>
        /// 全文検索機能が無効です。\n全文検索機能を有効にしてください。
        /// </summary>
        public const string FULL_TEXT_SEARCH_VALID_OFF = "全文検索機能が無効です。\n全文検索機能を有効にしてください。";
        /// <summary>
        /// 全文検索機能の状態取得に失敗しました。
        /// </summary>
        public const string FULL_TEXT_SEARCH_VALID_FAILED = "全文検索機能の状態取得に失敗しました。";
        /// <summary>
        /// 全文検索機能のキャンセルに失敗しました。
        /// </summary>
        public const string FULL_TEXT_SEARCH_CANCEL_FAILED = "全文検索機能のキャンセルに失敗しました。";
        /// <summary>
        /// 全文検索が失敗しました。
        /// </summary>
        public const string FULL_TEXT_SEARCH_FAILED = "全文検索が失敗しました。";
        /// <summary>
        /// インデックス更新中です。
        /// </summary>
        public const string FULL_TEXT_SEARCH_UPDATE_RUN_RUNNING = "インデックス更新中です。";
        /// <summary>
        /// インデックス削除中です。
        /// </summary>
        public const string FULL_TEXT_SEARCH_UPDATE_RUN_DELETING = "インデックス削除中です。";

        /// <summary>
        /// Alirtの共有フォルダ内のフォルダを選択してください。\nAlrit共有フォルダ以外を選択しても全文検索はできません。
        /// </summary>
        public const string FULL_TEXT_SEARCH_FOLDER_BROWSER_DIALOG_DESC = "Alirtの共有フォルダ内のフォルダを選択してください。\nAlrit共有フォルダ以外を選択しても全文検索はできません。";
        /// <summary>
        /// 対象フォルダと検索文字列の両方を入力することで押下可能となります。
        /// </summary>
        public const string FULL_TEXT_SEARCH_TOOLTIP_SEARCH_BUTTON = "対象フォルダと検索文字列の両方を入力することで押下可能となります。";

        /// <summary>
        /// フルネームの変更が失敗しました。
        /// </summary>
        public const string FULL_NAME_CHANGE_FAILED = "フルネームの変更が失敗しました。";
        /// <summary>
        /// フルネームを変更しました。
        /// </summary>
        public const string FULL_NAME_CHANGE_SUCCESS = "フルネームを変更しました。";

        /// <summary>
        /// PC名の変更が失敗しました。
        /// </summary>
        public const string PC_NAME_CHANGE_FAILED = "PC名の変更が失敗しました。";
        /// <summary>
        /// PC名を変更しました。
        /// </summary>
        public const string PC_NAME_CHANGE_SUCCESS = "PC名を変更しました。";
        /// <summary>
        /// PC名を変更しました。設定を反映するには再起動が必要です。\n今すぐ再起動しますか？ 
        /// </summary>
        public const string PC_NAME_CHANGE_SUCCESS_AND_REBOOT = "PC名を変更しました。設定を反映するには再起動が必要です。\n今すぐ再起動しますか？";
        /// <summary>
        /// PC名の変更を中止しました。
        /// </summary>
        public const string PC_NAME_CHANGE_CANCEL = "PC名の変更を中止しました。";

        /// <summary>
        /// パスワードの変更が失敗しました。
        /// </summary>
        public const string PASSWORD_CHANGE_FAILED = "パスワードの変更が失敗しました。";
        /// <summary>
        /// パスワードを変更しました。
        /// </summary>
        public const string PASSWORD_CHANGE_SUCCESS = "パスワードを変更しました。";

        /// <summary>
        /// サーバ名を変更しました。
        /// </summary>
        public const string ADMIN_PC_CHANGE_SUCCESS = "サーバ名を変更しました。";

        /// <summary>
        /// プロキシサーバを使用する設定になっています。\nプロキシサーバアドレスを[  ]に変更しますか？
        /// </summary>
        public const string PROXY_SETUP_CONFIRM = "プロキシサーバを使用する設定になっています。\nプロキシサーバアドレスを[  ]に変更しますか？";
        /// <summary>
        /// プロキシサーバを設定しました。
        /// </summary>
        public const string PROXY_SETUP_SUCCESS = "プロキシサーバを設定しました。";
        /// <summary>
        /// プロキシサーバの設定に失敗しました。
        /// </summary>
        public const string PROXY_SETUP_FAILED = "プロキシサーバの設定に失敗しました。";

        /// <summary>
        /// バックアップツールが存在しません。
        /// </summary>
        public const string BACKUP_TOOL_NOT_FOUND = "バックアップツールが存在しません。";
        /// <summary>
        /// バックアップツールの起動に失敗しました。
        /// </summary>
        public const string BACKUP_TOOL_EXECUTE_FAILED = "バックアップツールの起動に失敗しました。";
        /// <summary>
        /// バックアップツールを設定しました。
        /// </summary>
        public const string BACKUP_TOOL_SETUP_SUCCESS = "バックアップツールを設定しました。";

        /// <summary>
        /// デバイス制御を設定しました。設定を反映するには再起動が必要です。再起動しますか？\n\nはい：今すぐ再起動\nいいえ：1時間後再表示
        /// </summary>
        public const string DEVICE_CONFIRM_REBOOT = "デバイス制御を設定しました。設定を反映するには再起動が必要です。再起動しますか？\n\nはい：今すぐ再起動\nいいえ：1時間後再表示";
        /// <summary>
        /// ロックアウトされているユーザは存在しません。
        /// </summary>
        public const string POLICY_LOCKOUT_USER_NOT_FOUND = "ロックアウトされているユーザは存在しません。";
        /// <summary>
        /// ロックアウトの解除に失敗しました。
        /// </summary>
        public const string POLICY_UNLOCK_FAILED = "ロックアウトの解除に失敗しました。";
        /// <summary>
        /// ロックアウトを解除しました。
        /// </summary>
        public const string POLICY_UNLOCK_SUCCESS = "ロックアウトを解除しました。";

        /// <summary>
        /// 共有フォルダの使用量が多くなっています。\n共有フォルダの整理をしてください。
        /// </summary>
        public const string QUOTA_WARN_MESSAGE = "共有フォルダの使用量が多くなっています。\n共有フォルダの整理をしてください。";
        /// <summary>
        /// 共有フォルダの使用量が上限に達しています。\n共有フォルダの整理をしてください。
        /// </summary>
        public const string QUOTA_LIMIT_MESSAGE = "共有フォルダの使用量が上限に達しています。\n共有フォルダの整理をしてください。";

        /// <summary>
        /// 許容量を超えたファイル転送が行われた為、\n共有フォルダがロックされました。\nサポートセンターまでご連絡お願い致します。
        /// </summary>
        public const string SHARE_FOLDER_LOCK_MESSAGE = "許容量を超えたファイル転送が行われた為、\n共有フォルダがロックされました。\nサポートセンターまでご連絡お願い致します。";

        /// <summary>
        /// バックアップの作業フォルダを設定してください。\n何も設定しない場合はインストールフォルダが作業フォルダになります。
        /// </summary>
        public const string WORK_FOLDER_SETTING_FOLDER_BROWSER_DIALOG_DESC = "バックアップの作業フォルダを設定してください。\n何も設定しない場合はインストールフォルダが作業フォルダになります。";
        /// <summary>
        /// スケジュールの取得に失敗しました。
        /// </summary>
        public const string ERROR_GET_SCHEDULE = "スケジュールの取得に失敗しました。";

        /// <summary>
        /// 同一のPC名が既に登録済みです。\nクライアントバックアップでユーザ名とPC名が一致する組み合わせが複数登録された場合、実行時に不具合の原因になることがあります。\nPC名を変更して重複しない設定にすることを推奨します。\n\nこのまま設定してよろしいですか？
        /// </summary>
        public const string USER_PC_OVERLAP_MESSAGE = "同一のPC名が既に登録済みです。\nクライアントバックアップでユーザ名とPC名が一致する組み合わせが複数登録された場合、実行時に不具合の原因になることがあります。\nPC名を変更して重複しない設定にすることを推奨します。\n\nこのまま設定してよろしいですか？";

        /// <summary>
        /// 電源管理(リモートOFF)を有効にしますか？
        /// </summary>
        public const string POWER_FUNCTION_START_MESSAGE = "電源管理(リモートOFF)を有効にしますか？";

        /// <summary>
        /// 「電源管理(リモートOFF)を有効に設定しました。
        ///
        /// 機能を有効にするには システムの 再起動 が必要です。
        /// いますぐ 再起動 しますか？」
        /// </summary>
        public const string POWER_FUNCTION_COMPLETE_MESSAGE = "電源管理(リモートOFF)を有効に設定しました。\r\n\r\n機能を有効にするには システムの 再起動 が必要です。\r\nいますぐ 再起動 しますか？";

        /// <summary>
        /// レジストリ設定に失敗しました。({0})
        /// </summary>
        public const string POWER_FUNCTION_ERROR_REG_MESSAGE = "レジストリ設定に失敗しました。({0})";

        /// <summary>
        /// ファイアウォールの設定に失敗しました。({0})
        /// </summary>
        public const string POWER_FUNCTION_ERROR_FIREWALL_MESSAGE = "ファイアウォールの設定に失敗しました。({0})";

        /// <summary>
        /// インストールが失敗している可能性があります。
        ///
        /// ローカルセキュリティポリシーの[アカウントポリシー]-[パスワードのポリシー]の設定を変更し、再度インストールすることで改善される可能性があります。
        /// 例:パスワードの長さ 0文字以上、複雑さの用件を満たす必要があるパスワード 無効
        /// </summary>
        public const string POWER_EXEC_USER_NOT_FOUND_MESSAGE = "インストールが失敗している可能性があります。\n\nローカルセキュリティポリシーの[アカウントポリシー]-[パスワードのポリシー]の設定を変更し、再度インストールすることで改善される可能性があります。\n例:パスワードの長さ 0文字以上、複雑さの用件を満たす必要があるパスワード 無効";

        /// <summary>
        /// 「スタートアップの設定に失敗しました。」
        /// </summary>
        public const string ADD_TASK_FAILED = "スタートアップの設定に失敗しました。";

        /// <summary>
        /// 証明書のインポートに成功しました。
        /// </summary>
        public const string CERTIFICATE_INPORT_SUCCESS = "証明書のインポートに成功しました。";

        /// <summary>
        /// 証明書のインポートに失敗しました。
        /// </summary>
        public const string CERTIFICATE_INPORT_FAILED = "証明書のインポートに失敗しました。";

        /// <summary>
        /// 証明書のダウンロードに失敗しました。
        /// </summary>
        public const string CERTIFICATE_DOWNLOAD_FAILED = "証明書のダウンロードに失敗しました。";

        /// <summary>
        /// Alritの共有フォルダに接続する、ユーザ情報の設定に失敗しました。
        /// 以前の接続情報が残っている可能性があります。\n
        /// \n
        /// 正常な接続情報を設定するには、共有のファイル、フォルダをすべて閉じるか、\n
        /// 一度Windowsをログオフし、再度ログオンしていただく必要があります。
        /// </summary>
        public const string NET_USE_SET_FAILED = "Alritの共有フォルダに接続する、ユーザ情報の設定に失敗しました。\n以前の接続情報が残っている可能性があります。\n\n正常な接続情報を設定するには、共有のファイル、フォルダをすべて閉じるか、\n一度Windowsをログオフし、再度ログオンしていただく必要があります。";

        /// <summary>
        /// ポップアップ通知を設定しました。
        /// </summary>
        public const string SET_POPUP_SETTING_SUCCESS = "ポップアップ通知を設定しました。";

        /// <summary>
        /// 作業フォルダを設定しました。
        /// </summary>
        public const string SET_WORK_FOLDER_SETTING_SUCCESS = "作業フォルダを設定しました。";

        /// <summary>
        /// FenreTixの起動タイミングを設定しました。
        /// </summary>
        public const string SET_STARTUP_TIMING_SETTING_SUCCESS = "FenreTixの起動タイミングを設定しました。";

        /// <summary>
        /// バックアップ設定取得時にエラーが発生しました。
        /// </summary>
        public const string GET_BACKUP_SETTING_FAILED = "バックアップ設定取得時にエラーが発生しました。";

        /// <summary>
        /// バックアップ設定時にエラーが発生しました。
        /// PCの管理者ユーザで利用するか、Alritバックアップ設定を修正して下さい。
        /// </summary>
        public const string SET_BACKUP_SETTING_FAILED_AUTH = "バックアップ設定時にエラーが発生しました。\n\nPCの管理者ユーザで利用するか、Alritバックアップ設定を修正して下さい。";

        /// <summary>
        /// Windows高速スタートアップが有効な場合、シャットダウン時のバックアップは出来ません。\r\nWindows高速スタートアップの設定方法が記載されたWEBページを表示しますか？
        /// </summary>
        public const string FAST_STARTUP_WARNING = "Windows高速スタートアップが有効な場合、シャットダウン時のバックアップは出来ません。\r\nWindows高速スタートアップの設定方法が記載されたWEBページを表示しますか？";

        /// <summary>
        /// クライアントバックアップ対象が存在しませんでした。
        /// </summary>
        public const string CLIENT_BACKUP_TARGET_NOT_EXIST = "クライアントバックアップ対象が存在しませんでした。";

        /// <summary>
        /// 7zaからエラーコード{0}が返されました。
        /// </summary>
        public const string ERROR_CODE_RETURNED_FROM_7ZA = "7zaからエラーコード{0}が返されました。";
        /// <summary>
        /// バックアップ設定の取得時にエラーが発生しました。
        /// </summary>
        public const string ERROR_OCCURRED_RETRIEVITE_BACKUP_SETTINGS = "バックアップ設定の取得時にエラーが発生しました。";
        /// <summary>
        /// バックアップ状態のアップロード時にエラーが発生しました。
        /// </summary>
        public const string ERROR_OCCURRED_UPLOAD_BACKUP_STATUS = "バックアップ状態のアップロード時にエラーが発生しました。";
        /// <summary>
        /// バックアップデータの圧縮時にエラーが発生しました。
        /// </summary>
        public const string ERROR_OCCURRED_COMPRESSING_BACKUP_DATA = "バックアップデータの圧縮時にエラーが発生しました。";
        /// <summary>
        /// ファイルアップロード時にエラーが発生しました。:
        /// </summary>
        public const string ERROR_OCCURRED_DURING_FLIE_UPLOAD = "ファイルアップロード時にエラーが発生しました。:";
        /// <summary>
        /// メールデータ取得時にエラーが発生しました。
        /// </summary>
        public const string ERROR_OCCURRED_ACQUIRING_MAIL_DATA = "メールデータ取得時にエラーが発生しました。";
        /// <summary>
        /// データファイルにアクセス権限がありません。
        /// </summary>
        public const string INSUFFICIENT_ACCESS_AUTHORITY_TO_DATA_FILE = "データファイルにアクセス権限がありません。";
        /// <summary>
        /// バックアップに使用するローカルPCの{0}ドライブの容量が足りません。\n不足している容量は、約{1}です。
        /// </summary>
        public const string INSUFFICIENT_CAPACITY_OF_DRIVE_ON_LOCAL_PC_USED_FOR_BACKUP_MISSING_CAPACITY_IS_ABOUT = "バックアップに使用するローカルPCの{0}ドライブの容量が足りません。\n不足している容量は、約{1}です。";
        /// <summary>
        /// バックアップ最大容量を超えているためバックアップできません。
        /// </summary>
        public const string CAN_NOT_BACKUP_OVER_MAXIMUN_CAPACITY = "バックアップ最大容量を超えているためバックアップできません。";
        /// <summary>
        /// {0}のバックアップ中にエラーが発生したため処理をスキップしました。
        /// </summary>
        public const string ERROR_OCCURRED_DURING_BACKUP_SO_WE_SKIPPED = "{0}のバックアップ中にエラーが発生したため処理をスキップしました。";
        /// <summary>
        /// {0}のバックアップに失敗しました。\nスキップ率が５０パーセントを超えているためです。\n内訳は、成功メール{1}個、スキップメール{2}個です。
        /// </summary>
        public const string THE_SKIP_RATE_IS_OVER_HALF_DURING_BACKUP = "{0}のバックアップに失敗しました。\nスキップ率が５０パーセントを超えているためです。\n内訳は、成功メール{1}個、スキップメール{2}個です。";
        /// <summary>
        /// メールのバックアップが失敗しました。
        /// </summary>
        public const string MAIL_BACKUP_FAILED = "メールのバックアップが失敗しました。";
        /// <summary>
        /// エラースキップ・フォルダ変更などによりクライアントバックアップ対象がありません。
        /// </summary>
        public const string NO_BACKUP_TARGETS_DUE_ERROR_SKIPPING_OR_FOLDER_CHANGE_ETC = "エラースキップ・フォルダ変更などによりクライアントバックアップ対象がありません。";
        /// <summary>
        /// WindowsLiveメールが起動していたためアドレス帳のバックアップが失敗しました。
        /// </summary>
        public const string ADDRESS_BACKUP_FAILED_BECAUSE_WINDOWSLIVE_MAIL_RUNNING = "WindowsLiveメールが起動していたためアドレス帳のバックアップが失敗しました。";
        /// <summary>
        /// メール情報を取得できませんでした
        /// </summary>
        public const string FAILED_GET_EMAIL_INFORMATION = "メール情報を取得できませんでした";
        /// <summary>
        /// エラーがあったため、{0}をスキップしました。
        /// </summary>
        public const string SKIPPED_BECAUSE_ERROR = "エラーがあったため、{0}をスキップしました。";
        /// <summary>
        /// メール({0})をスキップしました。
        /// </summary>
        public const string SKIPPED_MAIL = "メール({0})をスキップしました。";
        /// <summary>
        /// 「フォルダ({0})の作成をスキップしました。」
        /// </summary>
        public const string SKIPPED_CREATE_FOLDER = "フォルダ({0})の作成をスキップしました。";
        /// <summary>
        /// WindowsLiveMailアドレス帳の一時展開先が見つかりません。
        /// </summary>
        public const string WINDOWSLIVEMAIL_ADDRESS_BOOK_CAN_NOT_FOUND_TEMPORARILY = "WindowsLiveMailアドレス帳の一時展開先が見つかりません。";
        /// <summary>
        /// WindowsLiveMailアドレス帳が見つかりません。
        /// </summary>
        public const string WINDOWSLIVEMAIL_ADDRESS_BOOK_NOT_FOUND = "WindowsLiveMailアドレス帳が見つかりません。";
        /// <summary>
        /// WindowsLiveMailアドレス帳からXMLへの変換が出来ませんでした。
        /// </summary>
        public const string CONVERSION_FROM_WINDOWSLIVEMAIL_ADDRESS_BOOK_TO_XML_FAILED = "WindowsLiveMailアドレス帳からXMLへの変換が出来ませんでした。";
        /// <summary>
        /// クライアントバックアップ時にシステムエラーが発生しました。
        /// </summary>
        public const string SYSTEM_ERROR_OCCURRED_DURING_BACKUP = "クライアントバックアップ時にシステムエラーが発生しました。";
        /// <summary>
        /// Thunderbirdのプロファイル設置フォルダが見つかりません。
        /// </summary>
        public const string THUNDERBIRD_FROFILE_INSTALLATION_FOLDER_NOT_FOUND = "Thunderbirdのプロファイル設置フォルダが見つかりません。";
        /// <summary>
        /// Thunderbirdのプロファイルが見つかりません。
        /// </summary>
        public const string THUNDERBIRD_FROFILE_NOT_FOUND = "Thunderbirdのプロファイルが見つかりません。";
        /// <summary>
        /// 送受信の処理中のためメールのバックアップが失敗しました。\r\n処理中を避けてバックアップを実行してください。
        /// </summary>
        public const string THUNDERBIRD_SENDING_PROCESS_FAILED = "送受信の処理中のためメールのバックアップが失敗しました。\r\n処理中を避けてバックアップを実行してください。";
        /// <summary>
        /// インストール先のドライブ名を取得出来ません。
        /// </summary>
        public const string CAN_NOT_GET_INSTALL_DESTINATION_DRIVE_NAME = "インストール先のドライブ名を取得出来ません。";
        /// <summary>
        /// インストール先のドライブにアクセスできません。
        /// </summary>
        public const string DRIVE_ACCESS_ERROR_INSTALL_DESTINATION = "インストール先のドライブにアクセスできません。";
        #endregion
    }
}
