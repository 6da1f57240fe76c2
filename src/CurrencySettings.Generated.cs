using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace Cube.Services.App.Fx.Browser {

    /* ---------------------------------------------------------------------
     *
     * CurrencySettings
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
    public class CurrencySettings : ObservableProperty
    {
        /* ----------------------------------------------------------------
         * Constructor
         * ---------------------------------------------------------------- */
        /// <summary>
        /// CurrencySettings クラスのインスタンスを初期化します。
        /// </summary>
        /// 
        /// ------------------------------------------------------------
        public CurrencySettings()
            : base()
        {
            // Every currency property reads and writes through this dictionary, keyed by the
            // lower-cased property name, so the dictionary, not a backing field, is the single
            // store for all pair flags.
            var container = new Dictionary<string, bool>();

            // Keys come from nameof(...).ToLower() so they match what GetProperty and SetProperty
            // compute from CallerMemberName; renaming a property keeps the key in step, but a
            // hand-typed key must be all lower case or it will never be found.
            container.Add(nameof(UsdJpy).ToLower(), true);
            container.Add(nameof(EurJpy).ToLower(), true);
            container.Add(nameof(EurUsd).ToLower(), true);
            container.Add(nameof(AudJpy).ToLower(), true);
            container.Add(nameof(GbpJpy).ToLower(), true);
            // The first five pairs default to enabled and the rest to disabled; a freshly
            // constructed instance therefore cycles through five pairs until the user changes the
            // selection.
            container.Add(nameof(NzdJpy).ToLower(), false);
            container.Add(nameof(CadJpy).ToLower(), false);
            container.Add(nameof(ChfJpy).ToLower(), false);
            container.Add(nameof(CnyJpy).ToLower(), false);
            container.Add(nameof(GbpUsd).ToLower(), false);
            container.Add(nameof(AudUsd).ToLower(), false);
            container.Add(nameof(ZarJpy).ToLower(), false);
            container.Add(nameof(KrwJpy).ToLower(), false);
            container.Add(nameof(TryJpy).ToLower(), false);
            container.Add(nameof(HkdJpy).ToLower(), false);
            container.Add(nameof(UsdCad).ToLower(), false);
            container.Add(nameof(UsdChf).ToLower(), false);
            container.Add(nameof(EurGbp).ToLower(), false);
            container.Add(nameof(EurAud).ToLower(), false);
            container.Add(nameof(EurNzd).ToLower(), false);
            container.Add(nameof(EurChf).ToLower(), false);
            container.Add(nameof(GbpAud).ToLower(), false);
            container.Add(nameof(GbpChf).ToLower(), false);
            container.Add(nameof(AudNzd).ToLower(), false);
            container.Add(nameof(AudChf).ToLower(), false);
            container.Add(nameof(NzdUsd).ToLower(), false);

            // Value has no DataMember attribute and is not serialized itself; the per-pair bool
            // properties are what get stored, and each setter writes back into this same
            // dictionary.
            Value = container;
        }

        /* ----------------------------------------------------------------
         * Properties
         * ---------------------------------------------------------------- */
        /// <summary>
        /// 各種通貨に関する情報を保持するオブジェクトを取得します。
        /// </summary>
        /// 
        /// <value>
        /// キーを通貨名、値を使用の有無とした辞書。
        /// </value>
        /// 
        /// ------------------------------------------------------------
        public IDictionary<string, bool> Value { get; private set; }

        /// <summary>
        /// USD/JPY を使用するかどうかを取得または設定します。
        /// </summary>
        /// 
        /// <value>
        /// 使用する場合は true。
        /// </value>
        /// 
        /// ------------------------------------------------------------
        [DataMember]
        public bool UsdJpy { get { return GetProperty(); } set { SetProperty(value); } }

        /// <summary>
        /// EUR/JPY を使用するかどうかを取得または設定します。
        /// </summary>
        /// 
        /// <value>
        /// 使用する場合は true。
        /// </value>
        /// 
        /// ------------------------------------------------------------
        [DataMember]
        public bool EurJpy { get { return GetProperty(); } set { SetProperty(value); } }

        /// <summary>
        /// EUR/USD を使用するかどうかを取得または設定します。
        /// </summary>
        /// 
        /// <value>
        /// 使用する場合は true。
        /// </value>
        /// 
        /// ------------------------------------------------------------
        [DataMember]
        public bool EurUsd { get { return GetProperty(); } set { SetProperty(value); } }

        /// <summary>
        /// AUD/JPY を使用するかどうかを取得または設定します。
        /// </summary>
        /// 
        /// <value>
        /// 使用する場合は true。
        /// </value>
        /// 
        /// ------------------------------------------------------------
        [DataMember]
        public bool AudJpy { get { return GetProperty(); } set { SetProperty(value); } }

        /// <summary>
        /// GBP/JPY を使用するかどうかを取得または設定します。
        /// </summary>
        /// 
        /// <value>
        /// 使用する場合は true。
        /// </value>
        /// 
        /// ------------------------------------------------------------
        [DataMember]
        public bool GbpJpy { get { return GetProperty(); } set { SetProperty(value); } }

        /// <summary>
        /// NZD/JPY を使用するかどうかを取得または設定します。
        /// </summary>
        /// 
        /// <value>
        /// 使用する場合は true。
        /// </value>
        /// 
        /// ------------------------------------------------------------
        [DataMember]
        public bool NzdJpy { get { return GetProperty(); } set { SetProperty(value); } }

        /// <summary>
        /// CAD/JPY を使用するかどうかを取得または設定します。
        /// </summary>
        /// 
        /// <value>
        /// 使用する場合は true。
        /// </value>
        /// 
        /// ------------------------------------------------------------
        [DataMember]
        public bool CadJpy { get { return GetProperty(); } set { SetProperty(value); } }

        /// <summary>
        /// CHF/JPY を使用するかどうかを取得または設定します。
        /// </summary>
        /// 
        /// <value>
        /// 使用する場合は true。
        /// </value>
        /// 
        /// ------------------------------------------------------------
        [DataMember]
        public bool ChfJpy { get { return GetProperty(); } set { SetProperty(value); } }

        /// <summary>
        /// CNY/JPY を使用するかどうかを取得または設定します。
        /// </summary>
        /// 
        /// <value>
        /// 使用する場合は true。
        /// </value>
        /// 
        /// ------------------------------------------------------------
        [DataMember]
        public bool CnyJpy { get { return GetProperty(); } set { SetProperty(value); } }

        /// <summary>
        /// GBP/USD を使用するかどうかを取得または設定します。
        /// </summary>
        /// 
        /// <value>
        /// 使用する場合は true。
        /// </value>
        /// 
        /// ------------------------------------------------------------
        [DataMember]
        public bool GbpUsd { get { return GetProperty(); } set { SetProperty(value); } }

        /// <summary>
        /// AUD/USD を使用するかどうかを取得または設定します。
        /// </summary>
        /// 
        /// <value>
        /// 使用する場合は true。
        /// </value>
        /// 
        /// ------------------------------------------------------------
        [DataMember]
        public bool AudUsd { get { return GetProperty(); } set { SetProperty(value); } }

        /// <summary>
        /// ZAR/JPY を使用するかどうかを取得または設定します。
        /// </summary>
        /// 
        /// <value>
        /// 使用する場合は true。
        /// </value>
        /// 
        /// ------------------------------------------------------------
        [DataMember]
        public bool ZarJpy { get { return GetProperty(); } set { SetProperty(value); } }

        /// <summary>
        /// KRW/JPY を使用するかどうかを取得または設定します。
        /// </summary>
        /// 
        /// <value>
        /// 使用する場合は true。
        /// </value>
        /// 
        /// ------------------------------------------------------------
        [DataMember]
        public bool KrwJpy { get { return GetProperty(); } set { SetProperty(value); } }

        /// <summary>
        /// TRY/JPY を使用するかどうかを取得または設定します。
        /// </summary>
        /// 
        /// <value>
        /// 使用する場合は true。
        /// </value>
        /// 
        /// ------------------------------------------------------------
        [DataMember]
        public bool TryJpy { get { return GetProperty(); } set { SetProperty(value); } }

        /// <summary>
        /// HKD/JPY を使用するかどうかを取得または設定します。
        /// </summary>
        /// 
        /// <value>
        /// 使用する場合は true。
        /// </value>
        /// 
        /// ------------------------------------------------------------
        [DataMember]
        public bool HkdJpy { get { return GetProperty(); } set { SetProperty(value); } }

        /// <summary>
        /// USD/CAD を使用するかどうかを取得または設定します。
        /// </summary>
        /// 
        /// <value>
        /// 使用する場合は true。
        /// </value>
        /// 
        /// ------------------------------------------------------------
        [DataMember]
        public bool UsdCad { get { return GetProperty(); } set { SetProperty(value); } }

        /// <summary>
        /// USD/CHF を使用するかどうかを取得または設定します。
        /// </summary>
        /// 
        /// <value>
        /// 使用する場合は true。
        /// </value>
        /// 
        /// ------------------------------------------------------------
        [DataMember]
        public bool UsdChf { get { return GetProperty(); } set { SetProperty(value); } }

        /// <summary>
        /// EUR/GBP を使用するかどうかを取得または設定します。
        /// </summary>
        /// 
        /// <value>
        /// 使用する場合は true。
        /// </value>
        /// 
        /// ------------------------------------------------------------
        [DataMember]
        public bool EurGbp { get { return GetProperty(); } set { SetProperty(value); } }

        /// <summary>
        /// EUR/AUD を使用するかどうかを取得または設定します。
        /// </summary>
        /// 
        /// <value>
        /// 使用する場合は true。
        /// </value>
        /// 
        /// ------------------------------------------------------------
        [DataMember]
        public bool EurAud { get { return GetProperty(); } set { SetProperty(value); } }

        /// <summary>
        /// EUR/NZD を使用するかどうかを取得または設定します。
        /// </summary>
        /// 
        /// <value>
        /// 使用する場合は true。
        /// </value>
        /// 
        /// ------------------------------------------------------------
        [DataMember]
        public bool EurNzd { get { return GetProperty(); } set { SetProperty(value); } }

        /// <summary>
        /// EUR/CHF を使用するかどうかを取得または設定します。
        /// </summary>
        /// 
        /// <value>
        /// 使用する場合は true。
        /// </value>
        /// 
        /// ------------------------------------------------------------
        [DataMember]
        public bool EurChf { get { return GetProperty(); } set { SetProperty(value); } }

        /// <summary>
        /// GBP/AUD を使用するかどうかを取得または設定します。
        /// </summary>
        /// 
        /// <value>
        /// 使用する場合は true。
        /// </value>
        /// 
        /// ------------------------------------------------------------
        [DataMember]
        public bool GbpAud { get { return GetProperty(); } set { SetProperty(value); } }

        /// <summary>
        /// GBP/CHF を使用するかどうかを取得または設定します。
        /// </summary>
        /// 
        /// <value>
        /// 使用する場合は true。
        /// </value>
        /// 
        /// ------------------------------------------------------------
        [DataMember]
        public bool GbpChf { get { return GetProperty(); } set { SetProperty(value); } }

        /// <summary>
        /// AUD/NZD を使用するかどうかを取得または設定します。
        /// </summary>
        /// 
        /// <value>
        /// 使用する場合は true。
        /// </value>
        /// 
        /// ------------------------------------------------------------
        [DataMember]
        public bool AudNzd { get { return GetProperty(); } set { SetProperty(value); } }

        /// <summary>
        /// AUD/CHF を使用するかどうかを取得または設定します。
        /// </summary>
        /// 
        /// <value>
        /// 使用する場合は true。
        /// </value>
        /// 
        /// ------------------------------------------------------------
        [DataMember]
        public bool AudChf { get { return GetProperty(); } set { SetProperty(value); } }

        /// <summary>
        /// NZD/USD を使用するかどうかを取得または設定します。
        /// </summary>
        /// 
        /// <value>
        /// 使用する場合は true。
        /// </value>
        /// 
        /// ------------------------------------------------------------
        [DataMember]
        public bool NzdUsd { get { return GetProperty(); } set { SetProperty(value); } }

        /// <summary>
        /// 指定された通貨の使用状態を取得します。
        /// </summary>
        /// 
        /// <param name="name">通貨名</param>
        /// 
        /// <value>
        /// 指定された通貨を使用する場合は true。
        /// </value>
        /// 
        /// ------------------------------------------------------------
        public bool Get(string name)
        {
            // Lookup lower-cases the name, so "UsdJpy", "usdjpy" and "USDJPY" all hit the same
            // entry; an unknown name yields false instead of throwing.
            return GetProperty(name);
        }

        /* ---------------------------------------------------------------------
         * OnDeserializing
         * ------------------------------------------------------------------ */
        /// <summary>
        /// 逆シリアル化の前に、既定値を持つ辞書を用意します。
        /// </summary>
        /// 
        /// <param name="context">ストリーミングコンテキスト</param>
        /// 
        /// ------------------------------------------------------------
        [OnDeserializing]
        private void OnDeserializing(StreamingContext context)
        {
            // The data contract serializer does not run the constructor, so the dictionary and
            // its defaults are taken from a newly constructed instance.
            Value = new CurrencySettings().Value;
        }

        /* ---------------------------------------------------------------------
         * GetProperty(name)
         * ------------------------------------------------------------------ */
        /// <summary>
        /// プロパティ値を取得します。
        /// </summary>
        /// 
        /// <param name="name">プロパティ名</param>
        /// 
        /// <value>
        /// プロパティ値。該当する項目が存在しない場合は false。
        /// </value>
        /// 
        /// ------------------------------------------------------------
        private bool GetProperty([CallerMemberName] string name = null)
        {
            // name comes from CallerMemberName when called from a property getter; a caller
            // passing null explicitly reaches ToLower on null here.
            var index = name.ToLower();
            // Returning false for a missing key means a pair absent from the dictionary reads as
            // disabled rather than raising KeyNotFoundException.
            if (!Value.ContainsKey(index)) return false;
            return Value[index];
        }

        /* ---------------------------------------------------------------------
         * SetProperty(value, name)
         * ------------------------------------------------------------------ */
        /// <summary>
        /// プロパティ値を設定します。
        /// </summary>
        /// 
        /// <param name="value">プロパティ値</param>
        /// <param name="name">プロパティ名</param>
        /// 
        /// <value>
        /// 値が変更された場合は true。
        /// </value>
        /// 
        /// ------------------------------------------------------------
        private bool SetProperty(bool value, [CallerMemberName] string name = null)
        {
            // The key is lower-cased the same way as in GetProperty, so a property and its
            // dictionary entry always agree regardless of the property's casing.
            var index = name.ToLower();
            if (Value.ContainsKey(index))
            {
                // Setting the same value again returns false without raising PropertyChanged, so
                // repeated assignments from the UI or from deserialization of an unchanged value
                // do not trigger listeners.
                if (Value[index] == value) return false;
                Value[index] = value;
            }
            else
            {
                // An unknown name is added rather than rejected, so setting a property whose key
                // is missing from the constructor's table still creates the entry and notifies.
                Value.Add(index, value);
            }

            // The event carries the original member name, not the lower-cased key, so bindings
            // listening for "UsdJpy" see their own property name.
            OnPropertyChanged(new PropertyChangedEventArgs(name));
            return true;
        }
    }
}
