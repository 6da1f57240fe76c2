/*
 * Exposes each currency-pair flag of one CurrencySettings object to a view, reading and writing
 * straight through to that object with no copy or state of its own. Change notifications raised by
 * the model are re-raised as this view model's own, so a binding to, say, UsdJpy refreshes when
 * the model's UsdJpy changes. The model's setters raise an event only when the stored flag
 * actually changes, so assigning the current value is silent.
 */
using System.Collections.Generic;

using Cube.Settings;

namespace Cube.Services.App.Fx.Browser
{
    /* ---------------------------------------------------------------------
	 * CurrencySettingsViewModel
	 *
	 * ---------------------------------------------------------------------
	 * <summary>
	 * 通貨設定を提供するための ViewModel です。
	 * </summary>
	 * ------------------------------------------------------------------ */
    public class CurrencySettingsViewModel : ObservableProperty
    {
        #region Constructors

        /* ------------------------------------------------------------
		 * CurrencySettingsViewModel
		 * ------------------------------------------------------------ */
        /// <summary>
        /// CurrencySettingsViewModel クラスのインスタンスを初期化します。
        /// </summary>
        /// 
        /// <param name="model">モデル</param>
        /// 
        /// ------------------------------------------------------------
        public CurrencySettingsViewModel(CurrencySettings model) : base()
        {
            // The model is held for the lifetime of this view model; a null model fails on the
            // next line with a NullReferenceException.
            _model = model;
            // The event args are forwarded unchanged; this works because the model raises each
            // change under its property name (for example "UsdJpy"), which matches the same-named
            // property here.
            _model.PropertyChanged += (s, e) => OnPropertyChanged(e);
        }
        #endregion

        /// <summary>
        /// Returns the model's own dictionary, keyed by lower-cased property names such as
        /// "usdjpy"; writing through it changes the flags without going through the model's
        /// setters, so no PropertyChanged is raised.
        /// </summary>
        public IDictionary<string, bool> Value => _model.Value;

        /// <summary>
        /// Every flag property follows this pattern; by default only UsdJpy, EurJpy, EurUsd, AudJpy
        /// and GbpJpy start out true and the other 21 false. Setting UsdJpy to true on a fresh
        /// model therefore raises nothing, while setting it to false raises one UsdJpy change.
        /// </summary>
        public bool UsdJpy
        {
            get => _model.UsdJpy;
            set => _model.UsdJpy = value;
        }

        public bool EurJpy
        {
            get => _model.EurJpy;
            set => _model.EurJpy = value;
        }

        public bool EurUsd
        {
            get => _model.EurUsd;
            set => _model.EurUsd = value;
        }

        public bool AudJpy
        {
            get => _model.AudJpy;
            set => _model.AudJpy = value;
        }

        public bool GbpJpy
        {
            get => _model.GbpJpy;
            set => _model.GbpJpy = value;
        }

        public bool NzdJpy
        {
            get => _model.NzdJpy;
            set => _model.NzdJpy = value;
        }

        public bool CadJpy
        {
            get => _model.CadJpy;
            set => _model.CadJpy = value;
        }

        public bool ChfJpy
        {
            get => _model.ChfJpy;
            set => _model.ChfJpy = value;
        }

        public bool CnyJpy
        {
            get => _model.CnyJpy;
            set => _model.CnyJpy = value;
        }

        public bool GbpUsd
        {
            get => _model.GbpUsd;
            set => _model.GbpUsd = value;
        }

        public bool AudUsd
        {
            get => _model.AudUsd;
            set => _model.AudUsd = value;
        }

        public bool ZarJpy
        {
            get => _model.ZarJpy;
            set => _model.ZarJpy = value;
        }

        public bool KrwJpy
        {
            get => _model.KrwJpy;
            set => _model.KrwJpy = value;
        }

        public bool TryJpy
        {
            get => _model.TryJpy;
            set => _model.TryJpy = value;
        }

        public bool HkdJpy
        {
            get => _model.HkdJpy;
            set => _model.HkdJpy = value;
        }

        public bool UsdCad
        {
            get => _model.UsdCad;
            set => _model.UsdCad = value;
        }

        public bool UsdChf
        {
            get => _model.UsdChf;
            set => _model.UsdChf = value;
        }

        public bool EurGbp
        {
            get => _model.EurGbp;
            set => _model.EurGbp = value;
        }

        public bool EurAud
        {
            get => _model.EurAud;
            set => _model.EurAud = value;
        }

        public bool EurNzd
        {
            get => _model.EurNzd;
            set => _model.EurNzd = value;
        }

        public bool EurChf
        {
            get => _model.EurChf;
            set => _model.EurChf = value;
        }

        public bool GbpAud
        {
            get => _model.GbpAud;
            set => _model.GbpAud = value;
        }

        public bool GbpChf
        {
            get => _model.GbpChf;
            set => _model.GbpChf = value;
        }

        public bool AudNzd
        {
            get => _model.AudNzd;
            set => _model.AudNzd = value;
        }

        public bool AudChf
        {
            get => _model.AudChf;
            set => _model.AudChf = value;
        }

        public bool NzdUsd
        {
            get => _model.NzdUsd;
            set => _model.NzdUsd = value;
        }

        /// <summary>
        /// The single model instance that every property above reads and writes.
        /// </summary>
        private CurrencySettings _model;
    }
}
