/*
 * Holds the application's persisted preferences: update checking, auto-start, taskbar and top-most
 * display, the rotation interval, the main window position, theme, time of the last update check
 * and the per-currency flags. Each DataMember property stores into its own field through the base
 * SetProperty, so changes are reported to listeners. One instance is shared through the settings
 * folder: the main presenter writes X and Y, the update facade reads and writes LastChecked, and
 * the folder copies Startup into its startup entry after each save.
 */
using System;
using System.Runtime.Serialization;

namespace Cube.Services.App.Fx.Browser
{
    /* ---------------------------------------------------------------------
     * Settings
     *
     * ---------------------------------------------------------------------
     * <summary>
     * アプリケーションの内部設定を表す共有クラスです。thread-unsafe な
     * オブジェクトです。
     * </summary>
     * ---------------------------------------------------------------------
     * <remarks>
     * アプリケーションのバージョンによって互換性のないデータ形式へ変更
     * する場合は、クラス名を変更し、旧設定ファイルを自動削除する処理を加えて下さい。
     * DataMember 属性を付与していないメンバは直列化されません。
     * </remarks>
     * ------------------------------------------------------------------ */
    [DataContract]
    public class Settings : ObservableProperty
    {
        #region Fields

        /// <summary>
        /// Field initializers give the defaults for a newly constructed object: update checks on,
        /// no auto-start, hidden from the taskbar and kept on top.
        /// </summary>
        private bool _checkUpdate = true;
        private bool _startup = false;
        private bool _showInTaskbar = false;
        private bool _topMost = true;
        /// <summary>
        /// Defaults to 20 seconds; the value is stored as given, with no range check, so zero or
        /// negative values pass through unchanged.
        /// </summary>
        private int _interval = 20;
        /// <summary>
        /// The initial window position of 20, 20 applies until the main presenter writes the first
        /// moved location.
        /// </summary>
        private int _x = 20;
        private int _y = 20;
        /// <summary>
        /// Left unassigned, so the theme starts at the enum's default value; ThemeFactory.GetTheme
        /// only knows Dark and Light.
        /// </summary>
        private ThemeType _theme;
        /// <summary>
        /// Starting at the current time means a fresh settings object counts as just checked:
        /// UpdateMessageFacade.Start computes an elapsed time near zero and waits almost a full
        /// monitor interval before the first check.
        /// </summary>
        private DateTime _lastChecked = DateTime.Now;
        /// <summary>
        /// A new CurrencySettings begins with five pairs enabled and 21 disabled; the object found
        /// here is what the settings screen's currency view model wraps.
        /// </summary>
        private CurrencySettings _currency = new CurrencySettings();

        #endregion

        #region Properties

        /* ------------------------------------------------------------
         * CheckUpdate
         * ------------------------------------------------------------ */
        /// <summary>
        /// スタートアップ時にチェックを行うかを取得または設定します。
        /// </summary>
        /// 
        /// <value>
        /// スタートアップ時にチェックを行う場合は true。
        ///</value>
        /// 
        /// ------------------------------------------------------------
        [DataMember]
        public bool CheckUpdate
        {
            get => _checkUpdate;
            // Setting this alone does not start or stop the update monitor; NotifyPresenter
            // applies it when settings are loaded.
            set => SetProperty(ref _checkUpdate, value);
        }

        /* --------------------------------------------------------------------
         * ShowInTaskbar
         * ------------------------------------------------------------------ */
        /// <summary>
        /// タスクバーに表示するかどうかを取得または設定します。
        /// </summary>
        /// 
        /// <value>
        /// タスクバーに表示する場合は true。
        ///</value>
        /// 
        /// ------------------------------------------------------------
        [DataMember]
        public bool ShowInTaskbar
        {
            get => _showInTaskbar;
            set => SetProperty(ref _showInTaskbar, value);
        }

