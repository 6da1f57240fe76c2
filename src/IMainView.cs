/*
 * Contract the presenter uses to drive the main window: it exposes the caption and location,
 * raises Load and Move, and accepts a new rate, new settings or a message to show.
 */
using System;
using System.Drawing;
using Cube.Forms;
using Cube.Services.Fx;

namespace Cube.Services.App.Fx.Browser
{
    /* ---------------------------------------------------------------------
	 * IMainView
	 *
	 * ---------------------------------------------------------------------
	 * <summary>
	 * メイン画面を表すインターフェースです。
	 * </summary>
	 * ------------------------------------------------------------------ */
    public interface IMainView
    {
        IEventHub EventHub { get; set; }
        CaptionControl Caption { get; }
        Point Location { get; }

        event EventHandler Load;
        event EventHandler Move;

        void Update(FxRate src);
        void Update(Settings src);
        void Notify(string message);
    }
}
