namespace FenreTix.Dao
{
    /// <summary>
    /// 設定ファイルEntity
    /// </summary>
    public class SettingsEntity
    {
        /// <summary>
        /// 代行操作するPC
        /// </summary>
        private string _adminPC;

        /// <summary>
        /// 参加ポリシーID
        /// </summary>
        private string _policyID;

        /// <summary>
        /// 参加ポリシー情報更新日時
        /// </summary>
        private string _policyUpdateDate;

        /// <summary>
        /// 参加デバイスID
        /// </summary>
        private string _deviceID;

        /// <summary>
        /// 参加デバイス情報更新日時
        /// </summary>
        private string _deviceUpdateDate;

        /// <summary>
        /// GW製品3.0のURL
        /// </summary>
        private string _groupwareURL;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SettingsEntity()
        {
            /** 初期化 */
            this._adminPC = "Zenlario";
            // Every field but the admin PC starts as an empty string rather than null, so a new
            // instance can be read or concatenated without null checks. The setters accept null,
            // so that only holds until a caller assigns one.
            this._policyID = "";
            this._policyUpdateDate = "";
            this._deviceID = "";
            this._deviceUpdateDate = "";
            this._groupwareURL = "";
        }

        /// <summary>
        /// get/set AdminPC property
        /// </summary>
        public string AdminPC
        {
            // Plain pass-through with no validation; whatever is assigned, including null, is
            // returned unchanged.
            get { return this._adminPC; }
            set { this._adminPC = value; }
        }

        /// <summary>
        /// get/set PolicyID property
        /// </summary>
        public string PolicyID
        {
            get { return this._policyID; }
            set { this._policyID = value; }
        }

        /// <summary>
        /// get/set PolicyUpdateDate property
        /// </summary>
        public string PolicyUpdateDate
        {
            get { return this._policyUpdateDate; }
            set { this._policyUpdateDate = value; }
        }

        /// <summary>
        /// get/set DeviceID property
        /// </summary>
        public string DeviceID
        {
            get { return this._deviceID; }
            set { this._deviceID = value; }
        }

        /// <summary>
        /// get/set DeviceUpdateDate property
        /// </summary>
        public string DeviceUpdateDate
        {
            get { return this._deviceUpdateDate; }
            set { this._deviceUpdateDate = value; }
        }

        /// <summary>
        /// get/set GroupwareURL property
        /// </summary>
        public string GroupwareURL
        {
            get { return this._groupwareURL; }
            set { this._groupwareURL = value; }
        }

    }
}