        /* ------------------------------------------------------------
         * TopMost
         * ------------------------------------------------------------ */
        /// <summary>
        /// 最前面に表示するかどうかを取得または設定します。
        /// </summary>
        /// 
        /// <value>
        /// 最前面に表示する場合は true。
        ///</value>
        /// 
        /// ------------------------------------------------------------
        [DataMember]
        public bool TopMost
        {
            get => _topMost;
            set => SetProperty(ref _topMost, value);
        }

        /* ------------------------------------------------------------
         * Startup
         * ------------------------------------------------------------ */
        /// <summary>
        /// スタートアップ時にアプリケーションを自動起動するかを取得または設定します。
        /// </summary>
        /// 
        /// <value>
        /// スタートアップ時に自動起動する場合は true。
        ///</value>
        /// 
        /// ------------------------------------------------------------
        [DataMember]
        public bool Startup
        {
            // SettingsFolder copies this value into its startup entry each time the settings are
            // saved.
            get => _startup;
            set => SetProperty(ref _startup, value);
        }

        /* ------------------------------------------------------------
         * Interval
         * ------------------------------------------------------------ */
        /// <summary>
        /// 自動送り表示の切り替え間隔 (秒)を取得または設定します。
        /// </summary>
        /// 
        /// <value>
        /// 切り替え間隔 (秒)。
        ///</value>
        /// 
        /// ------------------------------------------------------------
        [DataMember]
        public int Interval
        {
            get => _interval;
            set => SetProperty(ref _interval, value);
        }

        /* ------------------------------------------------------------
         * X
         * ------------------------------------------------------------ */
        /// <summary>
        /// メイン画面の X 位置を取得または設定します。
        /// </summary>
        /// 
        /// <value>
        /// メイン画面の X 位置。
        ///</value>
        /// 
        /// ------------------------------------------------------------
        [DataMember]
        public int X
        {
            get => _x;
            // Written by MainPresenter on every window move, together with Y.
            set => SetProperty(ref _x, value);
        }

        /* ------------------------------------------------------------
         * Y
         * ------------------------------------------------------------ */
        /// <summary>
        /// メイン画面の Y 位置を取得または設定します。
        /// </summary>
        /// 
        /// <value>
        /// メイン画面の Y 位置。
        ///</value>
        /// 
        /// ------------------------------------------------------------
        [DataMember]
        public int Y
        {
            get => _y;
            set => SetProperty(ref _y, value);
        }

        /* ------------------------------------------------------------
         * Theme
         * ------------------------------------------------------------ */
        /// <summary>
        /// テーマを取得または設定します。
        /// </summary>
        /// 
        /// <value>
        /// テーマタイプを表す値。
        ///</value>
        /// 
        /// ------------------------------------------------------------
        [DataMember]
        public ThemeType Theme
        {
            get => _theme;
            // ThemeFactory.GetTheme maps this value to colours and images and has entries only for
            // Dark and Light.
            set => SetProperty(ref _theme, value);
        }

        /* ------------------------------------------------------------
         * LastChecked
         * ------------------------------------------------------------ */
        /// <summary>
        /// 最終確認日時を取得または設定します。
        /// </summary>
        /// 
        /// <value>
        /// 最終確認日時を表す値。
        ///</value>
        /// 
        /// ------------------------------------------------------------
        [DataMember]
        public DateTime LastChecked
        {
            get => _lastChecked;
            // UpdateMessageFacade sets this to the current time on every received reply, null or
            // not, and Start measures the wait for the next check from it.
            set => SetProperty(ref _lastChecked, value);
        }

        /* ------------------------------------------------------------
         * Currency
         * ------------------------------------------------------------ */
        /// <summary>
        /// 通貨設定情報を取得または設定します。
        /// </summary>
        /// 
        /// <value>
        /// 通貨情報を表すオブジェクト。
        ///</value>
        /// 
        /// ------------------------------------------------------------
        [DataMember]
        public CurrencySettings Currency
        {
            get => _currency;
            // Assigning a new object replaces the reference; a CurrencySettingsViewModel created
            // earlier keeps pointing at the previous object.
            set => SetProperty(ref _currency, value);
        }

        #endregion
    }
}
