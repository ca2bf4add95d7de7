namespace FenreTix.Common
{
    /// <summary>
    /// パラメータ
    /// </summary>
    public class Argument
    {
        /// <summary>
        /// 全文検索のパラメータ
        /// </summary>
        public class ArgumentFullTextSearch
        {
            /// <summary>
            /// ユーザ名
            /// </summary>
            public string userName { get; set; }
            /// <summary>
            /// CACHE更新フラグ
            /// </summary>
            public string dbCacheUpdate { get; set; }
            /// <summary>
            /// 対象フォルダ
            /// </summary>
            public string targetFolder { get; set; }
            /// <summary>
            /// 対象フォルダ配下のサブフォルダ
            /// </summary>
            public string subFolder { get; set; }
            /// <summary>
            /// 検索文字列1
            /// </summary>
            public string searchString { get; set; }
            /// <summary>
            /// 検索文字列2
            /// </summary>
            public string searchString2 { get; set; }
            /// <summary>
            /// 検索文字列3
            /// </summary>
            public string searchString3 { get; set; }
            /// <summary>
            /// 検索文字列4
            /// </summary>
            public string searchString4 { get; set; }
            /// <summary>
            /// 検索文字列5
            /// </summary>
            public string searchString5 { get; set; }
            /// <summary>
            /// 検索条件(AND OR)
            /// </summary>
            public string condition { get; set; }
            /// <summary>
            /// 検索区別(OR AND)
            /// </summary>
            public string distinction { get; set; }
            /// <summary>
            /// 検索最大件数
            /// </summary>
            public string searchMaximumNumber { get; set; }
            /// <summary>
            /// 検索時ファイル名
            /// </summary>
            public string searchFileName { get; set; }

            /// <summary>
            /// 全文検索パラメータのコンストラクタ
            /// </summary>
            public ArgumentFullTextSearch()
            { }
        }
    }
}
