/*
 * Groups Thunderbird data; nested PrefsInfo pairs a Name with a Directory.
 */
namespace FenreTix.Backup
{
    public class ThunderbirdInfo
    {

        public class PrefsInfo
        {
            public string Name { get; set; }

            public string Directory { get; set; }
        }

    }
}
