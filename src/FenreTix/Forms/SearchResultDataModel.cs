/*
 * Four string properties carry a file's name, path, size and update value, and Json.NET maps them
 * to and from JSON.
 */
using Newtonsoft.Json;

namespace FenreTix.Forms
{
    [JsonObject("SearchResultData")]
    public class SearchResultDataModel
    {
        /// <summary>
        /// JSON text uses these camelCase keys rather than the snake_case property names.
        /// </summary>
        [JsonProperty("fileName")]
        public string file_name { get; set; }

        [JsonProperty("filePath")]
        public string file_path { get; set; }

        [JsonProperty("fileSize")]
        public string file_size { get; set; }

        [JsonProperty("fileUpdate")]
        public string file_update { get; set; }
    }
}
