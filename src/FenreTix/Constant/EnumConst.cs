namespace FenreTix.Constant
{ 
    /// <summary>
    /// 列挙定数クラス
    /// </summary>
    public class EnumConst
    { 
        /// <summary>
        /// バックアップ結果ステータス
        /// </summary>
        public enum BackupResultStatus : short
        { 
            /// <summary>
            /// バックアップ成功
            /// </summary>
            SUCCESS = 0,
            /// <summary>
            /// バックアップ失敗
            /// </summary>
            FAILURE,
            /// <summary>
            /// バックアップ失敗（バックアップリストロック失敗）
            /// </summary>
            LOCK_FAILED
        }

        /// <summary>
        /// OSバージョン
        /// </summary>
        public enum OSVersion
        {
            /// <summary>
            /// Windows XP
            /// </summary>
            WindowsXP,
            /// <summary>
            /// Windows XP Pro
            /// </summary>
            WindowsXPPro,
            /// <summary>
            /// Windows Vista
            /// </summary>
            WindowsVista,
            /// <summary>
            /// Windows 7
            /// </summary>
            Windows7,
            /// <summary>
            /// Windows 8
            /// </summary>
            Windows8,
            /// <summary>
            /// Windows 8.1
            /// </summary>
            Windows81,
            /// <summary>
            /// Windows 10
            /// </summary>
            Windows10,

            /// <summary>
            /// Other
            /// </summary>
            Other,
        }

        /// <summary>
        /// Values are pinned explicitly so they keep their numbers if members are reordered. Stop
        /// is 0, so a default or uninitialised UpdateRunStatus reads as Stop.
        /// </summary>
        public enum UpdateRunStatus
        {
            /// <summary>
            /// 停止中
            /// </summary>
            Stop = 0, 
            /// <summary>
            /// 実行中
            /// </summary>
            Running = 1, 
            /// <summary>
            /// 削除中
            /// </summary>
            Deleting = 2
        }
    }
}
