/*
 * User-facing Japanese text for dialogs: titles, input-validation errors, and outcomes of login,
 * patch, rename, proxy, backup tool, device control, lockout, quota, power management, certificate
 * and share-connection actions. Entries containing {0} or {1} are composite-format templates and
 * only read correctly once those placeholders are replaced. Most entries break lines with \n, but
 * the power-management completion text and the fast-startup warning use \r\n.
 */
namespace FenreTix.Common
{
    public class MessageConst
    {
        public const string FENRETIX = "FenreTix3";

        /* title */
        public const string ERROR_TITLE              = "エラー";
        public const string SCHEDULE_TITLE           = "スケジュール通知";
        public const string QUOTA_TITLE              = "クォータ通知";

        /// <summary>
        /// The numeric limits quoted in the validation texts are part of the string: 20 characters
        /// for user and full names, 8 to 127 for passwords, 255 for the backup tool path and 15 for
        /// the PC name. Changing a checked bound therefore also needs the matching message edited.
        /// </summary>
        public const string ADMIN_PC_IS_BLANK         = "サーバ名は必須項目です。";
        public const string ADMIN_PC_USED_FULL_SIZE   = "サーバ名に全角文字が入力されています。";
        public const string USER_NAME_IS_BLANK        = "ユーザ名は必須項目です。";
        /// <summary>
        /// Here {0} sits in brackets after the words for user name. In the *_NOT_USED entries it
        /// follows the words for forbidden character.
        /// </summary>
        public const string USER_NAME_NOT_AVAILABLE   = "ユーザ名[ {0} ]は使用できません。";
        public const string USER_NAME_OVER_20         = "ユーザ名が20文字を超えています。";
        public const string USER_NAME_NOT_USED        = "ユーザ名に禁止文字[ {0} ]が含まれています。";
        public const string FULL_NAME_OVER_20         = "フルネームが20文字を超えています。";
        public const string FULL_NAME_NOT_USED        = "フルネームに禁止文字[ {0} ]が含まれています。";
        public const string PASSWORD_IS_BLANK         = "パスワードは必須項目です。";
        public const string PASSWORD_NOT_USED         = "パスワードに禁止文字[ {0} ]が含まれています。";
        public const string PASSWORD_UNDER_8          = "パスワードが8文字未満です。";
        public const string PASSWORD_OVER_127         = "パスワードが127文字を超えています。";        
        public const string PASSWORD_NOT_COMPLEX      = "パスワードは数字・英字の両方を1文字以上使用してください。 ";
        public const string PASSWORD_INCORRECT        = "パスワードが正しくありません。";
        public const string PASSWORD_MISMATCHED       = "パスワードと確認用パスワードが一致しません。";
        public const string PASSWORD_UNMODIFIED       = "現在のパスワードと新パスワードが同一です。";
        public const string BACKUP_TOOL_PATH_OVER_255 = "バックアップツールパスが255文字を超えています。";
        public const string BACKUP_TOOL_PATH_INCORRECT = "バックアップツールパスが不正な形式で入力されています。";
        public const string PC_NAME_OVER_15           = "PC名が15文字を超えています。";
        public const string PC_NAME_NOT_USED          = "PC名に禁止文字[ {0} ]が含まれています。";
        public const string PC_NAME_USED_FULL_SIZE    = "PC名に全角文字が入力されています。";

