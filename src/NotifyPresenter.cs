/*
 * Drives update notices for the main view: it owns an UpdateMessageFacade built on the same
 * settings folder, starts or stops its monitor according to the CheckUpdate setting, shows each
 * notice text on the view, and opens the notice's link when the user confirms. It is created by
 * MainPresenter with that presenter's hub, so both react to the same commands.
 */
using System;
using Cube.Forms;

namespace Cube.Services.App.Fx.Browser
{
    /* ---------------------------------------------------------------------
	 * NotifyPresenter
	 *
	 * ---------------------------------------------------------------------
	 * <summary>
	 * 更新通知に対する Presenter です。
	 * </summary>
	 * ------------------------------------------------------------------ */
    public class NotifyPresenter : PresenterBase<IMainView, UpdateMessageFacade, SettingsFolder>
    {
        #region Constructors

        /* ------------------------------------------------------------
         * NotifyPresenter
         * ------------------------------------------------------------ */
        /// <summary>
        /// NotifyPresenter クラスのインスタンスを初期化します。
        /// </summary>
        /// 
        /// <param name="view">ビューのインスタンス</param>
        /// <param name="settings">設定</param>
        /// <param name="events">イベント管理オブジェクト</param>
        /// 
        /// ------------------------------------------------------------
        public NotifyPresenter(IMainView view, SettingsFolder settings, IEventHub events) :
            base(view, new UpdateMessageFacade(settings), settings, events)
        {
            // With the null-conditional call, no Confirm handler is attached if the hub returns no
            // event set.
            EventHub.GetEvents()?.Confirm.Subscribe(WhenConfirm);
            Settings.Loaded += WhenLoaded;

            Model.NotifyRequested += WhenNotify;

            // Covers settings already loaded before this presenter existed; later reloads go
            // through WhenLoaded. Start returns early when the monitor is already running, so a
            // second call leaves its schedule as it is.
            if (Settings.Value.CheckUpdate) Model.Start();
        }

        #endregion

        #region Events

        /* ------------------------------------------------------------
         * WhenLoaded
         * ------------------------------------------------------------ */
        /// <summary>
        /// 設定読み込み時に実行されます。
        /// </summary>
        /// 
        /// <param name="sender">イベント発生源</param>
        /// <param name="e">イベント情報</param>
        /// 
        /// ------------------------------------------------------------
        private void WhenLoaded(object sender, ValueChangedEventArgs<Settings> e)
        {
            // Each reload re-applies CheckUpdate, so turning it off in the settings screen stops
            // the monitor and turning it on starts it again.
            if (e.NewValue.CheckUpdate) Model.Start();
            else Model.Stop();
        }

        /* ------------------------------------------------------------
         * WhenNotify
         * ------------------------------------------------------------ */
        /// <summary>
        /// 通知実行時に実行されます。
        /// </summary>
        /// 
        /// <param name="sender">イベント発生源</param>
        /// <param name="e">イベント情報</param>
        /// 
        /// ------------------------------------------------------------
        private void WhenNotify(object sender, ValueEventArgs<string> e)
        {
            // Only the notice text reaches the view; the message itself stays in the facade, and
            // if none has been received yet, WhenConfirm passes a null link to the browser view.
            Sync(() => View.Notify(e.Value));
        }

        #endregion

        #region Actions

        /* ------------------------------------------------------------
         * WhenConfirm
         * ------------------------------------------------------------ */
        /// <summary>
        /// 確認時に実行されます。
        /// </summary>
        /// 
        /// ------------------------------------------------------------
        private void WhenConfirm() => Sync(() => Views.ShowBrowserView(Model.Message?.Uri));

        #endregion
    }
}
