/*
 * Defines a fixed-size window that shows one currency pair's rate, high, low, change and update
 * time, plus a tray icon and tooltips. Outside code pushes data in through Update(FxRate) for
 * rates, Update(Settings) for placement and theme, and Notify for balloon messages. User actions
 * go the other way: clicks on the rate area, the buttons, the menu and the balloon each publish a
 * matching event through EventHub. Tag is shared state: it holds the current ThemeType, which
 * Update(Settings) writes and Update(FxRate) reads to color the change label. The constructor must
 * build the tray and tooltip objects before anything uses _tray or _tips.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cube.Forms;
using Cube.Services.Fx;

namespace Cube.Services.App.Fx.Browser
{
    /* ********************************************************************* */
    ///
    /// MainForm
    ///
    /// <summary>
    /// View 層として機能するウィンドウクラスです。
    /// </summary>
    ///
    /* ********************************************************************* */
    public class MainForm : BorderlessForm, IMainView
    {
        #region Constructors

        /* ----------------------------------------------------------------- */
        ///
        /// MainForm
        ///
        /// <summary>
        /// オブジェクトを初期化します。
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public MainForm()
        {
            // Runs first because every later line uses controls it creates, and the Size read next
            // comes from the ClientSize set there.
            InitializeComponent();

            // Captures the designer size once; the Resize handler below restores it, so the window
            // keeps this size.
            var size = Size;

            // One menu instance serves both the form and the tray icon, so its items behave the
            // same from either place.
            var context = new MainContextMenu();

            ContextMenuStrip = context;
            Caption          = HeaderCaptionControl;
            // Capping MaximumSize at the starting size also blocks growth beyond it.
            MaximumSize      = Size;
            // Update(FxRate) casts Tag to ThemeType, so Tag must hold a ThemeType before the first
            // rate arrives; Dark is used until Update(Settings) replaces it.
            Tag              = ThemeType.Dark;

            // Creates _tray, so it must come before the BalloonTipClicked and FormClosed
            // subscriptions below, which would otherwise dereference null.
            InitializeTasktray(context);
            InitializeToolTip();

            // All of these parts of the rate display publish the same Navigate event.
            BaseCurrencyPictureBox.Click += WhenNavigate;
            QuoteCurrencyPictureBox.Click += WhenNavigate;
            RateLabel.Click      += WhenNavigate;
            DeltaLabel.Click     += WhenNavigate;
            HighLowPanel.Click   += WhenNavigate;
            HighRateLabel.Click  += WhenNavigate;
            LowRateLabel.Click   += WhenNavigate;
            NextButton.Click     += WhenNext;
            UpdateButton.Click   += WhenUpdate;

            // The menu's update item and UpdateButton share one handler.
            context.UpdateMenu.Click   += WhenUpdate;
            context.SettingsMenu.Click += WhenSettings;
            _tray.BalloonTipClicked    += WhenConfirm;

            context.CloseMenu.Click += (s, e) => Close();
            // Hiding the icon on close takes it out of the notification area along with the
            // window.
            FormClosed += (s, e) => _tray.Visible = false;

            // Any size change is undone by assigning the captured size back.
            Resize += (s, e) => Size = size;
            // Brings the window to the front once it first appears.
            Shown  += (s, e) => RefreshTopMost();
        }

        #endregion

        #region Methods

        /* ----------------------------------------------------------------- */
        ///
        /// Notify
        ///
        /// <summary>
        /// タスクトレイアイコンにメッセージを表示します。
        /// </summary>
        ///
        /// <param name="message">メッセージ</param>
        ///
        /* ----------------------------------------------------------------- */
        public void Notify(string message)
        {
            _tray.BalloonTipTitle = ProductName;
            _tray.BalloonTipText  = message;
            _tray.BalloonTipIcon  = ToolTipIcon.Info;
            // The 30000 is the display time in milliseconds; clicking the balloon reaches
            // WhenConfirm through BalloonTipClicked.
            _tray.ShowBalloonTip(30000);
        }

        /* ----------------------------------------------------------------- */
        ///
        /// Update
        ///
        /// <summary>
        /// 指定された情報で表示を更新します。
        /// </summary>
        ///
        /// <param name="src">Fx データ</param>
        ///
        /* ----------------------------------------------------------------- */
        public void Update(FxRate src)
        {
            // A null rate is ignored and the previous values stay on screen.
            if (src == null) return;

            BaseCurrencyPictureBox.Image = src.BaseCurrency.ToImage();
            QuoteCurrencyPictureBox.Image = src.QuoteCurrency.ToImage();

            var pair = src.GetPairName();
            var rate = src.GetCurrentRate();
            // With a pair of "AAA/BBB" and a rate of "1.234", the text is "AAA/BBB 1.234 - "
            // followed by ProductName; the window title and the tray tooltip get the same string.
            var text = $"{pair} {rate} - {ProductName}";
            Text = _tray.Text = text;

            PairLabel.Text = pair;
            RateLabel.Text = rate;
            HighRateLabel.Text = src.GetHighRate();
            LowRateLabel.Text  = src.GetLowRate();
            DeltaLabel.Text    = src.GetDelta();
            // Uses the theme in Tag, so the color follows the last Update(Settings) or the Dark
            // default.
            DeltaLabel.ForeColor = src.GetDeltaColor((ThemeType)Tag);
            UpdateTimeLabel.Text = src.GetUpdateTime();

            // Replaces the generic tooltip set in InitializeToolTip with the pair name.
            _tips.SetToolTip(BaseCurrencyPictureBox, pair);
            _tips.SetToolTip(QuoteCurrencyPictureBox, pair);
        }

        /* ----------------------------------------------------------------- */
        ///
        /// Update
        ///
        /// <summary>
        /// 指定された情報で表示を更新します。
        /// </summary>
        ///
        /// <param name="src">設定情報</param>
        ///
        /* ----------------------------------------------------------------- */
        public void Update(Settings src)
        {
            // A null settings object leaves the window unchanged.
            if (src == null) return;

            // The minimize button is offered only when a taskbar button exists; otherwise the tray
            // double-click in WhenRestore is the way back from a minimized state.
            MinimizeBox     = src.ShowInTaskbar;
            ShowInTaskbar   = src.ShowInTaskbar;
            // Stored before the next rate update, which reads Tag for the change color.
            Tag             = src.Theme;
            TopMost         = src.TopMost;
            Location        = new Point(src.X, src.Y);

            Update(src.Theme);

            /* 丸角を更新するトリック */
            CornerRadius = 0;
            // Passing through 0 makes the value differ from the current 5, so setting 5 is a real
            // change.
            CornerRadius = 5;
        }

        /* ----------------------------------------------------------------- */
        ///
        /// Update
        ///
        /// <summary>
        /// テーマカラーに基づいて表示を更新します。
        /// </summary>
        ///
        /// <param name="src">テーマ</param>
        ///
        /* ----------------------------------------------------------------- */
        private void Update(ThemeType src)
        {
            // Gives the colors and images for the selected theme type.
            var theme = ThemeFactory.GetTheme(src);

            BackColor             = theme.MainColor;
            PairPanel.BackColor   = theme.ShadowColor;

            // The change label is left out here because its color comes from the rate data in
            // Update(FxRate).
            HighRateLabel.ForeColor =
            LowRateLabel.ForeColor  =
            RateLabel.ForeColor     =
            theme.TextColor;

            PairLabel.ForeColor   = theme.DarkTextColor;

            HighRatePictureBox.Image = theme.HighRateImage;
            LowRatePictureBox.Image  = theme.LowRateImage;

            // Both buttons get the same hover and press colors, so they match under every theme.
            NextButton.Styles.MouseOverStyle.BackColor =
            UpdateButton.Styles.MouseOverStyle.BackColor =
            theme.MouseOverColor;

            NextButton.Styles.MouseDownStyle.BackColor =
            UpdateButton.Styles.MouseDownStyle.BackColor =
            theme.MouseDownColor;

            // The caption bar applies the theme itself.
            HeaderCaptionControl.Update(theme);
        }

        /* ----------------------------------------------------------------- */
        ///
        /// InitializeTasktray
        ///
        /// <summary>
        /// NotifyIcon オブジェクトを初期化します。
        /// </summary>
        /// 
        /// <param name="context">コンテキストメニュー</param>
        ///
        /* ----------------------------------------------------------------- */
        private void InitializeTasktray(ContextMenuStrip context)
        {
            // When Dpi is above 100.0 the form's own Icon is used; at 100.0 or below the dedicated
            // Tasktray resource is used.
            var icon = (Dpi > 100.0) ? Icon : Properties.Resources.Tasktray;

            // The icon is visible as soon as the form is built and uses the same menu as the form.
            _tray = new NotifyIcon
            {
                ContextMenuStrip = context,
                Icon    = icon,
                Text    = ProductName,
                Visible = true
            };

            // A double-click on the icon restores the window and brings it forward.
            _tray.DoubleClick += WhenRestore;
        }

        /* ----------------------------------------------------------------- */
        ///
        /// InitializeToolTip
        ///
        /// <summary>
        /// ToolTip オブジェクトを初期化します。
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        private void InitializeToolTip()
        {
            // Delays are in milliseconds: 500 before first showing, 1000 between tips, 10000
            // before hiding; ShowAlways shows tips even while the form is inactive.
            _tips = new ToolTip
            {
                InitialDelay = 500,
                ReshowDelay  = 1000,
                AutoPopDelay = 10000,
                ShowAlways   = true
            };

            // The two flag tips hold only until the first Update(FxRate), which replaces them with
            // the pair name.
            _tips.SetToolTip(BaseCurrencyPictureBox,  Properties.Resources.MenuPair);
            _tips.SetToolTip(QuoteCurrencyPictureBox, Properties.Resources.MenuPair);
            _tips.SetToolTip(RateLabel,               Properties.Resources.MenuCurrent);
            _tips.SetToolTip(DeltaLabel,              Properties.Resources.MenuDelta);
            _tips.SetToolTip(HighRateLabel,           Properties.Resources.MenuHighRate);
            _tips.SetToolTip(LowRateLabel,            Properties.Resources.MenuLowRate);
            _tips.SetToolTip(NextButton,              Properties.Resources.MenuNext);
            _tips.SetToolTip(UpdateButton,            Properties.Resources.MenuUpdate);
        }

        /* ----------------------------------------------------------------- */
        ///
        /// OnMove
        ///
        /// <summary>
        /// 移動時に実行されるハンドラです。
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        protected override void OnMove(EventArgs e)
        {
            // While minimized, base.OnMove is skipped, so the minimized position never reaches
            // Move subscribers.
            if (WindowState == FormWindowState.Minimized) return;
            base.OnMove(e);
        }

        /* ----------------------------------------------------------------- */
        ///
        /// WhenRestore
        ///
        /// <summary>
        /// NotifyIcon のダブルクリックで呼び出されるハンドラです。
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        private void WhenRestore(object sender, EventArgs e)
        {
            // Only a minimized window changes state; a normal one is just brought forward.
            if (WindowState == FormWindowState.Minimized)
            {
                WindowState = FormWindowState.Normal;
            }

            RefreshTopMost();
        }

        /* ----------------------------------------------------------------- */
        ///
        /// RefreshTopMost
        ///
        /// <summary>
        /// フォームを最前面に持ってきます。
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        private void RefreshTopMost()
        {
            // Switching to true forces the window to the top of the z-order, then the saved value
            // is restored. If the saved value is false, clearing topmost leaves the window above
            // other normal windows, so it ends up in front without staying topmost.
            var value = TopMost;
            TopMost = false;
            TopMost = true;
            TopMost = value;
        }

        /* ----------------------------------------------------------------- */
        ///
        /// WhenNext
        ///
        /// <summary>
        /// NextButton のクリックイベントに反応するハンドラです。
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        private void WhenNext(object sender, EventArgs e)
        {
            // If GetEvents returns null, the null-conditional skips publishing and the click does
            // nothing.
            EventHub.GetEvents()?.Next.Publish();
        }

        /* ----------------------------------------------------------------- */
        ///
        /// WhenUpdate
        ///
        /// <summary>
        /// 更新メニュー、または更新に関係するボタンのクリックイベントに
        /// 反応するハンドラです。
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        private void WhenUpdate(object sender, EventArgs e)
        {
            // Reached from both UpdateButton and the menu's update item.
            EventHub.GetEvents()?.Update.Publish();
        }

        /* ----------------------------------------------------------------- */
        ///
        /// WhenNavigate
        ///
        /// <summary>
        /// 各フォームのクリックに反応するハンドラです。
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        private void WhenNavigate(object sender, EventArgs e)
        {
            // Shared by every clickable part of the rate display wired in the constructor.
            EventHub.GetEvents()?.Navigate.Publish();
        }

        /* ----------------------------------------------------------------- */
        ///
        /// WhenSettings
        ///
        /// <summary>
        /// 設定ボタンのクリックに反応するハンドラです。
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        private void WhenSettings(object sender, EventArgs e)
        {
            // Raised by the settings item of the shared context menu.
            EventHub.GetEvents()?.Settings.Publish();
        }

        /* ----------------------------------------------------------------- */
        ///
        /// WhenConfirm
        ///
        /// <summary>
        /// Fx 為替データの確認メッセージのクリックに反応するハンドラです。
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        private void WhenConfirm(object sender, EventArgs e)
        {
            // Raised when the user clicks a balloon shown by Notify.
            EventHub.GetEvents()?.Confirm.Publish();
        }

        /* ----------------------------------------------------------------- */
        ///
        /// Dispose
        ///
        /// <summary>
        /// 使用しているリソースを開放します。
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        protected override void Dispose(bool disposing)
        {
            // The null check covers the case where components was never assigned.
            if (disposing && (components != null)) components.Dispose();
            // _tray and _tips are created in code, not added to components, so they are disposed
            // here explicitly.
            if (disposing) { _tray?.Dispose(); _tips?.Dispose(); }
            base.Dispose(disposing);
        }

        #endregion

        #region Designer

        /* ----------------------------------------------------------------- */
        ///
        /// InitializeComponent
        ///
        /// <summary>
        /// Windows フォーム デザイナで必要とされるメソッドです。
        /// コードエディタで変更しないでください。
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.RootPanel = new Forms.TableLayoutPanel();
            this.HighLowPanel = new Forms.FlowLayoutPanel();
            this.HighRatePictureBox = new System.Windows.Forms.PictureBox();
            this.HighRateLabel = new System.Windows.Forms.Label();
            this.LowRatePictureBox = new System.Windows.Forms.PictureBox();
            this.LowRateLabel = new System.Windows.Forms.Label();
            this.PairLabel = new System.Windows.Forms.Label();
            this.PairPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.BaseCurrencyPictureBox = new System.Windows.Forms.PictureBox();
            this.QuoteCurrencyPictureBox = new System.Windows.Forms.PictureBox();
            this.DeltaLabel = new System.Windows.Forms.Label();
            this.NextButton = new Forms.FlatButton();
            this.RateLabel = new System.Windows.Forms.Label();
            this.HeaderCaptionControl = new Cube.Services.App.Fx.Browser.CustomCaptionControl();
            this.UpdatePanel = new System.Windows.Forms.FlowLayoutPanel();
            this.UpdateButton = new Forms.FlatButton();
            this.UpdateTimeLabel = new System.Windows.Forms.Label();
            this.RootPanel.SuspendLayout();
            this.HighLowPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HighRatePictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LowRatePictureBox)).BeginInit();
            this.PairPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BaseCurrencyPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.QuoteCurrencyPictureBox)).BeginInit();
            this.UpdatePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // RootPanel
            // 
            this.RootPanel.ColumnCount = 5;
            this.RootPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 66F));
            this.RootPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.RootPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 49F));
            this.RootPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 69F));
            this.RootPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.RootPanel.Controls.Add(this.HighLowPanel, 3, 1);
            this.RootPanel.Controls.Add(this.PairLabel, 0, 3);
            this.RootPanel.Controls.Add(this.PairPanel, 0, 1);
            this.RootPanel.Controls.Add(this.DeltaLabel, 2, 1);
            this.RootPanel.Controls.Add(this.NextButton, 4, 1);
            this.RootPanel.Controls.Add(this.RateLabel, 1, 1);
            this.RootPanel.Controls.Add(this.HeaderCaptionControl, 0, 0);
            this.RootPanel.Controls.Add(this.UpdatePanel, 2, 3);
            this.RootPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RootPanel.Location = new System.Drawing.Point(0, 0);
            this.RootPanel.Name = "RootPanel";
            this.RootPanel.RowCount = 4;
            this.RootPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.RootPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            this.RootPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            this.RootPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.RootPanel.Size = new System.Drawing.Size(310, 75);
            this.RootPanel.TabIndex = 0;
            // 
            // HighLowPanel
            // 
            this.HighLowPanel.Controls.Add(this.HighRatePictureBox);
            this.HighLowPanel.Controls.Add(this.HighRateLabel);
            this.HighLowPanel.Controls.Add(this.LowRatePictureBox);
            this.HighLowPanel.Controls.Add(this.LowRateLabel);
            this.HighLowPanel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.HighLowPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.HighLowPanel.Location = new System.Drawing.Point(226, 20);
            this.HighLowPanel.Margin = new System.Windows.Forms.Padding(0);
            this.HighLowPanel.Name = "HighLowPanel";
            this.RootPanel.SetRowSpan(this.HighLowPanel, 2);
            this.HighLowPanel.Size = new System.Drawing.Size(69, 38);
            this.HighLowPanel.TabIndex = 7;
            // 
            // HighRatePictureBox
            // 
            this.HighRatePictureBox.Image = global::Cube.Services.App.Fx.Browser.Properties.Resources.MarkHighDark;
            this.HighRatePictureBox.Location = new System.Drawing.Point(4, 7);
            this.HighRatePictureBox.Margin = new System.Windows.Forms.Padding(4, 7, 0, 0);
            this.HighRatePictureBox.Name = "HighRatePictureBox";
            this.HighRatePictureBox.Size = new System.Drawing.Size(11, 11);
            this.HighRatePictureBox.TabIndex = 0;
            this.HighRatePictureBox.TabStop = false;
            // 
            // HighRateLabel
            // 
            this.HighLowPanel.SetFlowBreak(this.HighRateLabel, true);
            this.HighRateLabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.HighRateLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.HighRateLabel.Location = new System.Drawing.Point(15, 4);
            this.HighRateLabel.Margin = new System.Windows.Forms.Padding(0);
            this.HighRateLabel.Name = "HighRateLabel";
            this.HighRateLabel.Size = new System.Drawing.Size(54, 19);
            this.HighRateLabel.TabIndex = 1;
            this.HighRateLabel.Text = "000.000";
            // 
            // LowRatePictureBox
            // 
            this.LowRatePictureBox.Image = global::Cube.Services.App.Fx.Browser.Properties.Resources.MarkLowDark;
            this.LowRatePictureBox.Location = new System.Drawing.Point(4, 22);
            this.LowRatePictureBox.Margin = new System.Windows.Forms.Padding(4, 3, 0, 0);
            this.LowRatePictureBox.Name = "LowRatePictureBox";
            this.LowRatePictureBox.Size = new System.Drawing.Size(11, 11);
            this.LowRatePictureBox.TabIndex = 2;
            this.LowRatePictureBox.TabStop = false;
            // 
            // LowRateLabel
            // 
            this.LowRateLabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.LowRateLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.LowRateLabel.Location = new System.Drawing.Point(15, 19);
            this.LowRateLabel.Margin = new System.Windows.Forms.Padding(0);
            this.LowRateLabel.Name = "LowRateLabel";
            this.LowRateLabel.Size = new System.Drawing.Size(54, 19);
            this.LowRateLabel.TabIndex = 3;
            this.LowRateLabel.Text = "000.000";
            // 
            // PairLabel
            // 
            this.PairLabel.AutoEllipsis = true;
            this.PairLabel.AutoSize = true;
            this.RootPanel.SetColumnSpan(this.PairLabel, 2);
            this.PairLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PairLabel.Font = new System.Drawing.Font("Meiryo UI", 10F, System.Drawing.FontStyle.Bold);
            this.PairLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(179)))), ((int)(((byte)(179)))));
            this.PairLabel.Location = new System.Drawing.Point(5, 58);
            this.PairLabel.Margin = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.PairLabel.Name = "PairLabel";
            this.PairLabel.Size = new System.Drawing.Size(172, 17);
            this.PairLabel.TabIndex = 9;
            this.PairLabel.Text = "不明";
            // 
            // PairPanel
            // 
            this.PairPanel.BackColor = System.Drawing.Color.Black;
            this.PairPanel.Controls.Add(this.BaseCurrencyPictureBox);
            this.PairPanel.Controls.Add(this.QuoteCurrencyPictureBox);
            this.PairPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PairPanel.Location = new System.Drawing.Point(8, 28);
            this.PairPanel.Margin = new System.Windows.Forms.Padding(8, 8, 1, 1);
            this.PairPanel.Name = "PairPanel";
            this.RootPanel.SetRowSpan(this.PairPanel, 2);
            this.PairPanel.Size = new System.Drawing.Size(57, 29);
            this.PairPanel.TabIndex = 14;
            // 
            // BaseCurrencyPictureBox
            // 
            this.BaseCurrencyPictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BaseCurrencyPictureBox.Image = global::Cube.Services.App.Fx.Browser.Properties.Resources.FlagUnknown;
            this.BaseCurrencyPictureBox.Location = new System.Drawing.Point(0, 0);
            this.BaseCurrencyPictureBox.Margin = new System.Windows.Forms.Padding(0);
            this.BaseCurrencyPictureBox.Name = "BaseCurrencyPictureBox";
            this.BaseCurrencyPictureBox.Size = new System.Drawing.Size(28, 28);
            this.BaseCurrencyPictureBox.TabIndex = 17;
            this.BaseCurrencyPictureBox.TabStop = false;
            // 
            // QuoteCurrencyPictureBox
            // 
            this.QuoteCurrencyPictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.QuoteCurrencyPictureBox.Image = global::Cube.Services.App.Fx.Browser.Properties.Resources.FlagUnknown;
            this.QuoteCurrencyPictureBox.Location = new System.Drawing.Point(28, 0);
            this.QuoteCurrencyPictureBox.Margin = new System.Windows.Forms.Padding(0);
            this.QuoteCurrencyPictureBox.Name = "QuoteCurrencyPictureBox";
            this.QuoteCurrencyPictureBox.Size = new System.Drawing.Size(28, 28);
            this.QuoteCurrencyPictureBox.TabIndex = 18;
            this.QuoteCurrencyPictureBox.TabStop = false;
            // 
            // DeltaLabel
            // 
            this.DeltaLabel.AutoSize = true;
            this.DeltaLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.DeltaLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DeltaLabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.DeltaLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(210)))), ((int)(((byte)(255)))));
            this.DeltaLabel.Location = new System.Drawing.Point(177, 20);
            this.DeltaLabel.Margin = new System.Windows.Forms.Padding(0);
            this.DeltaLabel.Name = "DeltaLabel";
            this.RootPanel.SetRowSpan(this.DeltaLabel, 2);
            this.DeltaLabel.Size = new System.Drawing.Size(49, 38);
            this.DeltaLabel.TabIndex = 16;
            this.DeltaLabel.Text = "+0.000";
            this.DeltaLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // NextButton
            // 
            this.NextButton.Content = "";
            this.NextButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.NextButton.FlatAppearance.BorderSize = 0;
            this.NextButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.NextButton.Image = null;
            this.NextButton.Location = new System.Drawing.Point(295, 20);
            this.NextButton.Margin = new System.Windows.Forms.Padding(0);
            this.NextButton.Name = "NextButton";
            this.RootPanel.SetRowSpan(this.NextButton, 3);
            this.NextButton.Size = new System.Drawing.Size(15, 55);
            this.NextButton.Styles.MouseDownStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(36)))), ((int)(((byte)(36)))));
            this.NextButton.Styles.MouseOverStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this.NextButton.Styles.MouseOverStyle.Image = global::Cube.Services.App.Fx.Browser.Properties.Resources.ButtonNextHover;
            this.NextButton.Styles.NormalStyle.BorderSize = 0;
            this.NextButton.Styles.NormalStyle.Image = global::Cube.Services.App.Fx.Browser.Properties.Resources.ButtonNext;
            this.NextButton.TabIndex = 17;
            this.NextButton.UseVisualStyleBackColor = true;
            // 
            // RateLabel
            // 
            this.RateLabel.AutoSize = true;
            this.RateLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.RateLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RateLabel.Font = new System.Drawing.Font("Impact", 24F);
            this.RateLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.RateLabel.Location = new System.Drawing.Point(69, 20);
            this.RateLabel.Name = "RateLabel";
            this.RootPanel.SetRowSpan(this.RateLabel, 2);
            this.RateLabel.Size = new System.Drawing.Size(105, 38);
            this.RateLabel.TabIndex = 18;
            this.RateLabel.Text = "000.000";
            this.RateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // HeaderCaptionControl
            // 
            this.HeaderCaptionControl.Active = true;
            this.HeaderCaptionControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this.RootPanel.SetColumnSpan(this.HeaderCaptionControl, 5);
            this.HeaderCaptionControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.HeaderCaptionControl.Location = new System.Drawing.Point(0, 0);
            this.HeaderCaptionControl.Margin = new System.Windows.Forms.Padding(0);
            this.HeaderCaptionControl.Name = "HeaderCaptionControl";
            this.HeaderCaptionControl.Size = new System.Drawing.Size(310, 20);
            this.HeaderCaptionControl.TabIndex = 19;
            this.HeaderCaptionControl.WindowState = System.Windows.Forms.FormWindowState.Normal;
            // 
            // UpdatePanel
            // 
            this.RootPanel.SetColumnSpan(this.UpdatePanel, 2);
            this.UpdatePanel.Controls.Add(this.UpdateButton);
            this.UpdatePanel.Controls.Add(this.UpdateTimeLabel);
            this.UpdatePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.UpdatePanel.Location = new System.Drawing.Point(177, 58);
            this.UpdatePanel.Margin = new System.Windows.Forms.Padding(0);
            this.UpdatePanel.Name = "UpdatePanel";
            this.UpdatePanel.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.UpdatePanel.Size = new System.Drawing.Size(118, 17);
            this.UpdatePanel.TabIndex = 20;
            // 
            // UpdateButton
            // 
            this.UpdateButton.Content = "";
            this.UpdateButton.FlatAppearance.BorderSize = 0;
            this.UpdateButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.UpdateButton.Image = null;
            this.UpdateButton.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.UpdateButton.Location = new System.Drawing.Point(98, 0);
            this.UpdateButton.Margin = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.UpdateButton.Name = "UpdateButton";
            this.UpdateButton.Padding = new System.Windows.Forms.Padding(1, 0, 0, 2);
            this.UpdateButton.Size = new System.Drawing.Size(16, 16);
            this.UpdateButton.Styles.MouseDownStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(36)))), ((int)(((byte)(36)))));
            this.UpdateButton.Styles.MouseOverStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this.UpdateButton.Styles.MouseOverStyle.Image = global::Cube.Services.App.Fx.Browser.Properties.Resources.ButtonUpdateHover;
            this.UpdateButton.Styles.NormalStyle.BorderSize = 0;
            this.UpdateButton.Styles.NormalStyle.Image = global::Cube.Services.App.Fx.Browser.Properties.Resources.ButtonUpdate;
            this.UpdateButton.TabIndex = 12;
            this.UpdateButton.Text = "button1";
            this.UpdateButton.UseVisualStyleBackColor = true;
            // 
            // UpdateTimeLabel
            // 
            this.UpdateTimeLabel.Font = new System.Drawing.Font("Meiryo UI", 10F, System.Drawing.FontStyle.Bold);
            this.UpdateTimeLabel.ForeColor = System.Drawing.Color.Gray;
            this.UpdateTimeLabel.Location = new System.Drawing.Point(12, 0);
            this.UpdateTimeLabel.Margin = new System.Windows.Forms.Padding(0);
            this.UpdateTimeLabel.Name = "UpdateTimeLabel";
            this.UpdateTimeLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.UpdateTimeLabel.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.UpdateTimeLabel.Size = new System.Drawing.Size(86, 19);
            this.UpdateTimeLabel.TabIndex = 11;
            this.UpdateTimeLabel.Text = "16:52:24 更新";
            this.UpdateTimeLabel.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // MainForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.ClientSize = new System.Drawing.Size(310, 75);
            this.Controls.Add(this.RootPanel);
            this.CornerRadius = 5;
            this.Font = new System.Drawing.Font("Meiryo UI", 12F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.ShowIcon = false;
            this.Sizable = false;
            this.Text = "CubeFX";
            this.RootPanel.ResumeLayout(false);
            this.RootPanel.PerformLayout();
            this.HighLowPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.HighRatePictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LowRatePictureBox)).EndInit();
            this.PairPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BaseCurrencyPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.QuoteCurrencyPictureBox)).EndInit();
            this.UpdatePanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #region Fields
        /// <summary>
        /// Created in InitializeToolTip; Update(FxRate) later changes the flag tips on it.
        /// </summary>
        private ToolTip _tips;
        /// <summary>
        /// Created in InitializeTasktray and read by Notify, Update(FxRate) and the FormClosed
        /// handler.
        /// </summary>
        private NotifyIcon _tray;

        /// <summary>
        /// Only disposed when not null.
        /// </summary>
        private IContainer components;
        private Cube.Forms.TableLayoutPanel RootPanel;
        private Cube.Forms.FlowLayoutPanel HighLowPanel;
        private System.Windows.Forms.FlowLayoutPanel PairPanel;
        private PictureBox BaseCurrencyPictureBox;
        private PictureBox QuoteCurrencyPictureBox;
        private PictureBox HighRatePictureBox;
        private PictureBox LowRatePictureBox;
        private Label PairLabel;
        private Label RateLabel;
        private Label HighRateLabel;
        private Label DeltaLabel;
        private FlatButton NextButton;
        private CustomCaptionControl HeaderCaptionControl;
        private System.Windows.Forms.FlowLayoutPanel UpdatePanel;
        private Label UpdateTimeLabel;
        private FlatButton UpdateButton;
        private Label LowRateLabel;

        #endregion
    }
}
