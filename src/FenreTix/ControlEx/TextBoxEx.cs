/*
 * A TextBox that paints an overlay after its own painting whenever it is empty and unfocused.
 * After each WM_PAINT the base control draws first. Then, if Required is set, the client area is
 * filled with RequiredColor, and the PlaceholderText is drawn in gray on top. The overlay
 * disappears once the box gains focus or has text, because the next paint skips it. The three
 * properties only store values and trigger no repaint.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FenreTix.ControlEx
{
    public class TextBoxEx : TextBox
    {
        #region WindowsProc定数

        /// <summary>
        /// WM_PAINTイベント
        /// </summary>
        private const Int32 WM_PAINT = 0xF;

        #endregion

        #region フィールド変数定義

        /// <summary>
        /// プレースホルダ
        /// </summary>
        private string _PlaceholderText = string.Empty;

        /// <summary>
        /// 必須項目
        /// </summary>
        private bool _Required = false;

        /// <summary>
        /// 必須項目の背景色
        /// </summary>
        private Color _RequiredColor = Color.FromArgb(255, 230, 233);

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion

        /// <summary>
        /// プレースホルダ
        /// </summary>
        [Description("ヒントを入力")]
        public string PlaceholderText
        {
            get
            {
                return this._PlaceholderText;
            }
            set
            {
                // Setting this does not invalidate the control, so a new hint appears only on the
                // next WM_PAINT.
                this._PlaceholderText = value;
            }
        }

        /// <summary>
        /// 必須項目
        /// </summary>
        [Description("必須項目")]
        public bool Required
        {
            get { return this._Required; }
            // When true, an empty, unfocused box is filled with RequiredColor before the
            // placeholder is drawn.
            set { this._Required = value; }
        }

        /// <summary>
        /// 必須項目の色
        /// </summary>
        [Description("必須項目の色")]
        public Color RequiredColor
        {
            get { return this._RequiredColor; }
            set { this._RequiredColor = value; }
        }

        /// <summary>
        /// 未入力時に必須項目の背景色とプレースホルダを描画します。
        /// </summary>
        /// <param name="m">ウィンドウメッセージ</param>
        protected override void WndProc(ref Message m)
        {
            //基底処理を実行
            base.WndProc(ref m);

            //WM_PAINTメッセージの場合はコントロールを描画
            if (m.Msg == WM_PAINT && !this.Focused && this.Text == "")
            {
                // The Graphics comes from CreateGraphics after base.WndProc has painted, so the
                // fill and text land over the native drawing. The using block disposes it on every
                // paint.
                using (Graphics g = this.CreateGraphics())
                {
                    //クライアント領域の取得
                    Rectangle clientRectangle = this.ClientRectangle;

                    //必須項目の場合は実行
                    if (this._Required)
                    {
                        //色塗り潰し用のブラシを作成
                        using (SolidBrush brush = new SolidBrush(this._RequiredColor))
                        {
                            //ブラシで塗り潰し
                            g.FillRectangle(brush, clientRectangle);
                        }
                    }

                    //指定されたプレースホルダが空でない場合はコントロールを描画する
                    if (this._PlaceholderText != string.Empty)
                    {
                        // The text rectangle shifts one pixel left and one pixel down and loses
                        // one pixel of width: a client rectangle of (0, 0, 100, 20) becomes (-1,
                        // 1, 99, 20). The fill above has already used the unshifted rectangle.
                        clientRectangle.X -= 1;
                        clientRectangle.Y += 1;
                        clientRectangle.Width -= 1;

                        //コントロールにプレースホルダを描画
                        TextRenderer.DrawText(
                            g,
                            this._PlaceholderText,
                            this.Font,
                            clientRectangle,
                            Color.Gray,
                            TextFormatFlags.TextBoxControl);
                    }

                }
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
            // The base Dispose runs whether or not disposing is true. The components container is
            // released only on an explicit dispose.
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
