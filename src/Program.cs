/*
 * Starts the application on an STA thread. It applies the standard WinForms rendering defaults,
 * creates the settings, the main form and the presenter that connects them, then runs the message
 * loop until the form closes.
 */
using System;
using System.Windows.Forms;

namespace Cube.Services.App.Fx.Browser
{
    /* ---------------------------------------------------------------------
	 * Program
	 *
	 * ---------------------------------------------------------------------
	 * <summary>
	 * アプリケーションのエントリポイントです。
	 * </summary>
	 * ------------------------------------------------------------------ */
    static class Program
    {
        /* ------------------------------------------------------------
		 * Main
		 * ------------------------------------------------------------ */
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        /// 
        /// ------------------------------------------------------------
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // Both calls must come before any window exists, so they run before the form is built.
            Application.SetCompatibleTextRenderingDefault(false);

            var settings = new SettingsFolder();
            var view = new MainForm();
            new MainPresenter(view, settings);
            Application.Run(view);
        }
    }
}
