/*
 * Binds the settings type to a storage location under a fixed pair of names, turns on automatic
 * saving, and keeps the operating system's startup entry for the executable in step with the
 * Startup setting. The default constructor uses a fixed subkey; the other lets callers choose the
 * subkey, as the settings screen does with the product name.
 */
using System.IO;
using System.Net;
using System.Reflection;

using Cube.Net;
using Cube.Net.Http;
using Cube.Settings;

namespace Cube.Services.App.Fx.Browser
{
    /* ---------------------------------------------------------------------
	 * SettingsFolder
	 *
	 * ---------------------------------------------------------------------
	 * <summary>
	 * アプリケーション用の設定フォルダを管理するためのクラスです。
	 * </summary>
	 * ------------------------------------------------------------------ */
    public class SettingsFolder : SettingsFolder<Settings>
    {
        /* ------------------------------------------------------------
		 * SettingsFolder(static)
		 * ------------------------------------------------------------ */
        /// <summary>
        /// SettingsFolder クラスの静的コンストラクタです。
        /// </summary>
        /// 
        /// ------------------------------------------------------------
        static SettingsFolder()
        {
            // Runs once per process, before the first use of SettingsFolder.
            Network.DisableOptions();

            // Caps concurrent HTTP connections per host at 5 for the whole process, not only for
            // this class.
            ServicePointManager.DefaultConnectionLimit = 5;
        }

        #region Constructors

        /* ------------------------------------------------------------
		 * SettingsFolder
		 * ------------------------------------------------------------ */
        /// <summary>
        /// SettingsFolder クラスのインスタンスを初期化します。
        /// </summary>
        /// 
        /// ------------------------------------------------------------
        public SettingsFolder() : this("CyvoBex") { }

        /* ------------------------------------------------------------
		 * SettingsFolder
		 * ------------------------------------------------------------ */
        /// <summary>
        /// SettingsFolder クラスのインスタンスを初期化します。
        /// </summary>
        /// 
        /// <param name="subkey">サブキー</param>
        /// 
        /// ------------------------------------------------------------
        public SettingsFolder(string subkey) : base("ZennoNia", subkey)
        {
            // The settings screen's working copy sets AutoSave back to false and is saved only
            // through SettingsViewModel.Update.
            AutoSave = true;
            Version.Digit = 3;

            var dir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // The startup entry is named after the product and points at cyvobex.exe beside the
            // running assembly; the path is quoted so a directory with spaces still launches
            // correctly.
            Startup.Name = this.Product;
            Startup.Command = $"\"{Path.Combine(dir, "cyvobex.exe")}\"";
        }

        #endregion

        #region Methods

        /* ------------------------------------------------------------
		 * OnSaved
		 * ------------------------------------------------------------ */
        /// <summary>
        /// 保存時に実行されます。
        /// </summary>
        /// 
        /// <param name="e">イベント情報</param>
        /// 
        /// ------------------------------------------------------------
        protected override void OnSaved(KeyValueEventArgs<SettingsType, string> e)
        {
            // Value can be null when nothing has been loaded yet; otherwise the startup entry
            // follows the saved Startup flag, and it is updated before base.OnSaved so anything
            // run from the base handler sees the entry already changed.
            if (Value != null) Startup.Enabled = Value.Startup;
            base.OnSaved(e);
        }

        #endregion
    }
}
