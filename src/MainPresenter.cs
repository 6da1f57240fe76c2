/*
 * Connects the main view to an FxRateFacade built from the shared settings folder and wires up
 * everything the main window needs. Settings are loaded once during construction, event-hub
 * commands (next, update, navigate, settings) are routed to the model or to other views, and
 * changes to the model's Value are pushed to the view. Moving the window writes its position into
 * the settings, and a NotifyPresenter sharing the same view, settings and hub handles update
 * notices. Handlers are attached before the actions that would raise them.
 */
using System;
using Cube.Forms;

namespace Cube.Services.App.Fx.Browser
{
    /* ---------------------------------------------------------------------
	 * MainPresenter
	 *
	 * ---------------------------------------------------------------------
	 * <summary>
	 * MainForm に対する Presenter です。
	 * </summary>
	 * ------------------------------------------------------------------ */
    public class MainPresenter : PresenterBase<IMainView, FxRateFacade, SettingsFolder>
    {
        #region Constructors

        /* ------------------------------------------------------------
       * MainPresenter
       * ------------------------------------------------------------ */
        /// <summary>
        /// MainPresenter クラスのインスタンスを初期化します。
        /// </summary>
        /// 
        /// <param name="view">ビューのインスタンス</param>
        /// <param name="settings">設定</param>
        /// 
        /// ------------------------------------------------------------
        public MainPresenter(IMainView view, SettingsFolder settings) :
            base(view, new FxRateFacade(settings), settings, new EventHub())
        {
            // Attached before Load on the next line so the initial load also reaches
            // WhenSettingsLoad and the view is updated from the stored settings.
            Settings.Loaded += WhenSettingsLoad;
            Settings.Load();

            // Next and Update call straight into the model, while Navigate and Settings open other
            // views through the handlers below.
            EventHub.GetEvents().Next.Subscribe(() => Model.Next());
            EventHub.GetEvents().Update.Subscribe(() => Model.Reset());
            EventHub.GetEvents().Navigate.Subscribe(WhenNavigate);
            EventHub.GetEvents().Settings.Subscribe(WhenSettings);

            // The main view and its caption share this one hub, so commands raised from either
            // reach the subscriptions above.
            View.EventHub = View.Caption.EventHub = EventHub;
            // The model starts only once the view has loaded, after all subscriptions are in
            // place.
            View.Load += (s, e) => Model.Start();
            View.Move += WhenMove;
            Model.PropertyChanged += WhenChanged;

            // Not stored, but its constructor subscribes to Settings.Loaded, so the settings
            // folder keeps a reference to it and its handlers stay active.
            new NotifyPresenter(View, Settings, EventHub);
        }

        #endregion

        #region Events

        /* ----------------------------------------------------------------
         * WhenMove
         * ---------------------------------------------------------------- */
        /// <summary>
        /// Location が変更された時に実行されます。
        /// </summary>
        /// 
        /// <remarks>
        /// MainForm が移動された時に、設定上にも位置情報を反映します。
        /// </remarks>
        /// 
        /// ------------------------------------------------------------
        private void WhenMove(object sender, EventArgs e)
        {
            // Both coordinates are copied on every move, so the settings hold the last position.
            Settings.Value.X = View.Location.X;
            Settings.Value.Y = View.Location.Y;
        }

        /* ----------------------------------------------------------------
		 * WhenChanged
		 * ---------------------------------------------------------------- */
        /// <summary>
        /// プロパティ変更時に実行されます。
        /// </summary>
        /// 
        /// <param name="sender">イベント発生源</param>
        /// <param name="e">イベント情報</param>
        /// 
        /// ------------------------------------------------------------
        private void WhenChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only changes to Value are shown; nameof yields "Value", and every other property
            // name is ignored.
            if (e.PropertyName != nameof(Model.Value)) return;
            Sync(() => View.Update(Model.Value));
        }

        /* ------------------------------------------------------------
		 * WhenSettingsLoad
		 * ------------------------------------------------------------ */
        /// <summary>
        /// 設定読み込み時に実行されます。
        /// </summary>
        /// 
        /// <param name="sender">イベント発生源</param>
        /// <param name="e">イベント情報</param>
        /// 
        /// ------------------------------------------------------------
        private void WhenSettingsLoad(object sender, ValueChangedEventArgs<Settings> e)
        {
            // Uses SyncWait instead of the Sync used by the other handlers, passing the newly
            // loaded settings to the view.
            SyncWait(() => View.Update(e.NewValue));
        }
        #endregion

        #region Actions

        /* ------------------------------------------------------------
		 * WhenNavigate
		 * ------------------------------------------------------------ */
        /// <summary>
        /// 管理画面への遷移要求時に実行されます。
        /// </summary>
        /// 
        /// ------------------------------------------------------------
        private void WhenNavigate() => Sync(() => Views.ShowBrowserView(FxRateConverter.GetLink(Model.Value)));

        /* ------------------------------------------------------------
		 * WhenSettings
		 * ------------------------------------------------------------ */
        /// <summary>
        /// 設定画面への遷移要求時に実行されます。
        /// </summary>
        /// 
        /// ------------------------------------------------------------
        private void WhenSettings() => Sync(() => Views.ShowSettingsView(Settings));
        #endregion
    }
}
