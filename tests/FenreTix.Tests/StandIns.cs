using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FenreTix.Tests
{
    /// <summary>
    /// The stand-ins that stubs/start.sh started: reply files, the request and command logs, and
    /// the answers to the programs' message boxes.
    /// </summary>
    static class StandIns
    {
        public static readonly string Root = FindRoot();
        public static readonly string State = Environment.GetEnvironmentVariable("STUB_STATE") ?? Path.Combine(Root, "stubs", ".state");

        static string FindRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "stubs")))
            {
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            }
            return dir;
        }

        /// <summary>Clears the logs and replies, and points this process's setting.xml at the stand-in.</summary>
        public static void Reset()
        {
            foreach (string f in Directory.GetFiles(Path.Combine(State, "replies"))) File.Delete(f);
            File.Delete(Path.Combine(State, "requests.log"));
            File.Delete(Path.Combine(State, "commands.log"));
            Dao.SettingsDao.writeSettings(new Dao.SettingsEntity { AdminPC = "localhost" });
            // Windows' C: drive of the stand-ins lies in the repository root (stubs/start.sh).
            Directory.SetCurrentDirectory(Root);
            foreach (Forms.PopUpForm p in Forms.MainForm.popUpList) p.Dispose();
            Forms.MainForm.popUpList.Clear();
            Forms.MainForm.isDispQuotaStatus = false;
            Forms.MainForm.gwUrl = "https://localhost:5506/gw/";
            Forms.MainForm.userName = Environment.UserName;
            Forms.MainForm.isWindowsAdmin = true;
            Logic.DeviceLogic.blnIsReboot = false;
            File.Delete(Application.UserAppDataPath + "/schedulelist.xml");
        }

        /// <summary>The texts of the labels on the pop-ups of a type, in stacking order.</summary>
        public static List<string> PopUpTexts(int type)
        {
            return Forms.MainForm.popUpList.Where(p => p.type == type)
                .Select(p => string.Join("|", p.Controls.OfType<Panel>().SelectMany(x => x.Controls.OfType<Label>()).Select(l => l.Text).Where(t => t.Length > 0)))
                .ToList();
        }

        public static void Reply(string page, string text)
        {
            File.WriteAllText(Path.Combine(State, "replies", page), text);
        }

        /// <summary>The JSON lines of the requests that reached the stand-in server.</summary>
        public static string[] Requests()
        {
            string path = Path.Combine(State, "requests.log");
            return File.Exists(path) ? File.ReadAllLines(path) : new string[0];
        }

        public static string Commands()
        {
            string path = Path.Combine(State, "commands.log");
            return File.Exists(path) ? File.ReadAllText(path) : "";
        }

        /// <summary>
        /// Runs the action while answering every message box it shows; returns the texts shown.
        /// </summary>
        public static List<string> Answering(Func<string, DialogResult> answer, Action action)
        {
            List<string> shown = new List<string>();
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (f.GetType().Name != "MessageBoxForm" || !f.Visible) continue;
                        string text = (string)f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f);
                        shown.Add(text);
                        f.DialogResult = answer(text);
                    }
                };
                timer.Start();
                action();
            }
            return shown;
        }

        /// <summary>Pumps the message loop for the given time.</summary>
        public static void Pump(int milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }
    }
}
