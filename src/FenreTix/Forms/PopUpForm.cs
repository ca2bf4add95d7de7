/*
 * Shows a borderless notification pop-up that stacks with others in the shared MainForm.popUpList
 * at the bottom-right of the working area. The constructor adopts a caller-built message panel and
 * sets the details menu caption by type. Load then places the form in the slot given by the list's
 * count, fades it in and may start the auto-close timer. A left click or the details menu runs the
 * type's action, such as launching LoginClientAttest through ProcessManager or opening a folder,
 * and then closes the form. Closing moves every later pop-up down one slot and removes this one
 * from the list.
 */
using FenreTix.Common;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace FenreTix.Forms
{
    /// <summary>
    /// 通知ポップアップフォーム
    /// </summary>
    public partial class PopUpForm : Form
    {
        /// <summary>種別</summary>
        public int type = 0;
        /// <summary>「個人」</summary>
        private const String MAIL_TYPE_P = "p";
        /// <summary>「共有」</summary>
        private const String MAIL_TYPE_S = "s";

        /// <summary>スケジュールID</summary>
        private String scheduleId = "";
        /// <summary>メールアカウントID</summary>
        private String mailAccountId = "";
        /// <summary>メールID</summary>
        private String mailId = "";
        /// <summary>保存先フォルダ</summary>
        private string faxFolder = "";

        /// <summary>
        /// Returning true lets the pop-up appear without taking focus from the window the user is
        /// working in.
        /// </summary>
        protected override bool ShowWithoutActivation
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// フォームを表示
        /// </summary>
        public PopUpForm(int type, Panel pnlMessage, String strScheduleId, String strMailAccountId, String strMailId, String strFaxFolder)
        {
            InitializeComponent();

            // Handlers go on the panel and on each of its direct child controls, so clicking or
            // hovering anywhere over the message behaves like the pop-up itself; controls nested
            // deeper than one level get no handlers.
            pnlMessage.MouseClick += new MouseEventHandler(pnlEvent_MouseClick);
            pnlMessage.MouseEnter += new EventHandler(pnlEvent_MouseEnter);
            pnlMessage.MouseLeave += new EventHandler(pnlEvent_MouseLeave);
            foreach (Control control in pnlMessage.Controls)
            {
                control.MouseClick += new MouseEventHandler(pnlEvent_MouseClick);
                control.MouseEnter += new EventHandler(pnlEvent_MouseEnter);
                control.MouseLeave += new EventHandler(pnlEvent_MouseLeave);
            }

            this.type = type;

            // The caller's panel becomes a child of this form, so it is disposed together with the
            // form.
            this.Controls.Add(pnlMessage);

            this.scheduleId = strScheduleId;
            this.mailAccountId = strMailAccountId;
            this.mailId = strMailId;
            this.faxFolder = strFaxFolder;

            // The same type values that pick this caption also pick the action in
            // pnlEvent_MouseClick and mniViewDetails_Click.
            if (this.type == PopUpTypeConst.POPUP_TYPE_SCHEDULE)
            {
                this.mniViewDetails.Text = "スケジュールの詳細を表示";
            }
            else if (this.type == PopUpTypeConst.POPUP_TYPE_PMAIL || this.type == PopUpTypeConst.POPUP_TYPE_SMAIL)
            {
                this.mniViewDetails.Text = "メールの内容を表示";
            }
            else if(this.type == PopUpTypeConst.POPUP_TYPE_FAX)
            {
                this.mniViewDetails.Text = "保存先を開く";
            }
            else if (this.type == PopUpTypeConst.POPUP_TYPE_MESSENGER)
            {
                this.mniViewDetails.Text = "メッセンジャーを開く";
            }
            else if (this.type == PopUpTypeConst.POPUP_TYPE_BACKUP)
            {
                // A backup pop-up and any unlisted type have no details action, so the menu item is hidden.
                this.mniViewDetails.Visible = false;
            }
            else
            {
                this.mniViewDetails.Visible = false;
            }

            // Starting fully transparent lets PopUpForm_Load fade the form in from zero, and
            // TopMost keeps it above other windows.
            this.Opacity = 0;
            this.TopMost = true;
        }

        /// <summary>
        /// 通知ポップアップをクリックした時の処理
        /// </summary>
        public void pnlEvent_MouseClick(object sender, MouseEventArgs e)
        {
            // Only the left button runs the action and closes the form; other buttons do nothing
            // here.
            if (e.Button == MouseButtons.Left)
            {
                if (this.type == PopUpTypeConst.POPUP_TYPE_SCHEDULE)
                {
                    Dictionary<String, String> args = new Dictionary<String, String>();
                    // The schedule pop-up passes the value from getAesUserName and the schedule ID
                    // to LoginClientAttest as named arguments.
                    args.Add("login_code", new Utility().getAesUserName());
                    args.Add("schedule_id", this.scheduleId);
                    ProcessManager.Start("LoginClientAttest", args);
                }
                else if (this.type == PopUpTypeConst.POPUP_TYPE_PMAIL)
                {
                    Dictionary<String, String> args = new Dictionary<String, String>();
                    args.Add("login_code", new Utility().getAesUserName());
                    args.Add("mail_account_id", this.mailAccountId);
                    args.Add("mail_id", this.mailId);
                    // Personal and shared mail differ only in the mail_type value, "p" here and
                    // "s" in the next branch.
                    args.Add("mail_type", MAIL_TYPE_P);
                    ProcessManager.Start("LoginClientAttest", args);
                }
                else if (this.type == PopUpTypeConst.POPUP_TYPE_SMAIL)
                {
                    Dictionary<String, String> args = new Dictionary<String, String>();
                    args.Add("login_code", new Utility().getAesUserName());
                    args.Add("mail_account_id", this.mailAccountId);
                    args.Add("mail_id", this.mailId);
                    args.Add("mail_type", MAIL_TYPE_S);
                    ProcessManager.Start("LoginClientAttest", args);
                }
                else if (this.type == PopUpTypeConst.POPUP_TYPE_FAX)
                {
                    // The login script runs before the folder path is handed to the shell, in both
                    // this handler and the details menu.
                    Utility.runLoginScript();

                    try
                    {
                        Process.Start(this.faxFolder);
                    }
                    catch (Exception) {
                        Logger.WriteLog("faxフォルダに接続できないため親フォルダに接続します:" + this.faxFolder);
                        try
                        {
                            // The fallback trims the path at its last backslash, so C:\Fax\In
                            // becomes C:\Fax. If there is no backslash, LastIndexOf returns -1,
                            // Substring throws, and the exception is logged like any other
                            // failure.
                            int pos = faxFolder.LastIndexOf("\\");
                            Process.Start(this.faxFolder.Substring(0, pos));
                        }
                        catch (Exception ee)
                        {
                            // A second failure is only logged, and the pop-up still closes below.
                            Logger.WriteLog(ee.ToString());
                        }
                    }
                }
                else if (this.type != PopUpTypeConst.POPUP_TYPE_BACKUP)
                {
                    // Every type except fax and backup reaches this block, but only the messenger
                    // type has an action; the others just close.
                    if (this.type == PopUpTypeConst.POPUP_TYPE_MESSENGER)
                    {
                        if (Globals.Instance.openNewMesenger)
                        {
                            Dictionary<String, String> args = new Dictionary<String, String>();
                            args.Add("login_code", new Utility().getAesUserName());
                            args.Add("messenger_disp", "1");
                            ProcessManager.Start("LoginClientAttest", args);

                            // Clearing the global flag means later messenger clicks, from this or
                            // any other pop-up, launch nothing while it stays false.
                            Globals.Instance.openNewMesenger = false;
                        }
                    }
                }
                // Every left click closes the pop-up, including types with no action such as backup.
                this.Close();
            }
        }

        /// <summary>
        /// 通知ポップアップにマウスカーソルがロールオーバーした時の処理
        /// </summary>
        private void pnlEvent_MouseEnter(object sender, EventArgs e)
        {
            // Hovering the message shows the form at full opacity. It also clears any highlight or
            // pressed border left on the close button, for example when the button was pressed and
            // the pointer slid off before release.
            this.Opacity = 1;
            if (this.lblCloseButton.BackColor != Color.Transparent)
            {
                this.lblCloseButton.BackColor = Color.Transparent;
            }
            if (this.lblCloseButton.BorderStyle != BorderStyle.None)
            {
                this.lblCloseButton.BorderStyle = BorderStyle.None;
            }
        }

        /// <summary>
        /// 通知ポップアップからマウスカーソルがロールアウトした時の処理
        /// </summary>
        private void pnlEvent_MouseLeave(object sender, EventArgs e)
        {
            // Leaving the message returns the form to the 0.75 resting opacity that Load's fade
            // ends at.
            this.Opacity = 0.75;
        }

        #region 通知ポップアップ本体のイベント

        /// <summary>
        /// 通知ポップアップのロード時の処理
        /// </summary>
        private void PopUpForm_Load(object sender, EventArgs e)
        {
            Utility.SetTopMost(this);

            // Example: with a 1920×1040 working area, a 335×60 form and two pop-ups already in the
            // list, X = 1920 − 335 − 5 = 1580 and Y = 1040 − 60 − 5 − 2 × 65 = 845. That is the
            // third 65-pixel slot up from the bottom.
            int workingAreaWidth = Screen.GetWorkingArea(this).Width;
            int workingAreaHeight = Screen.GetWorkingArea(this).Height;

            this.DesktopBounds = new Rectangle(
                  workingAreaWidth - this.Width - 5
                , workingAreaHeight - this.Height - 5 - MainForm.popUpList.Count * (this.Height + 5)
                , this.Width
                , this.Height);

            // The location handler is attached only after the first placement, so setting
            // DesktopBounds above does not trigger a relayout of every pop-up.
            this.LocationChanged += new EventHandler(PopUpForm_LocationChanged);

            // 76 steps raise Opacity from 0.00 to 0.75, with Refresh repainting at each step; the
            // loop holds the UI thread until the fade ends.
            for (int i = 0; i <= 75; i++)
            {
                this.Refresh();
                this.Opacity = i / 100.0;
            }

            // Quota and share-lock pop-ups never close on their own.
            if (type != PopUpTypeConst.POPUP_TYPE_QUOTA &&
                type != PopUpTypeConst.POPUP_TYPE_SHARE_LOCK)
            {
                if (Properties.Settings.Default.PopUpAutoClose)
                {
                    // PopUpDispTime is in seconds, so a value of 5 gives a 5000 ms interval. The
                    // designer's 7000 ms is replaced whenever the timer is started here.
                    this.tmrAutoClose.Interval = Properties.Settings.Default.PopUpDispTime * 1000;
                    this.tmrAutoClose.Start();
                }
            }
        }

        /// <summary>
        /// 通知ポップアップをひとつ下に移動
        /// </summary>
        public void moveDown()
        {
            // Detaching first keeps each 5-pixel step from firing PopUpForm_LocationChanged, which
            // would lay out the whole list again on every step. The removal matches because the
            // new delegate has the same target and method.
            this.LocationChanged -= new EventHandler(PopUpForm_LocationChanged);

            // With a height of 60 the target is 65 pixels. Steps at i = 0, 5, …, 60 give 13 moves
            // of 5 pixels, which is exactly one slot including the 5-pixel gap.
            int numberOfMovements = this.Size.Height + 5;

            for (int i = 0; i < numberOfMovements; i += 5)
            {
                this.Location = new Point(this.Location.X, this.Location.Y + 5);
            }

            this.LocationChanged += new EventHandler(PopUpForm_LocationChanged);
        }

        /// <summary>
        /// 通知ポップアップのクローズイベント
        /// </summary>
        private void PopUpForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Hiding first keeps the closing form out of sight while the others slide down.
            this.Opacity = 0;
            bool flg = false;

            int number = 0;

            // flg is set only after the comparison, so the closing form itself is not moved. Every
            // entry after it moves down one slot; for example, closing index 1 of four moves
            // indices 2 and 3.
            for (int i = 0; i < MainForm.popUpList.Count; i++)
            {
                if (flg)
                {
                    MainForm.popUpList[i].moveDown();
                }

                if (this == MainForm.popUpList[i])
                {
                    number = i;
                    flg = true;
                }
            }
            // Removal happens after the loop so the indices used above stay valid while iterating.
            MainForm.popUpList.RemoveAt(number);
        }
        #endregion

        #region 通知ポップアップコントロールボタン押下

        /// <summary>
        /// 閉じるボタンのクリックイベント
        /// </summary>
        private void lblCloseButton_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this.Close();
            }
        }

        /// <summary>
        /// 閉じるボタンの押下クリックイベント
        /// </summary>
        private void lblCloseButton_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this.lblCloseButton.BackColor = Color.Transparent;
                // Pressing shows a sunken 3D border, which is cleared on mouse up or when the
                // pointer re-enters the message.
                this.lblCloseButton.BorderStyle = BorderStyle.Fixed3D;
            }
        }

        /// <summary>
        /// 閉じるボタンのマウスエンター時のイベント
        /// </summary>
        private void lblCloseButton_MouseEnter(object sender, EventArgs e)
        {
            // Hovering the close button lays a translucent white (alpha 100) over it and keeps the
            // form at full opacity while the pointer is off the message panel.
            this.lblCloseButton.BackColor = Color.FromArgb(100, 255, 255, 255);
            this.Opacity = 1;
        }

        /// <summary>
        /// 閉じるボタンのマウスリーブ時のイベント
        /// </summary>
        private void lblCloseButton_MouseLeave(object sender, EventArgs e)
        {
            // Leaving the button drops the highlight and returns the form to the 0.75 resting
            // opacity.
            this.lblCloseButton.BackColor = Color.Transparent;
            this.Opacity = 0.75;
        }

        /// <summary>
        /// 閉じるボタンのマウスアップ時のイベント
        /// </summary>
        private void lblCloseButton_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this.lblCloseButton.BorderStyle = BorderStyle.None;
            }
        }
        #endregion

        #region コンテキストメニュー
        /// <summary>
        /// 詳細を表示
        /// </summary>
        private void mniViewDetails_Click(object sender, EventArgs e)
        {
            // The menu runs the same actions as a left click on the message. Backup and unlisted
            // types skip every branch and just close.
            if (this.type == PopUpTypeConst.POPUP_TYPE_SCHEDULE)
            {
                Dictionary<String, String> args = new Dictionary<String, String>();
                args.Add("login_code", new Utility().getAesUserName());
                args.Add("schedule_id", this.scheduleId);
                ProcessManager.Start("LoginClientAttest", args);
            }
            else if (this.type == PopUpTypeConst.POPUP_TYPE_PMAIL)
            {
                Dictionary<String, String> args = new Dictionary<String, String>();
                args.Add("login_code", new Utility().getAesUserName());
                args.Add("mail_account_id", this.mailAccountId);
                args.Add("mail_id", this.mailId);
                args.Add("mail_type", MAIL_TYPE_P);
                ProcessManager.Start("LoginClientAttest", args);
            }
            else if (this.type == PopUpTypeConst.POPUP_TYPE_SMAIL)
            {
                Dictionary<String, String> args = new Dictionary<String, String>();
                args.Add("login_code", new Utility().getAesUserName());
                args.Add("mail_account_id", this.mailAccountId);
                args.Add("mail_id", this.mailId);
                args.Add("mail_type", MAIL_TYPE_S);
                ProcessManager.Start("LoginClientAttest", args);
            }
            else if (this.type == PopUpTypeConst.POPUP_TYPE_FAX)
            {
                Utility.runLoginScript();

                try
                {
                    Process.Start(this.faxFolder);
                }
                catch (Exception)
                {
                    Logger.WriteLog("faxフォルダに接続できないため親フォルダに接続します:" + this.faxFolder);
                    try
                    {
                        int pos = faxFolder.LastIndexOf("\\");
                        Process.Start(this.faxFolder.Substring(0, pos));
                    }
                    catch (Exception ee)
                    {
                        Logger.WriteLog(ee.ToString());
                    }
                }
            }
            else if (this.type == PopUpTypeConst.POPUP_TYPE_MESSENGER)
            {
                // As on a click, the messenger opens only while it has not been opened yet.
                if (Globals.Instance.openNewMesenger)
                {
                    Dictionary<String, String> args = new Dictionary<String, String>();
                    args.Add("login_code", new Utility().getAesUserName());
                    args.Add("messenger_disp", "1");
                    ProcessManager.Start("LoginClientAttest", args);

                    Globals.Instance.openNewMesenger = false;
                }
            }

            this.Close();
        }

        /// <summary>
        /// すべてを閉じる
        /// </summary>
        private void mniCloseAll_Click(object sender, EventArgs e)
        {
            // Every pop-up is disposed and the shared list emptied, so the next pop-up's Load
            // counts zero entries and takes the bottom slot.
            foreach (PopUpForm p in MainForm.popUpList)
            {
                p.Dispose();
            }
            MainForm.popUpList.Clear();
        }

        #endregion

        /// <summary>
        /// 通知ポップアップの位置座標が変更した時のイベント
        /// </summary>
        private void PopUpForm_LocationChanged(object sender, EventArgs e)
        {
            // This runs when a pop-up's position changes other than through the placement code
            // here. Every pop-up is hidden, then each is put back at the slot matching its list
            // index, so any outside move is undone.
            foreach (PopUpForm p in MainForm.popUpList)
            {
                p.Opacity = 0;
            }

            int workingAreaWidth = Screen.GetWorkingArea(this).Width;
            int workingAreaHeight = Screen.GetWorkingArea(this).Height;
            for (int i = 0; i < MainForm.popUpList.Count; i++)
            {
                // Each form's own handler is removed while its bounds are set, so the assignment
                // does not re-enter this method; the handler is then restored and opacity returns
                // to 0.75.
                MainForm.popUpList[i].LocationChanged -= new EventHandler(MainForm.popUpList[i].PopUpForm_LocationChanged);
                MainForm.popUpList[i].DesktopBounds = new Rectangle(
                      workingAreaWidth - MainForm.popUpList[i].Width - 5
                    , workingAreaHeight - MainForm.popUpList[i].Height - 5 - i * (MainForm.popUpList[i].Height + 5)
                    , MainForm.popUpList[i].Width
                    , MainForm.popUpList[i].Height);
                MainForm.popUpList[i].LocationChanged += new EventHandler(MainForm.popUpList[i].PopUpForm_LocationChanged);
                MainForm.popUpList[i].Opacity = 0.75;
            }
        }

        /// <summary>
        /// 自動で閉じるタイマー
        /// </summary>
        private void tmrAutoClose_Tick(object sender, EventArgs e)
        {
            // Stopping first keeps the timer from firing again during the fade. The loop runs from
            // 0.75 down to 0.00 in 76 steps, and Close then triggers the stack adjustment in
            // PopUpForm_FormClosing.
            this.tmrAutoClose.Stop();
            for (int i = 75; i >= 0; i--)
            {
                this.Refresh();
                this.Opacity = i / 100.0;
            }
            this.Close();
        }
    }
}
