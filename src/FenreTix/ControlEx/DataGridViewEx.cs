/*
 * A DataGridView that keeps its vertical scroll bar on screen. The constructor forces the bar
 * visible and listens for its VisibleChanged event. Whenever the grid hides the bar,
 * ShowScrollBars moves it to the right edge, sets its height, narrows the horizontal bar by its
 * width and shows it again.
 */
using System.Drawing;
using System.Windows.Forms;

namespace FenreTix.ControlEx
{
    public class DataGridViewEx : DataGridView
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Used only in ShowScrollBars' layout math; in the Y position it cancels itself out.
        /// </summary>
        private int CAPTIONHEIGHT = 21;
        private int BORDERWIDTH = 2;

        /// <summary>
        /// コンストラクタ
        /// 
        /// 動作概要	：	インスタンス生成時に最初にコールされます。構築などの初期設定は必ずここに記述します。
        /// 引数		：	なし
        /// 返り値		：	なし
        /// 
        /// 作成日		：	2011/01/11
        /// </summary>
        public DataGridViewEx()
        {
            this.VerticalScrollBar.Visible = true;

            // Without this handler the grid's own layout could hide the bar again whenever rows
            // fit.
            this.VerticalScrollBar.VisibleChanged += new System.EventHandler(ShowScrollBars);
        }

        /// <summary>
        /// 垂直スクロールバーが非表示になった場合に再表示する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ShowScrollBars(object sender, System.EventArgs e)
        {
            if (!this.VerticalScrollBar.Visible)
            {
                int vScrollBarWidth = this.VerticalScrollBar.Width;
                // With a client width of 300 and a bar width of 17, X = 300 - 17 - 2 + 1 = 282; Y
                // reduces to BORDERWIDTH, which is 2.
                this.VerticalScrollBar.Location = new Point(this.ClientRectangle.Width - vScrollBarWidth - BORDERWIDTH + 1, CAPTIONHEIGHT - CAPTIONHEIGHT + BORDERWIDTH);
                // The height is the client height minus 19: a client height of 200 gives 181.
                VerticalScrollBar.Size = new Size(vScrollBarWidth, ClientRectangle.Height - CAPTIONHEIGHT - BORDERWIDTH + 4);
                // This subtracts from the horizontal bar's current width, not from the client
                // width.
                HorizontalScrollBar.Size = new Size(HorizontalScrollBar.Size.Width - VerticalScrollBar.Size.Width, HorizontalScrollBar.Size.Height);
                // Show raises VisibleChanged again, but the handler then finds the bar visible and
                // returns.
                this.VerticalScrollBar.Show();
            }
        }

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
