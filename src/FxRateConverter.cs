/*
 * Extension methods that turn a received FxRate into what the view shows: formatted prices, the
 * signed change since the open, its color, the update time, a web link and a flag image. Current,
 * high, low and delta values all pass through the private Format helper, which sets the number of
 * decimals from the quote currency. A null rate stands for no pair selected: GetKey then returns
 * null and GetLink the top page from the FxSiteUri application setting. Flags are looked up as
 * Flag plus the currency name, falling back to FlagUnknown when no such image resource exists.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.Globalization;
using Cube.Services.Fx;

namespace Cube.Services.App.Fx.Browser
{
    /* ---------------------------------------------------------------------
     * FxRateConverter
     *
     * ---------------------------------------------------------------------
     * <summary>
     * 為替レートを表示用の値に変換するための拡張メソッドです。
     * </summary>
     * ------------------------------------------------------------------ */
    public static class FxRateConverter
    {
        #region Methods

        /* ------------------------------------------------------------
         * GetPairName
         * ------------------------------------------------------------ */
        /// <summary>
        /// 通貨ペアの名前 (USD/JPY など) を取得します。
        /// </summary>
        /// 
        /// ------------------------------------------------------------
        public static string GetPairName(this FxRate src) => $"{src.BaseCurrency}/{src.QuoteCurrency}";

        /* ------------------------------------------------------------
         * GetCurrentRate
         * ------------------------------------------------------------ */
        /// <summary>
        /// 現在値を表す文字列を取得します。
        /// </summary>
        /// 
        /// ------------------------------------------------------------
        public static string GetCurrentRate(this FxRate src) => Format(src, src.Price, string.Empty);

        /* ------------------------------------------------------------
         * GetHighRate
         * ------------------------------------------------------------ */
        /// <summary>
        /// 高値を表す文字列を取得します。
        /// </summary>
        /// 
        /// ------------------------------------------------------------
        public static string GetHighRate(this FxRate src) => Format(src, src.High, string.Empty);

        /* ------------------------------------------------------------
         * GetLowRate
         * ------------------------------------------------------------ */
        /// <summary>
        /// 安値を表す文字列を取得します。
        /// </summary>
        /// 
        /// ------------------------------------------------------------
        public static string GetLowRate(this FxRate src) => Format(src, src.Low, string.Empty);

        /* ------------------------------------------------------------
         * GetDelta
         * ------------------------------------------------------------ */
        /// <summary>
        /// 始値からの変化量を符号付きの文字列で取得します。
        /// </summary>
        /// 
        /// ------------------------------------------------------------
        public static string GetDelta(this FxRate src) => Format(src, src.Price - src.Open, "+");

        /* ------------------------------------------------------------
         * GetDeltaColor
         * ------------------------------------------------------------ */
        /// <summary>
        /// 変化量を表示する色を取得します。
        /// </summary>
        /// 
        /// <param name="src">為替レート</param>
        /// <param name="theme">テーマ</param>
        /// 
        /// ------------------------------------------------------------
        public static Color GetDeltaColor(this FxRate src, ThemeType theme) =>
            src.Price >= src.Open ? theme.GetTheme().PositiveColor : theme.GetTheme().NegativeColor;

        /* ------------------------------------------------------------
         * GetUpdateTime
         * ------------------------------------------------------------ */
        /// <summary>
        /// 更新日時を表す文字列を取得します。
        /// </summary>
        /// 
        /// ------------------------------------------------------------
        public static string GetUpdateTime(this FxRate src) => $"{src.Time:HH:mm:ss} 更新";

        /* ------------------------------------------------------------
         * GetLink
         * ------------------------------------------------------------ */
        /// <summary>
        /// 通貨ペアの Web ページを取得します。null の場合はトップページです。
        /// </summary>
        /// 
        /// ------------------------------------------------------------
        public static Uri GetLink(this FxRate src)
        {
            // The setting is read on every call. If the key is missing, the value is null and the
            // Uri constructor throws, as it also does for a relative or malformed address.
            var top = new Uri(ConfigurationManager.AppSettings["FxSiteUri"]);
            // The key is resolved as a relative reference against the top address, so the base
            // path's trailing slash matters: with key usdjpy, a base path ending in /fx/ gives
            // /fx/usdjpy, but one ending in /fx gives /usdjpy.
            return src == null ? top : new Uri(top, src.GetKey());
        }

        /* ------------------------------------------------------------
         * GetKey
         * ------------------------------------------------------------ */
        /// <summary>
        /// 通貨ペアを表すキー (usdjpy など) を取得します。null の場合は null です。
        /// </summary>
        /// 
        /// ------------------------------------------------------------
        public static string GetKey(this FxRate src) =>
            src == null ? null : $"{src.BaseCurrency}{src.QuoteCurrency}".ToLower();

        /* ------------------------------------------------------------
         * ToImage
         * ------------------------------------------------------------ */
        /// <summary>
        /// 通貨の国旗画像を取得します。
        /// </summary>
        /// 
        /// ------------------------------------------------------------
        public static Image ToImage(this Currency src) =>
            Properties.Resources.ResourceManager.GetObject($"Flag{src}") as Image ?? Properties.Resources.FlagUnknown;

        /* ------------------------------------------------------------
         * Format
         * ------------------------------------------------------------ */
        /// <summary>
        /// 円建ては小数点以下 3 桁、それ以外は 5 桁の文字列に変換します。
        /// </summary>
        /// 
        /// ------------------------------------------------------------
        private static string Format(FxRate src, double value, string sign)
        {
            // JPY quotes get three decimals and all others five, and extra digits are rounded off:
            // a USD/JPY rate of 151.2 prints as 151.200, and a EUR/USD rate of 1.0832 as 1.08320.
            var digits = new string('0', src.QuoteCurrency == Currency.JPY ? 3 : 5);
            // The format has two sections, positive-or-zero then negative, so the sign only
            // prefixes values of zero and above. GetDelta passes +, so a JPY delta of 0.25 prints
            // +0.250 and zero prints +0.000, while -0.25 takes the second section and prints
            // -0.250. The other getters pass an empty sign and get plain numbers. Invariant
            // culture keeps a period as the decimal separator in any locale.
            return value.ToString($"{sign}0.{digits};-0.{digits}", CultureInfo.InvariantCulture);
        }

        #endregion
    }
}
