/*
 * Runs one client backup: it locks a list file in the work folder, reads the user's backup
 * settings, and gathers files from up to five target folders and from the configured mail program.
 * It marks each file whose size or write time differs from the previous list. Changed files are
 * packed by 7za into an archive sent over FTP, then a CSV of every collected file and, for
 * Thunderbird, a CSV of parsed messages are uploaded. The list file is overwritten with the new
 * file CSV only after those uploads, and an end notification reports success or the failure
 * status.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using FenreTix.Backup;
using FenreTix.Common;
using FenreTix.Constant;
using FenreTix.Wao;
using BackupConst = FenreTix.Constant.BackupConst;
using MessageConst = FenreTix.Constant.MessageConst;

namespace ClientBackup.Logic
{
    /// <summary>
    /// クライアントバックアップ：設定の取得、対象ファイル・メールの収集、圧縮・送信、終了通知
    /// </summary>
    public class BackupLogic
    {
        /// <summary>前回バックアップしたファイルの一覧（作業フォルダに保持）</summary>
        private const string BACKUP_LIST = "backuplist.csv";

        /// <summary>メールの対象番号</summary>
        private const string TARGET_NO_MAIL = "mail";

        /// <summary>
        /// One service object handles every server exchange in a run: reading settings, the FTP and
        /// CSV uploads, and the end notification.
        /// </summary>
        private readonly BackupWao wao = new BackupWao();

        /// <summary>
        /// バックアップを実行する
        /// </summary>
        /// <param name="userID">ユーザーID</param>
        /// <param name="dataCategory">実行モード（BackupConst.AUTO_MODE / MANUAL_MODE）</param>
        /// <param name="flag">メーラーのみ実行フラグ（BackupConst.MAILER_ONLY_YES / NO）</param>
        public void ExecuteBackup(string userID, string dataCategory, string flag)
        {
            // The work folder is joined to file names by plain concatenation, so the configured
            // folder or install path must end with a directory separator.
            string workFolder = getWorkFolder();
            FileStream listStream = null;
            try
            {
                try
                {
                    // FileShare.None makes the list file act as a lock, so a second run that
                    // cannot open it is reported as LOCK_FAILED. The stream stays open until the
                    // finally block so the lock covers the whole run. OpenOrCreate gives an empty
                    // list on the first run, which makes every file count as changed.
                    listStream = new FileStream(workFolder + BACKUP_LIST, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);
                }
                catch (IOException ex)
                {
                    throw new ClientBackupException(ex.Message, EnumConst.BackupResultStatus.LOCK_FAILED, ex);
                }

                BackupSetting setting = wao.getBackupSetting(userID);
                // An invalid setting ends the run quietly: no notification is sent, nothing is
                // uploaded and the list file is left unchanged.
                if (!setting.ValidFlg)
                {
                    Logger.WriteLog("バックアップ設定が無効です。");
                    return;
                }

                Dictionary<string, string> keptList = readList(listStream);
                List<ObjectInfo> files = new List<ObjectInfo>();
                // In mailer-only mode the five target folders are skipped, so only mail data is
                // collected and the capacity limit is not checked.
                if (flag != BackupConst.MAILER_ONLY_YES)
                {
                    string[] paths = { setting.TargetPath1, setting.TargetPath2, setting.TargetPath3, setting.TargetPath4, setting.TargetPath5 };
                    string[] extensions = { setting.Extension1, setting.Extension2, setting.Extension3, setting.Extension4, setting.Extension5 };
                    for (int i = 0; i < paths.Length; i++)
                    {
                        // Target numbers 1 to 5 follow the array positions, and an empty or
                        // missing path adds nothing.
                        files.AddRange(collectFiles((i + 1).ToString(), paths[i], extensions[i]));
                    }
                    long total = files.Sum(f => f.Size);
                    // The limit is in megabytes and applies to all target-folder files, not just
                    // changed ones; 0 or less turns the check off. A setting of 100 bounds the sum
                    // at 104,857,600 bytes, and the L suffixes keep the product in long
                    // arithmetic.
                    if (setting.MaximumCapacity > 0 && total > setting.MaximumCapacity * 1024L * 1024L)
                    {
                        throw new ClientBackupException(MessageConst.CAN_NOT_BACKUP_OVER_MAXIMUN_CAPACITY, EnumConst.BackupResultStatus.FAILURE);
                    }
                }

                List<ObjectInfo> mails = new List<ObjectInfo>();
                if (setting.Mailer == BackupSetting.MAILER_THUNDERBIRD)
                {
                    // Thunderbird fills both lists: parsed messages go to mails and the address
                    // book file goes to files.
                    collectThunderbird(setting.MailerPath, files, mails);
                }
                else if (setting.Mailer != BackupSetting.MAILER_NONE)
                {
                    // Other mailers contribute only raw files from the configured folder or, when
                    // it is empty, the registry folders for that mailer; a null extension filter
                    // takes every file.
                    string store = String.IsNullOrEmpty(setting.MailerPath) ? RegistryManager.GetMailStoreFolder(setting.Mailer) : setting.MailerPath;
                    files.AddRange(collectFiles(TARGET_NO_MAIL, store, null));
                    files.AddRange(collectFiles(TARGET_NO_MAIL, RegistryManager.GetMailContactFolder(setting.Mailer), null));
                }

                if (files.Count == 0 && mails.Count == 0)
                {
                    throw new ClientBackupException(MessageConst.CLIENT_BACKUP_TARGET_NOT_EXIST, EnumConst.BackupResultStatus.FAILURE);
                }

                foreach (ObjectInfo file in files)
                {
                    string kept;
                    // A file counts as changed when its target number and path are missing from
                    // the previous list or its size|ticks value differs. The lookup hits only
                    // while FullPath has the folder, backslash, name form that readList rebuilds.
                    if (!keptList.TryGetValue(file.TargetNo + "|" + file.FullPath, out kept) || kept != listKey(file))
                    {
                        file.Status = ObjectInfo.StatusModified;
                    }
                }

                string stamp = DateTime.Now.ToString("yyyyMMddHHmmss");
                string baseName = userID + "_" + RegistryManager.getComputerName() + "_" + stamp;
                List<ObjectInfo> modified = files.Where(f => f.Status == ObjectInfo.StatusModified).ToList();
                // When nothing changed, no archive is built or sent, but the CSVs below are still
                // uploaded.
                if (modified.Count > 0)
                {
                    string archive = compress(workFolder, baseName, modified);
                    try
                    {
                        wao.uploadFtp(archive, setting.UsePassive);
                    }
                    finally
                    {
                        // The archive is deleted whether or not the upload succeeds.
                        File.Delete(archive);
                    }
                }
                // The file CSV lists every collected file, changed or not, and the same text
                // becomes the next run's list.
                string fileCsv = toFileCsv(files);
                wao.uploadCsv(FenreTixConst.BACKUP_FILE_CSV_UPLOAD, userID, baseName + "_" + BackupConst.TARGET_BACKUP + ".csv", fileCsv);
                if (mails.Count > 0)
                {
                    wao.uploadCsv(FenreTixConst.BACKUP_MAIL_CSV_UPLOAD, userID, baseName + "_" + BackupConst.TARGET_MAIL + ".csv", toMailCsv(mails));
                }

                // 今回の一覧で前回の一覧を置き換える
                listStream.SetLength(0);
                // The list is rewritten only after all uploads succeed, so a failure keeps the old
                // list and the same files count as changed next time. SetLength(0) also moves the
                // position to the start, and GetBytes adds no byte order mark.
                byte[] list = Encoding.UTF8.GetBytes(fileCsv);
                listStream.Write(list, 0, list.Length);

                wao.endNotification(userID, dataCategory, flag, EnumConst.BackupResultStatus.SUCCESS, "", "");
            }
            catch (ClientBackupException ex)
            {
                Logger.WriteLog(ex.Message, ex);
                // Known failures keep their own status and message; the exception is rethrown
                // after notifying so the caller also sees it.
                wao.endNotification(userID, dataCategory, flag, ex.Status, ex.Message, ex.ToString());
                throw;
            }
            catch (Exception ex)
            {
                Logger.WriteLog(ex.Message, ex);
                // Any other exception, such as an I/O error during a scan or an unknown MIME
                // charset, is reported as FAILURE with a generic message and the full exception
                // text.
                wao.endNotification(userID, dataCategory, flag, EnumConst.BackupResultStatus.FAILURE, MessageConst.SYSTEM_ERROR_OCCURRED_DURING_BACKUP, ex.ToString());
                throw;
            }
            finally
            {
                if (listStream != null)
                {
                    // Closing releases the lock on every path, including the early return.
                    listStream.Close();
                }
            }
        }

        /// <summary>
        /// 作業フォルダ：work_folder.xmlがあればその設定、なければインストールフォルダ
        /// </summary>
        private static string getWorkFolder()
        {
            // An empty WorkFolder in the settings file falls back to the install path, as does a
            // missing file.
            if (File.Exists(Application.UserAppDataPath + FenreTixConst.WORK_FOLDER_XML))
            {
                SettingsManager.LoadFromXmlFile();
                if (!String.IsNullOrEmpty(SettingsManager.Instance.WorkFolder))
                {
                    return SettingsManager.Instance.WorkFolder;
                }
            }
            return RegistryManager.getInstallPath();
        }

        /// <summary>
        /// フォルダ配下のファイルのうち、拡張子設定（;区切り、空ならすべて）に合うもの
        /// </summary>
        private static List<ObjectInfo> collectFiles(string targetNo, string folder, string extension)
        {
            List<ObjectInfo> files = new List<ObjectInfo>();
            if (String.IsNullOrEmpty(folder) || !Directory.Exists(folder))
            {
                return files;
            }
            // Extensions are split on ';' or spaces, stripped of leading '*' and '.', and
            // lower-cased, so "*.TXT; doc" allows txt and doc. An empty setting lets every file
            // through, and "*." becomes the empty string, which matches files without an
            // extension.
            string[] allowed = (extension ?? "").Split(new[] { ';', ' ' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(e => e.TrimStart('*', '.').ToLowerInvariant()).ToArray();
            // Ordinal sorting keeps the file order, and so the CSV order, the same across runs. A
            // subfolder that cannot be read makes GetFiles throw, which ends the whole run.
            foreach (string path in Directory.GetFiles(folder, "*", SearchOption.AllDirectories).OrderBy(p => p, StringComparer.Ordinal))
            {
                FileInfo info = new FileInfo(path);
                if (allowed.Length > 0 && !allowed.Contains(info.Extension.TrimStart('.').ToLowerInvariant()))
                {
                    continue;
                }
                files.Add(new ObjectInfo
                {
                    TargetNo = targetNo,
                    Path = info.DirectoryName,
                    Name = info.Name,
                    Type = ObjectInfo.TypeFile,
                    Size = info.Length,
                    LastModified = info.LastWriteTime
                });
            }
            return files;
        }

        /// <summary>
        /// Thunderbird：profiles.ini のプロファイルごとに prefs.js のメールフォルダを読み、
        /// メールボックスをメールに分け、アドレス帳を対象ファイルに加える
        /// </summary>
        private static void collectThunderbird(string mailerPath, List<ObjectInfo> files, List<ObjectInfo> mails)
        {
            // With no configured path, the Thunderbird folder under the roaming application data
            // is used.
            string root = String.IsNullOrEmpty(mailerPath)
                ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Thunderbird")
                : mailerPath;
            string ini = Path.Combine(root, BackupConst.THUNDERBIRD_PROFILES);
            if (!File.Exists(ini))
            {
                throw new ClientBackupException(MessageConst.THUNDERBIRD_FROFILE_INSTALLATION_FOLDER_NOT_FOUND, EnumConst.BackupResultStatus.FAILURE);
            }
            foreach (string line in File.ReadAllLines(ini).Where(l => l.StartsWith("Path=")))
            {
                // Forward slashes are converted, and Path.Combine returns an already rooted value
                // unchanged, so absolute profile paths also work. A profile without its prefs file
                // fails the whole run.
                string profile = Path.Combine(root, line.Substring("Path=".Length).Replace('/', Path.DirectorySeparatorChar));
                string prefs = Path.Combine(profile, BackupConst.THUNDERBIRD_PREFS);
                if (!File.Exists(prefs))
                {
                    throw new ClientBackupException(MessageConst.THUNDERBIRD_FROFILE_NOT_FOUND, EnumConst.BackupResultStatus.FAILURE);
                }
                foreach (ThunderbirdInfo.PrefsInfo info in readPrefs(prefs))
                {
                    // Accounts whose mail folder does not exist are skipped rather than failing.
                    if (!Directory.Exists(info.Directory))
                    {
                        continue;
                    }
                    // Only files without an extension are read as mailboxes.
                    foreach (string mailbox in Directory.GetFiles(info.Directory, "*", SearchOption.AllDirectories).Where(f => Path.GetExtension(f).Length == 0).OrderBy(f => f, StringComparer.Ordinal))
                    {
                        // The label is the account name plus the relative path with ".sbd"
                        // removed: directory C:\p\Mail\pop and mailbox
                        // C:\p\Mail\pop\Inbox.sbd\Work give the name followed by \Inbox\Work. A
                        // null name adds nothing.
                        string folder = info.Name + mailbox.Substring(info.Directory.Length).Replace(".sbd", "");
                        mails.AddRange(splitMailbox(folder, File.ReadAllText(mailbox)));
                    }
                }
                // The whole profile is scanned and only the address book file is kept, under the
                // mail target number.
                files.AddRange(collectFiles(TARGET_NO_MAIL, profile, null).Where(f => f.Name == BackupConst.THUNDERBIRD_ABOOK));
            }
        }

        /// <summary>
        /// prefs.js からアカウントごとのメールフォルダと名前を読む
        /// </summary>
        private static List<ThunderbirdInfo.PrefsInfo> readPrefs(string prefs)
        {
            Dictionary<string, ThunderbirdInfo.PrefsInfo> servers = new Dictionary<string, ThunderbirdInfo.PrefsInfo>();
            foreach (string line in File.ReadAllLines(prefs))
            {
                bool isDirectory = Regex.IsMatch(line, BackupConst.THUNDERBIRD_PREFS_DIRECTORY_REGEX);
                bool isName = Regex.IsMatch(line, BackupConst.THUNDERBIRD_PREFS_NAME_REGEX);
                if (!isDirectory && !isName)
                {
                    continue;
                }
                // Both settings of one account share a serverN token and merge into one entry; a
                // line without such a token falls under the empty key.
                string server = Regex.Match(line, @"server\d+").Value;
                if (!servers.ContainsKey(server))
                {
                    servers[server] = new ThunderbirdInfo.PrefsInfo();
                }
                string value = line.Substring(isDirectory ? BackupConst.THUNDERBIRD_PREFS_DIRECTORY_START : BackupConst.THUNDERBIRD_PREFS_NAME_START);
                // The value runs from the start offset to the last "); and doubled backslashes are
                // unescaped, so C:\\Mail becomes C:\Mail. A line without "); makes Substring
                // throw.
                value = value.Substring(0, value.LastIndexOf("\");")).Replace("\\\\", "\\");
                if (isDirectory)
                {
                    servers[server].Directory = value;
                }
                else
                {
                    servers[server].Name = value;
                }
            }
            // Entries with no directory, such as a name-only server, are dropped.
            return servers.Values.Where(s => s.Directory != null).ToList();
        }

        /// <summary>
        /// メールボックスを区切り行（"From - "）でメールに分ける
        /// </summary>
        internal static List<ObjectInfo> splitMailbox(string folder, string mailbox)
        {
            List<ObjectInfo> mails = new List<ObjectInfo>();
            // Line endings are normalised to \n so the split, the blank-line search and header
            // unfolding handle one form. Each delimiter line is removed whole, and the empty piece
            // before the first one is filtered out below.
            string[] messages = Regex.Split(mailbox.Replace("\r\n", "\n"), "^" + Regex.Escape(BackupConst.THUNDERBIRD_DELIMITER) + ".*\n", RegexOptions.Multiline);
            foreach (string message in messages.Where(m => m.Trim().Length > 0))
            {
                // The first blank line separates headers from body; a message without one is all
                // header with an empty body.
                int bodyStart = message.IndexOf("\n\n");
                // Folded header lines are joined with one space so each header sits on a single
                // line for headerValue.
                string header = Regex.Replace(bodyStart < 0 ? message : message.Substring(0, bodyStart), @"\n[ \t]+", " ");
                string body = bodyStart < 0 ? "" : message.Substring(bodyStart + 2);
                DateTime date;
                // A trailing parenthesised comment is stripped first; if parsing fails, date stays
                // DateTime.MinValue and the CSV shows year 0001.
                DateTime.TryParse(Regex.Replace(headerValue(header, "Date"), @"\s*\(.*\)$", ""), out date);
                // To and Cc are joined with a comma and space, leaving out whichever is missing.
                string destinations = String.Join(", ", new[] { headerValue(header, "To"), headerValue(header, "Cc") }.Where(d => d.Length > 0));
                string attachments = String.Join(";", Regex.Matches(body, "filename=\"?([^\"\n;]+)\"?").Cast<Match>().Select(m => decode(m.Groups[1].Value)));
                using (MD5 md5 = MD5.Create())
                {
                    // The Message-ID serves as the name and is empty when absent. The hash is the
                    // MD5 of the normalised message text as UTF-8, as 32 upper-case hex digits.
                    mails.Add(new ObjectInfo
                    {
                        TargetNo = TARGET_NO_MAIL,
                        Path = folder,
                        Name = headerValue(header, "Message-ID"),
                        Type = ObjectInfo.TypeFile,
                        Sender = headerValue(header, "From"),
                        Destinations = destinations,
                        Subject = headerValue(header, "Subject"),
                        Date = date,
                        Body = body.TrimEnd('\n'),
                        Attachments = attachments,
                        Hash = BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(message))).Replace("-", "")
                    });
                }
            }
            return mails;
        }

        /// <summary>
        /// ヘッダから項目の値を読み、MIMEエンコードを戻す（無ければ空文字）
        /// </summary>
        private static string headerValue(string header, string name)
        {
            // The pattern must match a line start followed by the name and a colon, so To does not
            // match Tone:. Only the first matching line is used.
            Match m = Regex.Match(header, "^" + name + @":[ \t]*(.*)$", RegexOptions.Multiline | RegexOptions.IgnoreCase);
            return m.Success ? decode(m.Groups[1].Value.Trim()) : "";
        }

        /// <summary>
        /// MIMEエンコードされた語（=?charset?B|Q?...?=）を戻す
        /// </summary>
        private static string decode(string text)
        {
            // Each encoded word and the whitespace after it are replaced, so adjacent encoded
            // words join without a space.
            return Regex.Replace(text, @"=\?([^?]+)\?([BbQq])\?([^?]*)\?=\s*", m =>
            {
                Encoding encoding = Encoding.GetEncoding(m.Groups[1].Value);
                if (m.Groups[2].Value.ToUpperInvariant() == "B")
                {
                    return encoding.GetString(Convert.FromBase64String(m.Groups[3].Value));
                }
                string q = m.Groups[3].Value.Replace('_', ' ');
                List<byte> bytes = new List<byte>();
                // In Q encoding '_' is a space and =XX is a hex byte: =?UTF-8?Q?caf=C3=A9?= gives
                // bytes 63 61 66 C3 A9, which decode to café.
                for (int i = 0; i < q.Length; i++)
                {
                    if (q[i] == '=' && i + 2 < q.Length)
                    {
                        bytes.Add(Convert.ToByte(q.Substring(i + 1, 2), 16));
                        i += 2;
                    }
                    else
                    {
                        bytes.Add((byte)q[i]);
                    }
                }
                return encoding.GetString(bytes.ToArray());
            });
        }

        /// <summary>
        /// 変更されたファイルを7zaで圧縮する
        /// </summary>
        private static string compress(string workFolder, string baseName, List<ObjectInfo> files)
        {
            string archive = workFolder + baseName + ".7z";
            string listFile = workFolder + baseName + ".txt";
            // The list is UTF-8 without a byte order mark, matching the -scsUTF-8 switch that
            // tells 7za how to read it.
            File.WriteAllLines(listFile, files.Select(f => Path.Combine(f.Path, f.Name)), new UTF8Encoding(false));
            try
            {
                // -spf2 stores full paths without the drive letter, and the list file is passed
                // with @.
                int code = Utility.execute("7za", "a -spf2 -scsUTF-8 \"" + archive + "\" \"@" + listFile + "\"", workFolder);
                if (code != 0)
                {
                    throw new ClientBackupException(String.Format(MessageConst.ERROR_CODE_RETURNED_FROM_7ZA, code), EnumConst.BackupResultStatus.FAILURE);
                }
            }
            catch (System.ComponentModel.Win32Exception ex)
            {
                // A Win32Exception from running the tool becomes a compression error; the list
                // file is removed in every case.
                throw new ClientBackupException(MessageConst.ERROR_OCCURRED_COMPRESSING_BACKUP_DATA, EnumConst.BackupResultStatus.FAILURE, ex);
            }
            finally
            {
                File.Delete(listFile);
            }
            return archive;
        }

        /// <summary>
        /// 一覧で前回と比べる値（サイズと更新日時）
        /// </summary>
        private static string listKey(ObjectInfo file)
        {
            // Ticks have 100-nanosecond precision, so any write-time change, earlier or later,
            // counts; a 2048-byte file yields 2048| followed by its tick count.
            return file.Size + "|" + file.LastModified.Ticks;
        }

        /// <summary>
        /// 値をCSVの1行にする（各値を""で囲む）
        /// </summary>
        private static string csvLine(params object[] values)
        {
            // Null values become empty strings; every field is quoted and the line ends with CRLF,
            // which readList's quoted-field pattern relies on.
            return String.Join(",", values.Select(v => "\"" + (v ?? "").ToString().ReplaceForCSVStr() + "\"")) + "\r\n";
        }

        /// <summary>
        /// ファイル一覧CSV：対象番号, フォルダ, 名前, 種別, サイズ, 更新日時, 状態, 更新日時(Ticks)
        /// </summary>
        private static string toFileCsv(List<ObjectInfo> files)
        {
            // Columns 4 and 7, size and ticks, are what readList reads back; the formatted date is
            // for display, and its / and : are the culture's separators.
            return String.Concat(files.Select(f => csvLine(f.TargetNo, f.Path, f.Name, f.Type, f.Size, f.LastModified.ToString("yyyy/MM/dd HH:mm:ss"), f.Status, f.LastModified.Ticks)));
        }

        /// <summary>
        /// メールCSV：フォルダ, ID, 送信者, 宛先, 件名, 日時, 本文, 添付, ハッシュ（文字列は設定時にCSV用に置換済み）
        /// </summary>
        private static string toMailCsv(List<ObjectInfo> mails)
        {
            // Only the folder and ID pass through ReplaceForCSVStr here; the other fields are
            // written as stored.
            return String.Concat(mails.Select(m => "\"" + String.Join("\",\"", m.Path.ReplaceForCSVStr(), m.Name.ReplaceForCSVStr(), m.Sender, m.Destinations, m.Subject,
                m.Date.ToString("yyyy/MM/dd HH:mm:ss"), m.Body, m.Attachments, m.Hash) + "\"\r\n"));
        }

        /// <summary>
        /// 前回の一覧を読む（キー：対象番号|フルパス、値：サイズ|更新日時）
        /// </summary>
        private static Dictionary<string, string> readList(FileStream listStream)
        {
            Dictionary<string, string> list = new Dictionary<string, string>();
            // The reader is not disposed because that would close the list stream, which the lock
            // and the rewrite still need.
            StreamReader reader = new StreamReader(listStream, Encoding.UTF8);
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                // Only quoted fields are taken, with doubled quotes unescaped; lines with fewer
                // than 8 fields are skipped.
                string[] v = Regex.Matches(line, "\"((?:[^\"]|\"\")*)\"").Cast<Match>().Select(m => m.Groups[1].Value.Replace("\"\"", "\"")).ToArray();
                if (v.Length < 8)
                {
                    continue;
                }
                // The key rebuilds target number|folder\name and the value size|ticks, the form
                // listKey produces; a repeated key keeps the last line.
                list[v[0] + "|" + v[1] + "\\" + v[2]] = v[4] + "|" + v[7];
            }
            return list;
        }
    }
}
