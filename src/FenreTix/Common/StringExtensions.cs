namespace FenreTix.Common
{
    /// <summary>
    /// 文字列拡張メソッド
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// CSVのダブルクォートで囲んだ項目に入れられる文字列にする（"は""にする）
        /// </summary>
        public static string ReplaceForCSVStr(this string value)
        {
            return value.Replace("\"", "\"\"");
        }
    }
}
