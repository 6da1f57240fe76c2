/*
 * Backs the settings screen with a separate working copy of the settings, so edits stay out of the
 * live settings until Update is called. Construction saves the live folder, opens a second folder
 * with AutoSave off and loads it; every property then reads and writes that copy. Update saves the
 * copy and reloads the live folder, which the main and notification presenters react to through
 * their Loaded handlers. Closing the screen without calling Update leaves the stored settings as
 * they were.
 */
using System;
using Cube.Net.Http;
using Cube.Settings;

namespace Cube.Services.App.Fx.Browser
{
    /* ---------------------------------------------------------------------
	 * SettingsViewModel
	 *
	 * ---------------------------------------------------------------------
	 * <summary>
	 * SettingsForm 設定画面を提供するための ViewModel です。
	 * </summary>
	 * ------------------------------------------------------------------ */
    public class SettingsViewModel : ObservableProperty
    {
        #region Constructors

        /* ------------------------------------------------------------
		 * SettingsViewModel
		 * ------------------------------------------------------------ */
        /// <summary>
        /// SettingsViewModel クラスのインスタンスを初期化します。
        /// </summary>
        /// 
        /// <param name="settings">アプリケーションの設定管理用フォルダ</param>
        ///
        /// ------------------------------------------------------------
        public SettingsViewModel(SettingsFolder settings) : base()
        {
            _settings = settings;
            // Saving first puts the live state, including the latest window position, into storage
            // so the copy loaded below starts from it.
            _settings.Save();

            // Opened with the live folder's Product as subkey; AutoSave is turned off in the
            // initializer, before any load, so nothing edited here is written on its own.
            _model = new SettingsFolder(_settings.Product) { AutoSave = false };
            // Change notifications from the copy are re-raised unchanged for the view.
            _model.PropertyChanged += (s, e) => OnPropertyChanged(e);
            // Must come before the Currency line, which reads _model.Value.
            _model.Load();

            // Wraps the Currency object of the loaded copy; toggling a pair on the screen changes
            // only that copy until Update saves it.
            Currency = new CurrencySettingsViewModel(_model.Value.Currency);
        }

        #endregion

        #region Properties

        /* ------------------------------------------------------------
         * Version
         * ------------------------------------------------------------ */
        /// <summary>
        /// バージョン情報を取得します。
        /// </summary>
        /// 
        /// <value>
        /// バージョン情報。
        /// </value>
        /// 
        /// ------------------------------------------------------------
        public string Version => $"Version {_model.Version.ToString(true)}";

        /* ------------------------------------------------------------
         * CheckUpdate
         * ------------------------------------------------------------ */
        /// <summary>
        /// 最新バージョンをチェックするかを取得または設定します。
        /// </summary>
        /// 
        /// <value>
        /// 最新バージョンをチェックする場合は true。
        /// </value>
        /// 
        /// ------------------------------------------------------------
        public bool CheckUpdate
        {
            get => _model.Value.CheckUpdate;
            // Like every property here, this writes to the working copy only; the update monitor
            // reacts after Update, when the live folder reloads.
            set => _model.Value.CheckUpdate = value;
        }

        /* ------------------------------------------------------------
         * ShowInTaskbar
         * ------------------------------------------------------------ */
        /// <summary>
        /// タスクバーに表示するかを取得または設定します。
        /// </summary>
        /// 
        /// <value>
        /// タスクバーに表示する場合は true。
        /// </value>
        /// 
        /// ------------------------------------------------------------
        public bool ShowInTaskbar
        {
            get => _model.Value.ShowInTaskbar;
            set => _model.Value.ShowInTaskbar = value;
        }

        /* ------------------------------------------------------------
         * TopMost
         * ------------------------------------------------------------ */
        /// <summary>
        /// 最前面に表示するかを取得または設定します。
        /// </summary>
        /// 
        /// <value>
        /// 最前面に表示する場合は true。
        /// </value>
        /// 
        /// ------------------------------------------------------------
        public bool TopMost
        {
            get => _model.Value.TopMost;
            set => _model.Value.TopMost = value;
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
        /// </value>
        /// 
        /// ------------------------------------------------------------
        public bool Startup
        {
            get => _model.Value.Startup;
            // The startup entry changes when the copy is saved in Update, since SettingsFolder
            // applies Startup in OnSaved.
            set => _model.Value.Startup = value;
        }

        /* ------------------------------------------------------------
		 * Interval
		 * ------------------------------------------------------------ */
        /// <summary>
        /// 自動送り表示の切り替え間隔を取得または設定します。
        /// </summary>
        /// 
        /// <value>
        /// 切り替え間隔 (秒)。
        /// </value>
        /// 
        /// ------------------------------------------------------------
        public int Interval
        {
            get => _model.Value.Interval;
            // Stored as given, with no range check here.
            set => _model.Value.Interval = value;
        }

        /* ------------------------------------------------------------
		 * Theme
		 * ------------------------------------------------------------ */
        /// <summary>
        /// テーマを取得または設定します。
        /// </summary>
        /// 
        /// <value>
        /// テーマを表す値。
        /// </value>
        /// 
        /// ------------------------------------------------------------
        public ThemeType Theme
        {
            get => _model.Value.Theme;
            // ThemeFactory.GetTheme has entries only for Dark and Light.
            set => _model.Value.Theme = value;
        }

        /* ------------------------------------------------------------
		 * Currency
		 * ------------------------------------------------------------ */
        /// <summary>
        /// 提供通貨を取得または設定します。
        /// </summary>
        /// 
        /// <value>
        /// 提供通貨を表す ViewModel オブジェクト。
        /// </value>
        /// 
        /// ------------------------------------------------------------
        public CurrencySettingsViewModel Currency { get; }

        #endregion

        #region Methods

        /* ----------------------------------------------------------------
		 * Update
		 * ---------------------------------------------------------------- */
        /// <summary>
        /// 設定を更新します。
        /// </summary>
        /// 
        /// ------------------------------------------------------------
        public void Update()
        {
            // Order matters: saving before loading lets the live folder read back the values just
            // written; reversed, it would reload the old state.
            _model.Save();
            _settings.Load();
        }

        /// <summary>
        /// Working copy edited by the screen.
        /// </summary>
        private SettingsFolder _model;
        /// <summary>
        /// Live settings shared with the presenters; saved at construction and reloaded by Update.
        /// </summary>
        private SettingsFolder _settings;

        #endregion
    }
}
