/*
 * Caption bar built on CaptionControl that adds a minimize and a close button at its right edge
 * and recolors itself and both buttons from a Theme. The constructor creates and wires the buttons
 * once. Update must be called again after the theme or the form's MinimizeBox changes, because
 * nothing else here refreshes the button colors or the minimize button's visibility.
 */
using System.Drawing;
using System.Windows.Forms;
using Cube.Forms;

namespace Cube.Services.App.Fx.Browser
{
    /* ---------------------------------------------------------------------
	 * CustomCaptionControl
	 *
	 * ---------------------------------------------------------------------
	 * <summary>
	 * 最小化ボタンおよび閉じるボタンを持つタイトルバーです。
	 * </summary>
	 * ------------------------------------------------------------------ */
    public class CustomCaptionControl : CaptionControl
    {
        #region Constructors

        /* ------------------------------------------------------------
		 * CustomCaptionControl
		 * ------------------------------------------------------------ */
        /// <summary>
        /// CustomCaptionControl クラスのインスタンスを初期化します。
        /// </summary>
        /// 
        /// ------------------------------------------------------------
        public CustomCaptionControl()
        {
            // Both buttons dock right, and WinForms places the last-added docked control nearest
            // the edge. So CloseButton ends up rightmost, with MinimizeButton just to its left, 40
            // pixels in all.
            MinimizeButton = new FlatButton { Content = "_", Dock = DockStyle.Right, Width = 20 };
            CloseButton    = new FlatButton { Content = "×", Dock = DockStyle.Right, Width = 20 };
            ForeColor      = Color.Gray;

            // WindowState is the caption's member from CaptionControl, not the form's; the button
            // only sets it.
            MinimizeButton.Click += (s, e) => WindowState = FormWindowState.Minimized;
            // FindForm is null while the caption sits on no form, so a click then does nothing
            // instead of throwing.
            CloseButton.Click    += (s, e) => FindForm()?.Close();

            Controls.Add(MinimizeButton);
            Controls.Add(CloseButton);
        }

        #endregion

        #region Properties

        /* ------------------------------------------------------------
		 * MinimizeButton
		 * ------------------------------------------------------------ */
        /// <summary>
        /// 最小化ボタンを取得します。
        /// </summary>
        /// 
        /// ------------------------------------------------------------
        public FlatButton MinimizeButton { get; }

        /* ------------------------------------------------------------
		 * CloseButton
		 * ------------------------------------------------------------ */
        /// <summary>
        /// 閉じるボタンを取得します。
        /// </summary>
        /// 
        /// ------------------------------------------------------------
        public FlatButton CloseButton { get; }

        #endregion

        #region Methods

        /* ------------------------------------------------------------
		 * Update
		 * ------------------------------------------------------------ */
        /// <summary>
        /// テーマに基づいて表示を更新します。
        /// </summary>
        /// 
        /// <param name="theme">テーマ</param>
        /// 
        /// ------------------------------------------------------------
        public void Update(Theme theme)
        {
            // The minimize button follows the form's MinimizeBox, which MainForm sets from
            // ShowInTaskbar just before it applies the theme.
            MinimizeButton.Visible = FindForm()?.MinimizeBox ?? false;

            // The bar and each button's normal state share CaptionColor, so an idle button blends
            // into the bar and only the hover and press colors stand out.
            BackColor = theme.CaptionColor;
            foreach (var button in new[] { MinimizeButton, CloseButton })
            {
                button.Styles.NormalStyle.BackColor    = theme.CaptionColor;
                button.Styles.MouseOverStyle.BackColor = theme.CaptionMouseOverColor;
                button.Styles.MouseDownStyle.BackColor = theme.CaptionMouseDownColor;
                // Repaint now so the changed style colors show on a button already on screen.
                button.Invalidate();
            }
        }

        #endregion
    }
}
