/*
 * Drives the FenreTix client's logic and forms against the StandIns server, command log and
 * message-box answering. The helpers build schedule and new-mail XML rows, fire the private
 * polling timer handler, and reach private menu items by reflection. The tests cover sign-in with
 * patching, policy and device settings and the quota alert; an unregistered user; failed setting
 * commands; the limits on schedule and new-mail pop-ups; pop-up stacking, clicks and closing; the
 * messenger and fax menus; certificate import into Java; and the reboot prompt that returns an
 * hour later.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using FenreTix.Common;
using FenreTix.Forms;
using FenreTix.Logic;
using FenreTix.Dao;
using Microsoft.Win32;
using Xunit;

namespace FenreTix.Tests
{
    public class FenreTixJobTests
    {
        /// <summary>
        /// Passed verbatim in ClientAuth replies; the assertions expect its first field as the
        /// saved policy ID, and its first two fields joined by an underscore in the command log.
        /// </summary>
        const string PolicySetting = "P1.20261213.8.1.0.5.1.5.30.30.1.1.1.null";
        /// <summary>
        /// Likewise for the device; its first field is the saved device ID.
        /// </summary>
        const string DeviceSetting = "D1.20261213.1.1.1.1.1.1.1";

        static string Schedule(int id, DateTime time, string message)
        {
            // The time uses the same yyyy/MM/dd HH:mm:ss form that NewMailWao sends. Status 0
            // marks the schedule as not yet shown, and the due-schedule test expects 1 after
            // showing.
            return "<ZenlarioIfPopupSchedule><scheduleId>" + id + "</scheduleId><popUpTime>" + time.ToString("yyyy/MM/dd HH:mm:ss")
                + "</popUpTime><popUpMessage>" + message + "</popUpMessage><status>0</status></ZenlarioIfPopupSchedule>";
        }

        static string Mail(string type, int id, string sender)
        {
            // The account ID is the type followed by 1, and the title and body are t and b
            // followed by the ID, so pop-up texts such as "b1|t1" can be matched.
            return "<ZenlarioIfNewMail><mailType>" + type + "</mailType><accountId>" + type + "1</accountId><mailId>" + id + "</mailId><sender>" + sender
                + "</sender><receivedDate>12/13 10:00</receivedDate><title>t" + id + "</title><body>b" + id + "</body></ZenlarioIfNewMail>";
        }

        static void Tick(MainForm form)
        {
            // Each call runs the private polling handler once; the reboot test counts one call as
            // one minute.
            typeof(MainForm).GetMethod("tmrPolling_Tick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { form, EventArgs.Empty });
        }

        static ToolStripMenuItem MenuItem(PopUpForm form, string name)
        {
            return (ToolStripMenuItem)typeof(PopUpForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        [Fact]
        public void StartSignsInThenPatchesAppliesPolicyAndDeviceAndShowsQuota()
        {
            StandIns.Reset();
            string install = RegistryManager.getInstallPath();
            string ran = Path.Combine(StandIns.State, "update.bat.ran");
            File.Delete(ran);
            // the patch: patch/update.bat, a shell script standing in for the batch file, records its argument
            string source = Path.Combine(StandIns.State, "patch-source");
            Directory.CreateDirectory(source + "/patch");
            // The script writes its first argument to the marker file, so the test can check which
            // folder the patch was run with.
            File.WriteAllText(source + "/patch/update.bat", "#!/bin/sh\nprintf %s \"$1\" > '" + ran + "'\n");
            Process.Start("chmod", "+x " + source + "/patch/update.bat").WaitForExit();
            // The zip holds patch/update.bat and is written straight into the
            // ClientPatchDownload.page reply file.
            Process.Start(new ProcessStartInfo("zip", "-qr " + Path.Combine(StandIns.State, "replies", "ClientPatchDownload.page") + " patch") { WorkingDirectory = source, UseShellExecute = false }).WaitForExit();
            StandIns.Reply("ClientAuth.page", "return_code=0,client_version=9.0.0,gw_url=https://localhost:5506/gw/,user_id=u1,quota_status=2,policy_setting=" + PolicySetting + ",device_setting=" + DeviceSetting);
            MainForm form = new MainForm();

            // The reboot question is answered No and every other box Yes; shown holds the texts in
            // the order they appeared.
            var shown = StandIns.Answering(t => t.Contains("再起動しますか") ? DialogResult.No : DialogResult.Yes, () => form.Show());

            Assert.Equal("修正パッチが見つかりました。適用します。", shown[0]);
            // update.bat ran with the install path as its argument, and the downloaded patch.zip
            // was removed afterwards.
            Assert.Equal(install, File.ReadAllText(ran));
            Assert.False(File.Exists(install + "patch.zip"));
            Assert.DoesNotContain(shown, t => t.Contains("失敗"));
            Assert.Equal("u1", MainForm.zenlarioUserId);
            string commands = StandIns.Commands();
            Assert.Contains("MaximumPasswordAge = -1", commands);
            Assert.Contains("Description=P1_20261213", commands);
            // A Start value of 4 is the standard Windows way to keep the USB storage driver from
            // loading.
            Assert.Contains("reg add HKEY_LOCAL_MACHINE\\SYSTEM\\CurrentControlSet\\Services\\Usbstor /v start /t REG_DWORD /d 0x4 /f", commands);
            SettingsEntity settings = SettingsDao.readSettings();
            Assert.Equal(new[] { "P1", "D1" }, new[] { settings.PolicyID, settings.DeviceID });
            // Operation flag 1 is reported for both policy and device after the commands succeed;
            // the failure test expects 2.
            Assert.Contains(StandIns.Requests(), r => r.Contains("ClientMonitor.page") && r.Contains("\"policy_operation_flag\": \"1\""));
            Assert.Contains(StandIns.Requests(), r => r.Contains("ClientMonitor.page") && r.Contains("\"device_operation_flag\": \"1\""));
            Assert.Contains(shown, t => t.EndsWith("いいえ：1時間後再表示"));
            Assert.True(DeviceLogic.blnIsReboot);
            // quota_status=2 gives a single type 3 pop-up with the shared-folder quota text.
            Assert.Equal(new[] { "ｸｫｰﾀ|共有フォルダの使用量が上限に達しています。\n共有フォルダの整理をしてください。" }, StandIns.PopUpTexts(3));
            Assert.Contains(StandIns.Requests(), r => r.Contains("ClientGetPopUpSchedule.page"));
            form.Dispose();
        }

        [Fact]
        public void UnregisteredUserIsToldAndNothingIsPolled()
        {
            StandIns.Reset();
            StandIns.Reply("ClientAuth.page", "return_code=1");
            MainForm form = new MainForm();

            var shown = StandIns.Answering(t => DialogResult.OK, () => form.Show());

            Assert.Equal(new[] { "このユーザは登録されていません。" }, shown);
            // Only the ClientAuth request is made; no polling follows a return_code of 1.
            Assert.Single(StandIns.Requests());
            form.Dispose();
        }

        [Fact]
        public void FailedPolicyAndDeviceChangesAreReportedAndNotKept()
        {
            StandIns.Reset();
            StandIns.Reply("ClientAuth.page", "return_code=0,client_version=1.0.0,policy_setting=" + PolicySetting + ",device_setting=" + DeviceSetting);
            // Non-zero exit codes make the secedit, cacls and reg commands fail. The finally block
            // clears them so later tests run the commands normally.
            Environment.SetEnvironmentVariable("STUB_EXIT_SECEDIT", "1");
            Environment.SetEnvironmentVariable("STUB_EXIT_CACLS", "1");
            Environment.SetEnvironmentVariable("STUB_EXIT_REG", "5");
            try
            {
                new Wao.UserWao().autoLogin();
            }
            finally
            {
                Environment.SetEnvironmentVariable("STUB_EXIT_SECEDIT", null);
                Environment.SetEnvironmentVariable("STUB_EXIT_CACLS", null);
                Environment.SetEnvironmentVariable("STUB_EXIT_REG", null);
            }

            SettingsEntity settings = SettingsDao.readSettings();
            // Neither ID is saved after the failures, so empty strings are expected.
            Assert.Equal(new[] { "", "" }, new[] { settings.PolicyID, settings.DeviceID });
            Assert.Contains(StandIns.Requests(), r => r.Contains("\"policy_operation_flag\": \"2\""));
            Assert.Contains(StandIns.Requests(), r => r.Contains("\"device_operation_flag\": \"2\""));
            Assert.False(DeviceLogic.blnIsReboot);
        }

        [Fact]
        public void DueSchedulesPopUpOnceUpToTheDisplayCountThenASummary()
        {
            StandIns.Reset();
            // an error reply before any list was saved does not keep the next good reply out
            StandIns.Reply("ClientGetPopUpSchedule.page", "<NewDataSet><ZenlarioIfError><message>e</message></ZenlarioIfError></NewDataSet>");
            ScheduleLogic.getPopUpScheduleData();
            DateTime past = DateTime.Now.AddMinutes(-5);
            StandIns.Reply("ClientGetPopUpSchedule.page", "<NewDataSet>" + string.Concat(Enumerable.Range(1, 5).Select(i => Schedule(i, past, "m" + i)))
                + Schedule(6, DateTime.Now.AddDays(1), "later") + "</NewDataSet>");

            ScheduleLogic.getPopUpScheduleData();
            ScheduleLogic.showPopUpSchedule();

            // Five schedules are due: three are shown, and the other 5 − 3 = 2 are summed up in a
            // fourth pop-up. Schedule 6 is a day ahead and is not shown.
            Assert.Equal(new[] { "m1", "m2", "m3", "他 2 件のスケジュール通知があります。" }, StandIns.PopUpTexts(0));
            string saved = File.ReadAllText(Application.UserAppDataPath + "/schedulelist.xml");
            // Splitting on the shown status and subtracting one counts its occurrences: all five
            // due schedules are saved as shown, while schedule 6 stays in the list.
            Assert.Equal(5, saved.Split(new[] { "<status>1</status>" }, StringSplitOptions.None).Length - 1);
            Assert.Contains("<scheduleId>6</scheduleId>", saved);

            // A copy of the pop-ups, compared after a second fetch of the same reply to show that
            // no schedule already marked shown pops up again.
            var shown = MainForm.popUpList.ToList();
            ScheduleLogic.getPopUpScheduleData();
            ScheduleLogic.showPopUpSchedule();
            Assert.Equal(shown, MainForm.popUpList);
        }

        [Fact]
        public void NewMailPopsUpPerRowAndANewPersonalListReplacesTheOldOne()
        {
            StandIns.Reset();
            StandIns.Reply("ClientGetNewMail.page", "<NewDataSet>" + string.Concat(Enumerable.Range(1, 4).Select(i => Mail("p", i, "p" + i))) + Mail("s", 9, "s9") + "</NewDataSet>");

            NewMailLogic.popUpNewMail();

            // Type 1 is personal mail: four rows give three pop-ups and a summary for 4 − 3 = 1
            // more. The shared row goes to type 2.
            Assert.Equal(new[] { "個人|b1|t1|12/13 10:00|p1", "個人|b2|t2|12/13 10:00|p2", "個人|b3|t3|12/13 10:00|p3", "個人|他 1 件の個人新着メール通知があります。" }, StandIns.PopUpTexts(1));
            Assert.Equal(new[] { "共有|b9|t9|12/13 10:00|s9" }, StandIns.PopUpTexts(2));

            StandIns.Reply("ClientGetNewMail.page", "<NewDataSet>" + Mail("p", 5, "p5") + "</NewDataSet>");
            NewMailLogic.popUpNewMail();

            // The new personal reply replaces all four personal pop-ups, while the earlier shared
            // pop-up is kept.
            Assert.Equal(new[] { "個人|b5|t5|12/13 10:00|p5" }, StandIns.PopUpTexts(1));
            Assert.Single(StandIns.PopUpTexts(2));
            // The second request carries a non-empty last-fetch time, which NewMailWao set after
            // the first successful fetch.
            Assert.Contains("\"new_pmail_last_get_date\": \"2", StandIns.Requests().Last());
        }

        [Fact]
        public void PopUpsStackOpenTheGroupwareOnClickCloseAllAndCloseThemselves()
        {
            StandIns.Reset();
            StandIns.Reply("ClientGetNewMail.page", "<NewDataSet>" + Mail("p", 1, "a") + Mail("p", 2, "b") + Mail("s", 3, "c") + "</NewDataSet>");
            NewMailLogic.popUpNewMail();
            var list = MainForm.popUpList.ToList();
            // Pop-ups stack upward from 5 pixels above the bottom of the working area, each slot
            // one pop-up height plus 5 pixels; the assertion checks three slots.
            int bottom = Screen.GetWorkingArea(list[0]).Height - list[0].Height - 5, slot = list[0].Height + 5;
            Assert.Equal(new[] { bottom, bottom - slot, bottom - 2 * slot }, list.Select(p => p.Top));

            // Clicking the first personal pop-up opens the groupware page for its account, mail ID
            // and type, and removes the pop-up from the list.
            list[0].pnlEvent_MouseClick(list[0], new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));

            // the browser stand-in is started, not waited for
            for (int i = 0; i < 100 && !StandIns.Commands().Contains("mail_type"); i++) StandIns.Pump(50);
            Assert.Contains("iexplore https://localhost:5506/gw/LoginClientAttest.page?login_code=", StandIns.Commands());
            Assert.Contains("&mail_account_id=p1&mail_id=1&mail_type=p", StandIns.Commands());
            Assert.Equal(new[] { list[1], list[2] }, MainForm.popUpList);
            StandIns.Pump(300);
            // After 300 ms of pumping, the next pop-up has moved down into the freed bottom slot.
            Assert.Equal(bottom, list[1].Top);

            // Close all on any one pop-up empties the list and disposes every pop-up.
            MenuItem(list[1], "mniCloseAll").PerformClick();
            Assert.Empty(MainForm.popUpList);
            Assert.True(list[2].IsDisposed);

            // A display time of 1 with a 2500 ms pump lets the mail pop-ups close themselves while
            // the type 3 quota alert stays. The finally block sets the value back to 7.
            Properties.Settings.Default.PopUpDispTime = 1;
            try
            {
                QuotaLogic.viewQuotaAlert("1");
                NewMailLogic.popUpNewMail();
                StandIns.Pump(2500);
                Assert.Equal(new[] { 3 }, MainForm.popUpList.Select(p => p.type));
            }
            finally
            {
                Properties.Settings.Default.PopUpDispTime = 7;
            }
        }

        [Fact]
        public void PopUpMenuOpensTheMessengerAndFallsBackFromAnUnreachableSaveFolder()
        {
            StandIns.Reset();
            Globals.Instance.openNewMesenger = true;
            PopUpForm messenger = new PopUpForm(6, new Panel(), null, null, null, null);
            messenger.Show();
            MainForm.popUpList.Add(messenger);
            FaxNotifyLogic.popUpNewFax("a|b");
            // The messenger pop-up was added first, so the fax pop-up sits at index 1.
            PopUpForm fax = MainForm.popUpList[1];

            // View details on the messenger pop-up opens the groupware page with messenger_disp=1
            // without waiting, hence the polling loop.
            MenuItem(messenger, "mniViewDetails").PerformClick();
            for (int i = 0; i < 100 && !StandIns.Commands().Contains("messenger_disp"); i++) StandIns.Pump(50);
            Assert.Contains("iexplore https://localhost:5506/gw/LoginClientAttest.page?login_code=", StandIns.Commands());
            Assert.Contains("&messenger_disp=1", StandIns.Commands());

            // Mono opens no folder (README): \\localhost\fax and its parent both fail, and the pop-up closes
            MenuItem(fax, "mniViewDetails").PerformClick();
            // Both pop-ups are gone: the messenger one after opening its page, and the fax one
            // after both folders fail.
            Assert.Empty(MainForm.popUpList);
        }

        [Fact]
        public void ACertificateNoNewerThanTheInstalledOneStillGoesIntoJava()
        {
            StandIns.Reset();
            string pem = Path.Combine(StandIns.State, "zenlario.pem"), java = Path.Combine(StandIns.State, "java");
            // One fresh self-signed certificate is written as PEM for the local store and as DER
            // for the download reply, so the downloaded copy is never newer than the installed
            // one.
            Process.Start("openssl", "req -x509 -newkey rsa:2048 -nodes -days 1 -subj /CN=zenlario -keyout " + pem + ".key -out " + pem).WaitForExit();
            Process.Start("openssl", "x509 -in " + pem + " -outform DER -out " + Path.Combine(StandIns.State, "replies", "ClientCertificateDownload.page")).WaitForExit();
            // keytool: the alias is not in the keystore yet (-list fails), the import works
            Directory.CreateDirectory(java + "/bin");
            // The script logs each call to the command log and fails only for -list, so the alias
            // looks absent and the import succeeds.
            File.WriteAllText(java + "/bin/keytool.exe", "#!/bin/sh\nprintf '%s\\n' \"keytool $*\" >> '" + StandIns.State + "/commands.log'\n[ \"$1\" != -list ]\n");
            Process.Start("chmod", "+x " + java + "/bin/keytool.exe").WaitForExit();
            const string javaKey = @"SOFTWARE\Wow6432Node\JavaSoft";
            // The Java home is found through these registry values, which point at the script's
            // folder; the finally block deletes the whole key.
            Registry.LocalMachine.CreateSubKey(javaKey + @"\Java Runtime Environment").SetValue("CurrentVersion", "1.8");
            Registry.LocalMachine.CreateSubKey(javaKey + @"\Java Runtime Environment\1.8").SetValue("JavaHome", java);
            X509Certificate2 installed = new X509Certificate2(pem);
            X509Store store = new X509Store(StoreName.Root, StoreLocation.LocalMachine);
            store.Open(OpenFlags.ReadWrite);
            store.Add(installed);
            try
            {
                var shown = StandIns.Answering(t => DialogResult.OK, CertificateLogic.addCertificate);

                Assert.Equal(new[] { "証明書のインポートに成功しました。" }, shown);
                Assert.Contains("keytool -importcert -noprompt -storepass changeit -alias zenlario", StandIns.Commands());
            }
            finally
            {
                store.Remove(installed);
                store.Close();
                Registry.LocalMachine.DeleteSubKeyTree(javaKey);
            }
        }

        [Fact]
        public void NoToTheRebootPromptAsksAgainAfterSixtyMinutes()
        {
            StandIns.Reset();
            MainForm form = new MainForm();
            // The first No gives exactly one prompt, whose text is kept to compare with the
            // repeat.
            var first = StandIns.Answering(t => DialogResult.No, () => DeviceLogic.reboot());
            Assert.Single(first);

            // 59 ticks show nothing, the 60th brings back the same prompt, and No at every step
            // means no shutdown command is run.
            var shown = StandIns.Answering(t => DialogResult.No, () => { for (int i = 0; i < 59; i++) Tick(form); });
            Assert.Empty(shown);
            shown = StandIns.Answering(t => DialogResult.No, () => Tick(form));
            Assert.Equal(first, shown);
            Assert.DoesNotContain("shutdown", StandIns.Commands());
            form.Dispose();
        }
    }
}
