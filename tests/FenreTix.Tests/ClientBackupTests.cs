/*
 * End-to-end tests of the ClientBackup program against the StandIns server and FTP folder. Prepare
 * builds two target folders, a Thunderbird profile with a two-message mailbox, and the reply each
 * backup page gives. Main runs the built program, and ArchiveContents and Uploaded read back what
 * it sent. One test runs a full manual backup and then an automatic one that carries only the
 * changed file. The other checks that a held list file, an over-capacity total and missing
 * arguments each end the backup with the matching status.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using FenreTix.Backup;
using FenreTix.Common;
using BackupConst = FenreTix.Constant.BackupConst;
using MessageConst = FenreTix.Constant.MessageConst;
using FenreTix.Constant;
using Xunit;

namespace FenreTix.Tests
{
    public class ClientBackupTests
    {
        /// <summary>
        /// Root for every file Prepare writes; the mail directory set in prefs.js also points
        /// inside it.
        /// </summary>
        static readonly string Dir = Path.Combine(Path.GetTempPath(), "clientbackup-test");
        /// <summary>
        /// Where uploaded archives land; ArchiveContents expects exactly one there.
        /// </summary>
        static readonly string FtpFolder = Path.Combine(StandIns.State, "ftp");

        /// <summary>Two target folders, a Thunderbird profile with a mailbox of two messages, and the replies.</summary>
        static void Prepare(string extra)
        {
            StandIns.Reset();
            if (Directory.Exists(Dir)) Directory.Delete(Dir, true);
            // Removing the saved file list makes the first run treat every target file as new,
            // which the changed-only second run of the first test depends on.
            File.Delete(RegistryManager.getInstallPath() + "backuplist.csv");
            Directory.CreateDirectory(FtpFolder);
            foreach (string f in Directory.GetFiles(FtpFolder)) File.Delete(f);
            Write("t1/a.txt", "a");
            Write("t1/sub/b.doc", "b");
            // t1 accepts only txt and doc, so this file must be missing from the archive.
            Write("t1/c.tmp", "filtered out");
            Write("t2/d.bin", "d");
            Write("tb/profiles.ini", "[Profile0]\nName=default\nIsRelative=1\nPath=Profiles/p.default\n");
            Write("tb/Profiles/p.default/prefs.js", "user_pref(\"mail.server.server1.directory\", \"" + Dir + "/mail\");\nuser_pref(\"mail.server.server1.name\", \"Local\");\n");
            Write("tb/Profiles/p.default/abook.mab", "mab");
            // Two mbox messages; the second body holds "From - " in the middle of a line, which
            // must not start a third message.
            Write("mail/Inbox", "From - Sat Dec 12 10:00:00 2026\nFrom: Sato <sato@example.com>\nTo: me@example.com\nSubject: =?UTF-8?B?5Lya6K2w?=\n\nHello\n\n"
                + "From - Sat Dec 12 11:00:00 2026\nFrom: Suzuki <suzuki@example.com>\nTo: me@example.com\nSubject: Second\n\nsee From - inside a line\n");
            // extra is appended to the settings reply; the capacity test passes
            // ",maximum_capacity=1".
            StandIns.Reply("ClientGetBackupSetting.page", "is_valid=1,target_path_1=" + Dir + "/t1,extension_1=txt;doc,target_path_2=" + Dir + "/t2,mailer=4,mailer_path="
                + Dir + "/tb,use_passive_flg=1" + extra);
            foreach (string page in new[] { "ClientBackupListUpload.page", "ClientBackupDataUpload.page", "ClientBackupEndNotification.page" })
            {
                StandIns.Reply(page, "return_code=0");
            }
        }

        static void Write(string name, string text)
        {
            string path = Path.Combine(Dir, name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
        }

        static void Main(params string[] args)
        {
            Assembly.Load("ClientBackup").EntryPoint.Invoke(null, new object[] { args });
        }

        static string ArchiveContents()
        {
            // Single throws unless the run left exactly one archive; deleting the archive keeps
            // the next call's Single valid.
            string archive = Directory.GetFiles(FtpFolder).Single();
            Process p = Process.Start(new ProcessStartInfo("7za", "l -slt \"" + archive + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
            string list = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            File.Delete(archive);
            // The regex keeps the last path component of each "Path = " line; Skip(1) drops the
            // first match, which is the archive's own path in the 7za listing.
            return string.Join(",", Regex.Matches(list, @"^Path = .*/(.+)$", RegexOptions.Multiline).Cast<Match>().Skip(1).Select(m => m.Groups[1].Value));
        }

        static string Uploaded(string page)
        {
            string line = StandIns.Requests().Last(r => r.Contains("\"page\": \"" + page + "\""));
            return File.ReadAllText(Regex.Match(line, "\"saved\": \"([^\"]+)\"").Groups[1].Value);
        }

        [Fact]
        public void BacksUpTheFilteredFilesAndMailThenOnlyWhatChanged()
        {
            Prepare("");

            Main("user1", BackupConst.MANUAL_MODE, BackupConst.MAILER_ONLY_NO);

            // c.tmp is filtered out, and abook.mab is the only file taken from the profile.
            Assert.Equal("a.txt,b.doc,d.bin,abook.mab", ArchiveContents());
            Assert.Contains("\"b.doc\"", Uploaded("ClientBackupListUpload.page"));
            string mails = Uploaded("ClientBackupDataUpload.page");
            // The folder column joins the prefs.js server name with the mailbox file name, and the
            // encoded subject must arrive decoded.
            Assert.Contains("\"Local/Inbox\",\"\",\"Sato <sato@example.com>\",\"me@example.com\",\"会議\"", mails);
            Assert.Contains("\"Suzuki <suzuki@example.com>\",\"me@example.com\",\"Second\"", mails);
            Assert.Contains("From - inside a line", mails);
            Assert.Contains("\"backup_result_status\": \"0\"", StandIns.Requests().Last());

            Write("t1/sub/b.doc", "changed");
            // AUTO_MODE with no third argument; only the rewritten b.doc is expected in the new
            // archive.
            Main("user1", BackupConst.AUTO_MODE);

            Assert.Equal("b.doc", ArchiveContents());
        }

        [Fact]
        public void LockCapacityAndMissingArgumentsEndTheBackup()
        {
            Prepare("");
            using (new FileStream(RegistryManager.getInstallPath() + "backuplist.csv", FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None))
            {
                // Called directly rather than through Main, so the exception is not wrapped in
                // TargetInvocationException.
                var locked = Assert.Throws<ClientBackupException>(() => new ClientBackup.Logic.BackupLogic().ExecuteBackup("user1", BackupConst.MANUAL_MODE, ""));
                Assert.Equal(EnumConst.BackupResultStatus.LOCK_FAILED, locked.Status);
            }
            // The end notification still goes out after the lock failure, with status 2.
            Assert.Contains("\"backup_result_status\": \"2\"", StandIns.Requests().Last());

            Prepare(",maximum_capacity=1");
            // 1100 × 1024 characters, enough to pass maximum_capacity=1, as the FAILURE status and
            // the empty FTP folder show.
            Write("t2/big.bin", new string('x', 1100 * 1024));
            var over = Assert.Throws<TargetInvocationException>(() => Main("user1", BackupConst.MANUAL_MODE));
            Assert.Equal(EnumConst.BackupResultStatus.FAILURE, ((ClientBackupException)over.InnerException).Status);
            Assert.Contains("\"backup_result_status\": \"1\", \"backup_result_message\": \"" + MessageConst.CAN_NOT_BACKUP_OVER_MAXIMUN_CAPACITY, StandIns.Requests().Last());
            Assert.Empty(Directory.GetFiles(FtpFolder));

            StandIns.Reset();
            string exe = Path.Combine(StandIns.Root, "src/ClientBackup/bin/Debug/net48/ClientBackup.exe");
            string log = Path.ChangeExtension(exe, ".log");
            File.Delete(log);
            Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" user1") { UseShellExecute = false }).WaitForExit();
            // The last log line is skipped; the one before it must end with the missing-parameter
            // message, and no request may reach the server.
            Assert.EndsWith("パラメータがありません。", File.ReadAllLines(log).Reverse().Skip(1).First());
            Assert.Empty(StandIns.Requests());
        }
    }
}
