/*
 * Keeps the rate on display and rotates it through the currency pairs enabled in settings. Monitor
 * deliveries go to WhenReceived, which rebuilds the key-to-rate map. A one-shot timer calls Next
 * after Interval seconds, and Next re-arms it, so the rotation repeats. Both paths share _rates
 * and Value under _lock, and Value changes go through SetProperty. Nothing runs until Start is
 * called.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Cube.Services.Fx;

namespace Cube.Services.App.Fx.Browser
{
    /* ---------------------------------------------------------------------
     * FxRateFacade
     *
     * ---------------------------------------------------------------------
     * <summary>
     * 為替レートに対する公開機能を集約したクラスです。
     * </summary>
     * ------------------------------------------------------------------ */
    public sealed class FxRateFacade : ObservableProperty
    {
        #region Constructors

        /* ------------------------------------------------------------
         * FxRateFacade
         * ------------------------------------------------------------ */
        /// <summary>
        /// FxRateFacade クラスのインスタンスを初期化します。
        /// </summary>
        /// 
        /// <param name="settings">設定</param>
        ///
        /// ------------------------------------------------------------
        public FxRateFacade(SettingsFolder settings)
        {
            Settings = settings;
            Monitor  = new FxRateMonitor();
            // The monitor's first callback argument is ignored; each delivered list goes to
            // WhenReceived.
            Monitor.Subscribe((_, rates) => WhenReceived(rates));
            // A timer made this way stays stopped until Schedule gives it a due time, and it fires
            // once per due time, which is why Next re-arms it after every tick.
            _timer = new Timer(_ => Next());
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
        /// ------------------------------------------------------------
        public SettingsFolder Settings { get; }

        /* ------------------------------------------------------------
         * Monitor
         * ------------------------------------------------------------ */
        /// <summary>
        /// 為替レート監視用オブジェクトを取得します。
        /// </summary>
        /// 
        /// ------------------------------------------------------------
        public FxRateMonitor Monitor { get; }

        /* ------------------------------------------------------------
         * Value
         * ------------------------------------------------------------ */
        /// <summary>
        /// 表示中の為替レートを取得します。
        /// </summary>
        /// 
        /// ------------------------------------------------------------
        public FxRate Value
        {
            get => _value;
            private set => SetProperty(ref _value, value);
        }

        #endregion

        #region Methods

        /* ------------------------------------------------------------
         * Start
         * ------------------------------------------------------------ */
        /// <summary>
        /// 為替レートの監視および自動送り表示を開始します。
        /// </summary>
        /// 
        /// ------------------------------------------------------------
        public void Start()
        {
            Monitor.Start();
            // The first automatic step comes one interval after Start; before that, WhenReceived
            // shows the first pair as soon as data arrives.
            Schedule();
        }

        /* ------------------------------------------------------------
         * Next
         * ------------------------------------------------------------ */
        /// <summary>
        /// 設定で有効な次の通貨ペアを表示します。
        /// </summary>
        /// 
        /// ------------------------------------------------------------
        public void Next()
        {
            lock (_lock)
            {
                // Keeps only pairs that are enabled in settings and present in the last received
                // list, in the settings' order.
                var keys = Settings.Value.Currency.Value.Where(e => e.Value && _rates.ContainsKey(e.Key))
                                                        .Select(e => e.Key).ToList();
                // IndexOf gives -1 when nothing is shown or the shown pair dropped out, so the
                // step lands on the first key, and the modulo wraps the last key back to the
                // first. With keys usdjpy, eurjpy, eurusd and eurusd shown: (2 + 1) % 3 = 0, so
                // usdjpy is shown next. With no keys, Value is left unchanged.
                if (keys.Count > 0) Value = _rates[keys[(keys.IndexOf(Value.GetKey()) + 1) % keys.Count]];
            }
            // Re-armed on every call, including the one from WhenReceived, so a pair chosen on
            // arrival still gets a full interval.
            Schedule();
        }

        /* ------------------------------------------------------------
         * Reset
         * ------------------------------------------------------------ */
        /// <summary>
        /// 為替レートを直ちに再取得します。
        /// </summary>
        /// 
        /// ------------------------------------------------------------
        public void Reset() => Monitor.Reset();

        /* ------------------------------------------------------------
         * WhenReceived
         * ------------------------------------------------------------ */
        /// <summary>
        /// 為替レート受信時に実行されます。
        /// </summary>
        /// 
        /// <param name="rates">受信した為替レート一覧</param>
        ///
        /// ------------------------------------------------------------
        private void WhenReceived(IList<FxRate> rates)
        {
            lock (_lock)
            {
                // ToDictionary throws on a duplicate key, so each pair may appear only once per
                // list. The map is replaced whole, not merged.
                _rates = rates.ToDictionary(r => r.GetKey());
                var key = Value.GetKey();
                // If the shown pair is still in the list, only its rate is refreshed and the
                // rotation timer keeps running unchanged.
                if (key != null && _rates.ContainsKey(key)) { Value = _rates[key]; return; }
            }
            // Otherwise (nothing shown yet, or the pair vanished), Next picks one; it takes the
            // lock again itself.
            Next();
        }

        /* ------------------------------------------------------------
         * Schedule
         * ------------------------------------------------------------ */
        /// <summary>
        /// 設定された間隔 (秒) の後に次の通貨ペアを表示します。
        /// </summary>
        /// 
        /// ------------------------------------------------------------
        private void Schedule() => _timer.Change(Settings.Value.Interval * 1000, Timeout.Infinite);

        /// <summary>
        /// Guards _rates and Value between timer callbacks and monitor deliveries.
        /// </summary>
        private readonly object _lock = new object();
        private readonly Timer _timer;
        private IDictionary<string, FxRate> _rates = new Dictionary<string, FxRate>();
        private FxRate _value;

        #endregion
    }
}