        public const string CONNECTION_FAILED         = "サーバへの接続に失敗しました。";
        public const string LOGIN_FAILED              = "ログインに失敗しました。";
        public const string LOGOUT_FAILED             = "ログアウトに失敗しました。";
        public const string VERSION_FAILED            = "バージョンの比較に失敗しました。";
        public const string USER_NOT_REGISTERED       = "このユーザは登録されていません。";
        public const string USER_ADD_FAILED           = "ユーザ登録に失敗しました。";
        public const string USER_ADD_LOGIN_FAILED     = "ユーザ登録は成功しましたが、ログインに失敗しました。";
        /// <summary>
        /// This is worded as a yes/no question asking whether to log in as the already registered
        /// user, so it fits a confirmation prompt rather than a plain notice.
        /// </summary>
        public const string USER_ALREADY_REGISTERED   = "このユーザは既に登録されています。\nこのユーザでログインしますか？";
        public const string PATCH_FOUND               = "修正パッチが見つかりました。適用します。";
        public const string PATCH_FOUND_BY_USERS      = "修正パッチが見つかりました。管理者ユーザに変更し、修正パッチを適用してください。";
        public const string PATCH_DOWNLOAD_FAILED     = "修正パッチのダウンロードに失敗しました。管理者に問い合わせてください。";
        public const string PATCH_WRITE_FAILED        = "修正パッチのローカルへの書き込みに失敗しました。管理者に問い合わせてください。";
        public const string PATCH_EXTRACTION_FAILED   = "修正パッチの展開に失敗しました。管理者に問い合わせてください。";
        public const string PATCH_APPLY_FAILED        = "修正パッチの適用に失敗しました。管理者に問い合わせてください。";
        /// <summary>
        /// This entry takes two arguments: {0} follows the words for current version, and {1} is
        /// what gets applied to it.
        /// </summary>
        public const string PATCH_FORCE_APPLY         = "現在のバージョン {0} に {1} を適用します。";
        public const string PATCH_ALREADY_LATEST = "現在のバージョンは最新版です。";
        public const string FULL_NAME_CHANGE_FAILED   = "フルネームの変更が失敗しました。";
        public const string FULL_NAME_CHANGE_SUCCESS  = "フルネームを変更しました。";
        public const string PC_NAME_CHANGE_FAILED     = "PC名の変更が失敗しました。";
        public const string PC_NAME_CHANGE_SUCCESS    = "PC名を変更しました。";
        public const string PC_NAME_CHANGE_SUCCESS_AND_REBOOT = "PC名を変更しました。設定を反映するには再起動が必要です。\n今すぐ再起動しますか?";
        public const string PC_NAME_CHANGE_CANCEL     = "PC名の変更を中止しました。";
        public const string PASSWORD_CHANGE_FAILED    = "パスワードの変更が失敗しました。";
        public const string PASSWORD_CHANGE_SUCCESS   = "パスワードを変更しました。";
        public const string ADMIN_PC_CHANGE_SUCCESS   = "サーバ名を変更しました。";
        public const string PROXY_SETUP_CONFIRM       = "プロキシサーバを使用する設定になっています。\nプロキシサーバアドレスを[  ]に変更しますか？";
        public const string PROXY_SETUP_SUCCESS       = "プロキシサーバを設定しました。";
        public const string PROXY_SETUP_FAILED        = "プロキシサーバの設定に失敗しました。";
        public const string BACKUP_TOOL_NOT_FOUND     = "バックアップツールが存在しません。";
        public const string BACKUP_TOOL_EXECUTE_FAILED = "バックアップツールの起動に失敗しました。";
        public const string BACKUP_TOOL_SETUP_SUCCESS = "バックアップツールを設定しました。";
        /// <summary>
        /// The button meanings are spelled out in the text itself: yes restarts now, and no shows
        /// the prompt again after one hour.
        /// </summary>
        public const string DEVICE_CONFIRM_REBOOT     = "デバイス制御を設定しました。設定を反映するには再起動が必要です。再起動しますか？\n\nはい：今すぐ再起動\nいいえ：1時間後再表示";
        public const string POLICY_LOCKOUT_USER_NOT_FOUND = "ロックアウトされているユーザは存在しません。";
        public const string POLICY_UNLOCK_FAILED = "ロックアウトの解除に失敗しました。";
        public const string POLICY_UNLOCK_SUCCESS = "ロックアウトを解除しました。";
        /// <summary>
        /// The warning and limit texts differ only in their first sentence, which says usage is
        /// high versus usage has reached the limit. Both then ask the user to tidy up the shared
        /// folder.
        /// </summary>
        public const string QUOTA_WARN_MESSAGE        = "共有フォルダの使用量が多くなっています。\n共有フォルダの整理をしてください。";
        public const string QUOTA_LIMIT_MESSAGE       = "共有フォルダの使用量が上限に達しています。\n共有フォルダの整理をしてください。";
        public const string SHARE_FOLDER_LOCK_MESSAGE = "許容量を超えたファイル転送が行われた為、\n共有フォルダがロックされました。\nサポートセンターまでご連絡お願い致します。";
        /// <summary>
        /// This asks for confirmation to continue even though the same PC name is already
        /// registered. It warns that several registrations with the same user name and PC name pair
        /// can cause failures when a client backup runs, and it recommends renaming the PC.
        /// </summary>
        public const string USER_PC_OVERLAP_MESSAGE   = "同一のPC名が既に登録済みです。\nクライアントバックアップでユーザ名とPC名が一致する組み合わせが複数登録された場合、実行時に不具合の原因になることがあります。\nPC名を変更して重複しない設定にすることを推奨します。\n\nこのまま設定してよろしいですか？";
        /// <summary>
        /// This pairs with the next entry: START asks whether to enable remote power off, and
        /// COMPLETE reports it as enabled and asks whether to restart the system now.
        /// </summary>
        public const string POWER_FUNCTION_START_MESSAGE = "電源管理(リモートOFF)を有効にしますか？";
        public const string POWER_FUNCTION_COMPLETE_MESSAGE = "電源管理(リモートOFF)を有効に設定しました。\r\n\r\n機能を有効にするには システムの 再起動 が必要です。\r\nいますぐ 再起動 しますか？";
        /// <summary>
        /// In both the registry and firewall failure texts, {0} is appended in parentheses after
        /// the failure sentence.
        /// </summary>
        public const string POWER_FUNCTION_ERROR_REG_MESSAGE = "レジストリ設定に失敗しました。({0})";
        public const string POWER_FUNCTION_ERROR_FIREWALL_MESSAGE = "ファイアウォールの設定に失敗しました。({0})";
        /// <summary>
        /// The text suggests relaxing the local password policy and reinstalling, for example a
        /// minimum length of 0 and the complexity requirement disabled.
        /// </summary>
        public const string POWER_EXEC_USER_NOT_FOUND_MESSAGE = "インストールが失敗している可能性があります。\n\nローカルセキュリティポリシーの[アカウントポリシー]-[パスワードのポリシー]の設定を変更し、再度インストールすることで改善される可能性があります。\n例:パスワードの長さ 0文字以上、複雑さの用件を満たす必要があるパスワード 無効";
        public const string ADD_TASK_FAILED = "スタートアップの設定に失敗しました。";
        public const string CERTIFICATE_INPORT_SUCCESS = "証明書のインポートに成功しました。";
        public const string CERTIFICATE_INPORT_FAILED = "証明書のインポートに失敗しました。";
        public const string CERTIFICATE_DOWNLOAD_FAILED = "証明書のダウンロードに失敗しました。";
        /// <summary>
        /// The text explains that old connection credentials may remain. Correct ones take effect
        /// only after every shared file and folder is closed, or after logging off from Windows and
        /// back on.
        /// </summary>
        public const string NET_USE_SET_FAILED = "Alritの共有フォルダに接続する、ユーザ情報の設定に失敗しました。\n以前の接続情報が残っている可能性があります。\n\n正常な接続情報を設定するには、共有のファイル、フォルダをすべて閉じるか、\n一度Windowsをログオフし、再度ログオンしていただく必要があります。";
        public const string SET_POPUP_SETTING_SUCCESS = "ポップアップ通知を設定しました。";
        public const string GET_BACKUP_SETTING_FAILED = "バックアップ設定取得時にエラーが発生しました。";
        public const string SET_BACKUP_SETTING_FAILED_AUTH = "バックアップ設定時にエラーが発生しました。\n\nPCの管理者ユーザで利用するか、Alritバックアップ設定を修正して下さい。";
        /// <summary>
        /// This asks whether to open a web page that describes the fast startup setting, because
        /// backup at shutdown cannot run while Windows fast startup is enabled.
        /// </summary>
        public const string FAST_STARTUP_WARNING = "Windows高速スタートアップが有効な場合、シャットダウン時のバックアップは出来ません。\r\nWindows高速スタートアップの設定方法が記載されたWEBページを表示しますか？";
    }
}
