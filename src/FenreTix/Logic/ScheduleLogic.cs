/*
 * Keeps a local XML file of schedule popups and shows the ones whose time has come.
 * getPopUpScheduleData fetches the list from the server through ScheduleWao, copies the shown flag
 * (status "1") from the previous file onto matching new rows, and overwrites the file.
 * showPopUpSchedule reads that file, picks due rows with status "0", marks them "1" and saves the
 * file before building popups. Showing therefore depends on at least one earlier fetch having
 * saved the file, and both methods log and swallow any exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;

using FenreTix.Common;
using FenreTix.Wao;
using FenreTix.Forms;
using System.IO;
using System.Drawing;

namespace FenreTix.Logic
{
    class ScheduleLogic
    {
        /// <summary>
        /// ポップアップスケジュール一覧保存用ファイル名
        /// </summary>
        private const string POPUP_SCHEDULE_LIST = @"\schedulelist.xml";

        /// <summary>
        /// ポップアップ表示用スケジュールを取得
        /// </summary>
        public static void getPopUpScheduleData()
        {
            try
            {
                ScheduleWao wao = new ScheduleWao();
                string xml = wao.getPopUpSchedule();

                // A null or empty reply leaves the existing file untouched.
                if (String.IsNullOrEmpty(xml))
                {
                    return;
                }

                DataSet new_ds = new DataSet();
                new_ds.ReadXml(new StringReader(xml));
                //エラーだった場合は、処理を中断
                if (new_ds.Tables.Contains("ZenlarioIfError") == true)
                {
                    return;
                }

                // The old file is read for merging only when the new data has at least one table.
                string filepath = Application.UserAppDataPath + POPUP_SCHEDULE_LIST;
                if (new_ds.Tables.Count > 0 && File.Exists(filepath))
                {
                    DataSet old_ds = new DataSet();
                    old_ds.ReadXml(filepath);

                    if (old_ds.Tables.Count > 0)
                    {
                        // Rows already shown are taken from the old file and matched to new rows
                        // with the same popUpTime and scheduleId; each match is set to "1" so a
                        // refresh does not show it again. Example: an old row with scheduleId 7
                        // and status 1, and a server row with the same time and id but status 0,
                        // is saved as 1. Old rows with no match are dropped.
                        DataRow[] rows = old_ds.Tables["ZenlarioIfPopupSchedule"].Select("status = 1");
                        DataRow[] ev_rows;
                        foreach (DataRow row in rows)
                        {
                            string filter = "popUpTime = '" + row["popUpTime"].ToString() + "' AND scheduleId = " + row["scheduleId"].ToString();
                            ev_rows = new_ds.Tables["ZenlarioIfPopupSchedule"].Select(filter);

                            if (ev_rows.Length >= 1)
                            {
                                foreach (DataRow ev_row in ev_rows)
                                {
                                    ev_row["status"] = "1";
                                }
                            }
                        }
                    }
                }
                
                // Overwrites the whole file with the merged server data; this line is also reached
                // when no old file existed.
                new_ds.WriteXml(filepath);
            }
            catch (Exception e)
            {
                FenreTix.Common.Logger.WriteLog("スケジュールの取得に失敗しました。", e);
            }
        }

        public static void showPopUpSchedule()
        {
            try
            {
                //現在時刻とスケジュールのポップアップ時刻を比較して、ポップアップとして出すやつを取得する
                string filepath = Application.UserAppDataPath + POPUP_SCHEDULE_LIST;

                // No file means no fetch has saved one yet, so there is nothing to show.
                if (!File.Exists(filepath))
                {
                    return;
                }

                DataSet ds = new DataSet();
                ds.ReadXml(filepath);

                if (ds.Tables.Count <= 0)
                {
                    return;
                }
                if (ds.Tables.Contains("ZenlarioIfError") == true)
                {
                    return;
                }

                DateTime nowDate = DateTime.Now;
                List<KeyValuePair<string, string>> popUpList = new List<KeyValuePair<string, string>>();
                DataRowCollection rows = ds.Tables["ZenlarioIfPopupSchedule"].Rows;
                for (int i = 0; i < rows.Count; i++)
                {
                    // DateTime.Parse uses the current culture; a value it cannot parse throws, is
                    // logged below, and nothing is shown.
                    DateTime popUpDate = DateTime.Parse(rows[i]["popUpTime"].ToString());
                    string status = rows[i]["status"].ToString();

                    // A row is due when its time has passed and it has not been shown. Setting its
                    // status to "1" in the DataSet keeps it from being picked again.
                    if (nowDate >= popUpDate && "0" == status)
                    {
                        popUpList.Add(new KeyValuePair<string, string>(rows[i]["popUpMessage"].ToString(), rows[i]["scheduleId"].ToString()));
                        rows[i]["status"] = "1";
                    }
                }

                if (popUpList.Count > 0)
                {
                    // The file is saved before any popup is built, so these rows stay marked as
                    // shown even if building a popup throws afterward.
                    ds.WriteXml(filepath);

                    //ポップアップ中のアラートを閉じる
                    for (int i = 0; MainForm.popUpList.Count > i; i++)
                    {
                        // Every schedule popup is closed, not just the first.
                        if (MainForm.popUpList[i].type == PopUpTypeConst.POPUP_TYPE_SCHEDULE)
                        {
                            MainForm.popUpList[i].Close();
                            i--;
                        }
                    }

                    //サマリ
                    int count = 0;
                    string msg = "";
                    string scheduleId = "";
                    foreach (KeyValuePair<string, string> popUp in popUpList)
                    {
                        count++;

                        PictureBox picScheduleIcon = new PictureBox();
                        picScheduleIcon.BackColor = Color.Transparent;
                        picScheduleIcon.Location = new Point(5, 5);
                        picScheduleIcon.Margin = new Padding(0);
                        picScheduleIcon.Name = "picScheduleIcon";
                        picScheduleIcon.Size = new System.Drawing.Size(32, 32);
                        picScheduleIcon.SizeMode = PictureBoxSizeMode.AutoSize;
                        picScheduleIcon.TabStop = false;

                        Label lblTitle = new Label();
                        lblTitle.BackColor = System.Drawing.Color.Transparent;
                        lblTitle.ForeColor = System.Drawing.Color.DodgerBlue;
                        lblTitle.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold);
                        lblTitle.Location = new System.Drawing.Point(6, 42);
                        lblTitle.Margin = new System.Windows.Forms.Padding(0);
                        lblTitle.Name = "lblTitle";
                        lblTitle.Padding = new Padding(0);
                        lblTitle.Size = new System.Drawing.Size(32, 15);
                        lblTitle.Text = "予定";

                        if (count <= FenreTix.Properties.Settings.Default.ScheduleDispCount)
                        {
                            msg = popUp.Key;
                            scheduleId = popUp.Value;
                            picScheduleIcon.Image = Properties.Resources.schedule;
                        }
                        else
                        {
                            msg = "他 " + (popUpList.Count - FenreTix.Properties.Settings.Default.ScheduleDispCount).ToString() + " 件のスケジュール通知があります。";
                            // "-1" is passed to PopUpForm in place of a schedule id for the
                            // summary popup.
                            scheduleId = "-1";
                            picScheduleIcon.Image = Properties.Resources.summary;
                        }

                        Label lblMessage = new Label();
                        lblMessage.AutoEllipsis = true;
                        lblMessage.BackColor = Color.Transparent;
                        lblMessage.ForeColor = Color.FromArgb(93, 93, 93);
                        lblMessage.Location = new Point(37, 0);
                        lblMessage.Margin = new Padding(0);
                        lblMessage.Name = "lblMessage";
                        lblMessage.Padding = new Padding(5);
                        lblMessage.Size = new Size(286, 58);
                        lblMessage.Text = msg;

                        Panel pnlMessage = new Panel();
                        pnlMessage.AutoScroll = false;
                        pnlMessage.BackColor = Color.Transparent;
                        pnlMessage.Controls.Add(picScheduleIcon);
                        pnlMessage.Controls.Add(lblMessage);
                        pnlMessage.Dock = DockStyle.Fill;
                        pnlMessage.Location = new Point(0, 3);
                        pnlMessage.Name = "pnlMessage";
                        pnlMessage.Size = new Size(335, 55);

                        PopUpForm popUpForm = new PopUpForm(PopUpTypeConst.POPUP_TYPE_SCHEDULE, pnlMessage, scheduleId, null, null, null);
                        popUpForm.Show();
                        MainForm.popUpList.Add(popUpForm);

                        // Stops after the summary, so the remaining entries get no popups of their
                        // own.
                        if (count > FenreTix.Properties.Settings.Default.ScheduleDispCount)
                        {
                            break;
                        }
                    }
                }

            }
            catch (Exception e)
            {
                FenreTix.Common.Logger.WriteLog("スケジュールの取得に失敗しました。", e);
            }
        }
    }
}
