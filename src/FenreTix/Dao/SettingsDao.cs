/*
 * Stores a SettingsEntity as XML in one file under the shared application data folder. On first
 * read the file is created with default settings, and the "everyone" account is given Modify
 * rights on it before it is deserialized. Both methods log any exception instead of throwing it,
 * so a failed read yields a default entity.
 */
using FenreTix.Common;
using System;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

namespace FenreTix.Dao
{
    public class SettingsDao
    {
        /// <summary>
        /// The leading backslash is needed because the name is joined to the folder path by plain
        /// string concatenation.
        /// </summary>
        private const string SETTING_FILE = @"\setting.xml";

        /// <summary>
        /// 設定ファイルを読み込む。
        /// </summary>
        public static SettingsEntity readSettings()
        {
            // Stays the default result if any later step fails, deserialization included.
            SettingsEntity entSettings = new SettingsEntity();
            try
            {
                string strFilePath = Application.CommonAppDataPath + SETTING_FILE;
                XmlSerializer serializer;
                if (File.Exists(strFilePath) == false)
                {
                    // まだ無ければ初期設定を書き込む
                    SettingsDao.writeSettings(entSettings);

                    // 書込み権限設定
                    var accessRule = new FileSystemAccessRule(new NTAccount("everyone"), FileSystemRights.Modify, AccessControlType.Allow);
                    // If writeSettings failed, the file is missing, this call throws, and the
                    // catch returns the default entity.
                    var security = File.GetAccessControl(strFilePath);
                    security.AddAccessRule(accessRule);
                    File.SetAccessControl(strFilePath, security);
                }

                // 設定ファイルを読込む
                serializer = new XmlSerializer(typeof(SettingsEntity));
                // FileShare.ReadWrite lets the file stay open for writing elsewhere while it is
                // read here.
                using (FileStream fileStream = new FileStream(
                    strFilePath, FileMode.Open, System.IO.FileAccess.Read, FileShare.ReadWrite))
                {
                    XmlReaderSettings readerSettings = new XmlReaderSettings();
                    // The reader rejects DTDs and, with no resolver, loads no external resources.
                    readerSettings.DtdProcessing = DtdProcessing.Prohibit;
                    readerSettings.XmlResolver = null;
                    using (XmlReader reader = XmlReader.Create(fileStream, readerSettings))
                    {
                        entSettings = (SettingsEntity)serializer.Deserialize(reader);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.WriteLog(e.Message, e);
            }
            return entSettings;
        }

        /// <summary>
        /// 設定ファイルに書込む。
        /// </summary>
        /// <param name="entSettings">書き込もうとしている設定ファイル</param>
        public static void writeSettings(SettingsEntity entSettings)
        {
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(SettingsEntity));
                // FileMode.Create truncates an existing file, so each write replaces all settings.
                using (FileStream fileStream = new FileStream(
                    Application.CommonAppDataPath + SETTING_FILE, FileMode.Create))
                {
                    serializer.Serialize(fileStream, entSettings);
                }
            }
            catch (Exception e)
            {
                // The caller cannot tell whether the write succeeded.
                Logger.WriteLog(e.Message, e);
            }
        }
    }
}
