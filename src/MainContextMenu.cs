/*
 * Builds the main window's context menu with three commands, Update, Settings and Close, and
 * exposes each item as a read-only property so other code can attach its handlers. The item
 * captions come from the application's string resources, and the menu does nothing on click by
 * itself.
 */
using System.Windows.Forms;

namespace Cube.Services.App.Fx.Browser
{
    /* ---------------------------------------------------------------------
	 * MainContextMenu
	 *
	 * ---------------------------------------------------------------------
	 * <summary>
	 * MainForm に対するコンテキストメニューです。
	 * </summary>
	 * ------------------------------------------------------------------ */
    public class MainContextMenu : ContextMenuStrip
    {
        #region Constructors

        /* ------------------------------------------------------------
         * MainContextMenu
         * ------------------------------------------------------------ */
        /// <summary>
        /// MainContextMenu クラスのインスタンスを初期化します。
        /// </summary>
        /// 
        /// ------------------------------------------------------------
        public MainContextMenu()
            : base()
        {
            // Each item is created before being added so the properties refer to the very
            // instances shown in the menu; the properties have no setter, so these are the only
            // items they will ever return.
            UpdateMenu = new ToolStripMenuItem(Properties.Resources.MenuUpdate);
            SettingsMenu = new ToolStripMenuItem(Properties.Resources.MenuSettings);
            CloseMenu = new ToolStripMenuItem(Properties.Resources.MenuClose);

            // Order on screen follows this array: Update, Settings, a separator, then Close, which
            // keeps the closing command apart from the other two. The separator is not exposed
            // through any property.
            Items.AddRange(new ToolStripItem[] {
                UpdateMenu,
                SettingsMenu,
                new ToolStripSeparator(),
                CloseMenu,
            });
        }

        #endregion

        #region Properties

        /* ----------------------------------------------------------------
		 * UpdateMenu
		 * ---------------------------------------------------------------- */
        /// <summary>
        /// 最新情報確認メニューを取得します。
        /// </summary>
        /// 
        /// <value>
        /// 最新情報確認メニュー。
        /// </value>
        /// 
        /// ------------------------------------------------------------
        public ToolStripMenuItem UpdateMenu { get; }

        /* ----------------------------------------------------------------
		 * SettingsMenu
		 * ---------------------------------------------------------------- */
        /// <summary>
        /// 設定確認メニューを取得します。
        /// </summary>
        /// 
        /// <value>
        /// 設定確認メニュー。
        /// </value>
        /// 
        /// ------------------------------------------------------------
        public ToolStripMenuItem SettingsMenu { get; }

        /* ------------------------------------------------------------
		 * CloseMenu
		 * ------------------------------------------------------------ */
        /// <summary>
        /// 終了メニューを取得します。
        /// </summary>
        /// 
        /// <value>
        /// 終了メニュー。
        /// </value>
        /// 
        /// ------------------------------------------------------------
        public ToolStripMenuItem CloseMenu { get; }

        #endregion
    }
}
