using System;
using System.Diagnostics;

namespace Cube.Services.App.Fx.Browser
{
    /* ---------------------------------------------------------------------
	 * Views
	 *
	 * ---------------------------------------------------------------------
	 * <summary>
	 * 各種画面を表示するためのクラスです。
	 * </summary>
	 * ------------------------------------------------------------------ */
    public static class Views
    {
        /* ------------------------------------------------------------
		 * ShowBrowserView
		 * ------------------------------------------------------------ */
        /// <summary>
        /// 指定された URL を既定の Web ブラウザで開きます。
        /// </summary>
        /// 
        /// <param name="uri">URL</param>
        /// 
        /// ------------------------------------------------------------
        public static void ShowBrowserView(Uri uri)
        {
            if (uri == null) return;
            // Mono cannot shell-execute an address on Linux; xdg-open hands it to the browser.
            if (Environment.OSVersion.Platform == PlatformID.Unix) Process.Start("xdg-open", uri.ToString());
            else Process.Start(uri.ToString());
        }

        /* ------------------------------------------------------------
		 * ShowSettingsView
		 * ------------------------------------------------------------ */
        /// <summary>
        /// 設定画面を表示します。
        /// </summary>
        /// 
        /// <param name="settings">設定</param>
        /// 
        /// ------------------------------------------------------------
        public static void ShowSettingsView(SettingsFolder settings)
        {
            using (var view = new SettingsForm(new SettingsViewModel(settings))) view.ShowDialog();
        }
    }
}
