using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

namespace FenreTix.Logic
{
    /// <summary>
    /// Property names are the JSON keys, so renaming one changes the wire format; missing members
    /// deserialize as null, or 0 for imageId.
    /// </summary>
    [DataContract]
    public class MessageInfo
    {
        /// <summary>
        /// 日付
        /// </summary>
        [DataMember]
        public string dateTime { get; set; }
        
        /// <summary>
        /// メッセージ
        /// </summary>
        [DataMember]
        public string message { get; set; }
        
        /// <summary>
        /// 送信者名
        /// </summary>
        [DataMember]
        public string sendUserName { get; set; }

        /// <summary>
        /// 添付画像のID
        /// </summary>
        [DataMember]
        public long imageId { get; set; }

        /// <summary>
        /// キー
        /// </summary>
        [DataMember]
        public string key { get; set; }
    }
}
