namespace FenreTix.Forms
{
    partial class PopUpForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblCloseButton = new System.Windows.Forms.Label();
            this.cmnPopUpMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mniViewDetails = new System.Windows.Forms.ToolStripMenuItem();
            this.mniCloseAll = new System.Windows.Forms.ToolStripMenuItem();
            this.tmrAutoClose = new System.Windows.Forms.Timer(this.components);
            this.pnlHeaderBar = new System.Windows.Forms.Panel();
            this.cmnPopUpMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblCloseButton
            // 
            this.lblCloseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCloseButton.BackColor = System.Drawing.Color.Transparent;
            this.lblCloseButton.Font = new System.Drawing.Font("Marlett", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.lblCloseButton.ForeColor = System.Drawing.Color.DodgerBlue;
            this.lblCloseButton.Location = new System.Drawing.Point(321, 4);
            this.lblCloseButton.Margin = new System.Windows.Forms.Padding(0);
            this.lblCloseButton.Name = "lblCloseButton";
            this.lblCloseButton.Size = new System.Drawing.Size(12, 12);
            this.lblCloseButton.TabIndex = 0;
            this.lblCloseButton.Text = "r";
            this.lblCloseButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblCloseButton.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblCloseButton_MouseClick);
            this.lblCloseButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblCloseButton_MouseDown);
            this.lblCloseButton.MouseEnter += new System.EventHandler(this.lblCloseButton_MouseEnter);
            this.lblCloseButton.MouseLeave += new System.EventHandler(this.lblCloseButton_MouseLeave);
            this.lblCloseButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lblCloseButton_MouseUp);
            // 
            // cmnPopUpMenu
            // 
            this.cmnPopUpMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mniViewDetails,
            this.mniCloseAll});
            this.cmnPopUpMenu.Name = "cmnPopUpMenu";
            this.cmnPopUpMenu.Size = new System.Drawing.Size(161, 48);
            // 
            // mniViewDetails
            // 
            this.mniViewDetails.Name = "mniViewDetails";
            this.mniViewDetails.Size = new System.Drawing.Size(160, 22);
            this.mniViewDetails.Text = "詳細を表示";
            this.mniViewDetails.Click += new System.EventHandler(this.mniViewDetails_Click);
            // 
            // mniCloseAll
            // 
            this.mniCloseAll.Name = "mniCloseAll";
            this.mniCloseAll.Size = new System.Drawing.Size(160, 22);
            this.mniCloseAll.Text = "すべてを閉じる";
            this.mniCloseAll.Click += new System.EventHandler(this.mniCloseAll_Click);
            // 
            // tmrAutoClose
            // 
            this.tmrAutoClose.Interval = 7000;
            this.tmrAutoClose.Tick += new System.EventHandler(this.tmrAutoClose_Tick);
            // 
            // pnlHeaderBar
            // 
            this.pnlHeaderBar.BackColor = System.Drawing.Color.DodgerBlue;
            this.pnlHeaderBar.Location = new System.Drawing.Point(0, 0);
            this.pnlHeaderBar.Margin = new System.Windows.Forms.Padding(0);
            this.pnlHeaderBar.Name = "pnlHeaderBar";
            this.pnlHeaderBar.Size = new System.Drawing.Size(335, 3);
            this.pnlHeaderBar.TabIndex = 1;
            // 
            // PopUpForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(335, 60);
            this.ContextMenuStrip = this.cmnPopUpMenu;
            this.ControlBox = false;
            this.Controls.Add(this.pnlHeaderBar);
            this.Controls.Add(this.lblCloseButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PopUpForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PopUpForm_FormClosing);
            this.Load += new System.EventHandler(this.PopUpForm_Load);
            this.cmnPopUpMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblCloseButton;
        private System.Windows.Forms.ContextMenuStrip cmnPopUpMenu;
        private System.Windows.Forms.ToolStripMenuItem mniViewDetails;
        private System.Windows.Forms.ToolStripMenuItem mniCloseAll;
        private System.Windows.Forms.Timer tmrAutoClose;
        private System.Windows.Forms.Panel pnlHeaderBar;
    }
}
