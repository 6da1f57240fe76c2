/*
 * Maps each ThemeType to a Theme holding the colours and mark images used for drawing, as an
 * extension method on ThemeType. The table is built once, on the first call, and then reused, so
 * every caller gets the same Theme instances. It has exactly two entries, Dark and Light: the dark
 * one pairs a 51-grey background with light text, the light one a 242-grey background with 51-grey
 * text, and each sets its own positive and negative colours and high and low rate images.
 */
using System.Collections.Generic;
using System.Drawing;

namespace Cube.Services.App.Fx.Browser
{
    /* ---------------------------------------------------------------------
     * ThemeFactory
     *
     * ---------------------------------------------------------------------
     * <summary>
     * テーマ情報を作成または取得するためのクラスです。
     * </summary>
     * ------------------------------------------------------------------ */
    public static class ThemeFactory
    {
        /* ------------------------------------------------------------
		 * _dic
		 * ------------------------------------------------------------ */
        /// <summary>
        /// テーマ種別毎のテーマ情報を保持する辞書です。
        /// </summary>
        /// 
        /// ------------------------------------------------------------
        static IDictionary<ThemeType, Theme> _dic;

        /* ------------------------------------------------------------
         * GetTheme
         * ------------------------------------------------------------ */
        /// <summary>
        /// テーマ情報を取得します。
        /// </summary>
        /// 
        /// <returns>
        /// テーマ情報。
        /// </returns>
        /// 
        /// <param name="src">テーマ種別</param>
        /// 
        /// ------------------------------------------------------------
        public static Theme GetTheme(this ThemeType src)
        {
            // On the first call Create builds both entries; in the dark one the hover colour (26)
            // is darker than the pressed colour (36), while in the light one hover (180) is
            // lighter than pressed (170), and the light TextColor and DarkTextColor are both 51
            // grey.
            if (_dic == null) _dic = Create();
            // The indexer throws KeyNotFoundException for any value other than Dark or Light, for
            // example an undefined value cast to ThemeType.
            return _dic[src];
        }

        /* ------------------------------------------------------------
		 * Create
		 * ------------------------------------------------------------ */
        /// <summary>
        /// Create テーマの情報を作成します。
        /// </summary>
        /// 
        /// <returns>
        /// テーマ種別が key となった辞書オブジェクト。
        /// </returns>
        ///
        /// ------------------------------------------------------------
        private static IDictionary<ThemeType, Theme> Create() => new Dictionary<ThemeType, Theme>
        {
            {
                ThemeType.Dark,
                new Theme
                {
                    MainColor              = Color.FromArgb(51, 51, 51),
                    MouseOverColor         = Color.FromArgb(26, 26, 26),
                    MouseDownColor         = Color.FromArgb(36, 36, 36),
                    CaptionColor           = Color.FromArgb(26, 26, 26),
                    CaptionMouseOverColor  = Color.FromArgb(5, 5, 5),
                    CaptionMouseDownColor  = Color.FromArgb(12, 12, 12),
                    TextColor              = Color.FromArgb(230, 230, 230),
                    DarkTextColor          = Color.FromArgb(179, 179, 179),
                    ShadowColor            = Color.FromArgb(26, 26, 26),
                    PositiveColor          = Color.FromArgb(255, 99, 103),
                    NegativeColor          = Color.FromArgb(100, 210, 255),
                    HighRateImage          = Properties.Resources.MarkHighDark,
                    LowRateImage           = Properties.Resources.MarkLowDark
                }
            },
            {
                ThemeType.Light,
                new Theme
                {
                    MainColor              = Color.FromArgb(242, 242, 242),
                    MouseOverColor         = Color.FromArgb(180, 180, 180),
                    MouseDownColor         = Color.FromArgb(170, 170, 170),
                    CaptionColor           = Color.FromArgb(230, 230, 230),
                    CaptionMouseOverColor  = Color.FromArgb(180, 180, 180),
                    CaptionMouseDownColor  = Color.FromArgb(170, 170, 170),
                    TextColor              = Color.FromArgb(51, 51, 51),
                    DarkTextColor          = Color.FromArgb(51, 51, 51),
                    ShadowColor            = Color.FromArgb(210, 210, 210),
                    PositiveColor          = Color.FromArgb(193, 39, 45),
                    NegativeColor          = Color.FromArgb(0, 132, 255),
                    HighRateImage          = Properties.Resources.MarkHigh,
                    LowRateImage           = Properties.Resources.MarkLow
                }
            }
        };
    }
}
