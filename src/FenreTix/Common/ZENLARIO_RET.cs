namespace FenreTix.Common
{
    /// <summary>
    /// サーバ処理結果コード
    /// </summary>
    public enum ZENLARIO_RET
    {
        /// <summary>成功</summary>
        OK = 0,
        /// <summary>ログインするユーザーが登録されていない</summary>
        AUTOLOGIN_NO_ACCOUNT = 1,
        /// <summary>ユーザ機器PC名重複</summary>
        PCB_DUP_ENTRY_EXIST = 6,
        /// <summary>ユーザ登録は成功、ログイン失敗</summary>
        ID_ADD_NORMAL_BUT_LOGIN_NG = 7,
        /// <summary>失敗</summary>
        ERROR = -1,
        /// <summary>中止</summary>
        CANCEL = -2
    }
}
