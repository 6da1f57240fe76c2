/*
 * Watches for update messages for this product and turns each one marked for notification into a
 * NotifyRequested event carrying its text. Start schedules the monitor so the next check falls one
 * monitor interval after the LastChecked time stored in settings, or at once if that time has
 * passed. Every reply updates Message and LastChecked; NotifyPresenter then shows the text and
 * later opens Message.Uri on confirmation.
 */
using System;
using Cube.Services.Updates;
using Cube.Net.Http;

namespace Cube.Services.App.Fx.Browser
{
    /* ---------------------------------------------------------------------
     * UpdateMessageFacade
     *
     * ---------------------------------------------------------------------
     * <summary>
     * 更新メッセージに対する公開機能を集約したクラスです。
     * </summary>
     * ------------------------------------------------------------------ */
    public sealed class UpdateMessageFacade
    {
        #region Constructors

        /* ------------------------------------------------------------
         * UpdateMessageFacade
         * ------------------------------------------------------------ */
        /// <summary>
        /// UpdateMessageFacade クラスのインスタンスを初期化します。
        /// </summary>
        /// 
        /// <param name="settings">設定</param>
        ///
        /// ------------------------------------------------------------
        public UpdateMessageFacade(SettingsFolder settings)
        {
            Settings = settings;
            var product = settings.Product.ToLower();

            Monitor = new UpdateMessageMonitor(product, settings.Version);
            // The sender argument is dropped; only the message is handled, and WhenReceived
            // accepts a null one.
            Monitor.Subscribe((_, msg) => WhenReceived(msg));
        }

        #endregion

        #region Properties

        /* ------------------------------------------------------------
         * Settings
         * ------------------------------------------------------------ */
        /// <summary>
        /// 設定情報を取得します。
        /// </summary>
        /// 
        /// <value>
        /// 設定情報。
        /// </value>
        /// 
        /// ------------------------------------------------------------
        public SettingsFolder Settings { get; }

        /* ------------------------------------------------------------
         * Monitor
         * ------------------------------------------------------------ */
        /// <summary>
        /// メッセージ監視用オブジェクトを取得します。
        /// </summary>
        /// 
        /// <value>
        /// メッセージ監視用オブジェクト。
        /// </value>
        /// 
        /// ------------------------------------------------------------
        public UpdateMessageMonitor Monitor { get; }

        /* ------------------------------------------------------------
       * Message
       * ------------------------------------------------------------ */
        /// <summary>
        /// 更新用メッセージを取得します。
        /// </summary>
        /// 
        /// <value>
        /// 更新用メッセージ。
        /// </value>
        /// 
        /// ------------------------------------------------------------
        public UpdateMessage Message { get; private set; }

        #endregion

        #region Events

        /* ------------------------------------------------------------
       * NotifyRequested
       * ------------------------------------------------------------ */
        /// <summary>
        /// 通知要求イベント。
        /// </summary>
        /// 
        /// ------------------------------------------------------------
        public event ValueEventHandler<string> NotifyRequested;

        #endregion

        #region Methods

        /* ------------------------------------------------------------
         * Start
         * ------------------------------------------------------------ */
        /// <summary>
        /// 監視を開始します。
        /// </summary>
        /// 
        /// ------------------------------------------------------------
        public void Start()
        {
            // A running monitor is left alone, so the two Start calls from NotifyPresenter, at
            // construction and on each load, do not reset its schedule.
            if (Monitor.State == TimerState.Run) return;

            var span = DateTime.Now - Settings.Value.LastChecked;
            // Example: if the monitor interval were 24 hours and the last check 3 hours ago,
            // remain is 21 hours; if the last check was 30 hours ago, remain is minus 6 hours.
            var remain = Monitor.Interval - span;

            // A negative remainder is clamped to zero so an overdue check starts right away.
            Monitor.Start(remain > TimeSpan.Zero ? remain : TimeSpan.Zero);
        }

        /* ------------------------------------------------------------
         * Stop
         * ------------------------------------------------------------ */
        /// <summary>
        /// 監視を停止します。
        /// </summary>
        /// 
        /// ------------------------------------------------------------
        public void Stop() => Monitor.Stop();

        /* ------------------------------------------------------------
         * WhenReceived
         * ------------------------------------------------------------ */
        /// <summary>
        /// メッセージ受信時に実行されます。
        /// </summary>
        /// 
        /// <param name="message">受信メッセージ</param>
        ///
        /// ------------------------------------------------------------
        private void WhenReceived(UpdateMessage message)
        {
            Message = message;
            // Recorded before the null and Notify checks, so any reply, even a null one, counts as
            // a check when Start next computes its delay.
            Settings.Value.LastChecked = DateTime.Now;

            // A null message or one with Notify false raises nothing, but Message still holds it,
            // so a later confirmation opens a null Uri in that case.
            if (Message == null || !Message.Notify) return;
            NotifyRequested?.Invoke(this, ValueEventArgs.Create(Message.Text));
        }

        #endregion
    }
}
