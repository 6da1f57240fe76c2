/*
 * Settings dialog that edits a SettingsViewModel through two-way data bindings and commits only on
 * OK. Check boxes and the interval spinner are bound with OnPropertyChanged, so each change
 * reaches the view model at once. The theme radio buttons are wired by hand, and one check box per
 * boolean property of CurrencySettingsViewModel is created at run time. OK calls vm.Update and
 * closes; every other way out closes without Update.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Cube.Services.App.Fx.Browser
{
    /* ********************************************************************* */
    ///
    /// SettingsForm
    ///
    /// <summary>
    /// 設定画面を表すクラスです。
    /// </summary>
    ///
    /* ********************************************************************* */
    public class SettingsForm : Form
    {
        #region Constructors

        /* ----------------------------------------------------------------- */
        ///
        /// SettingsForm
        ///
        /// <summary>
        /// オブジェクトを初期化します。
        /// </summary>
        ///
        /// <param name="vm">ViewModel</param>
        ///
        /* ----------------------------------------------------------------- */
        public SettingsForm(SettingsViewModel vm)
        {
            // The designer controls must exist before the bindings below use them.
            InitializeComponent();

            VersionLabel.Text = vm.Version;
            Bind(CheckUpdateCheckBox,   vm, nameof(vm.CheckUpdate));
            Bind(ShowInTaskbarCheckBox, vm, nameof(vm.ShowInTaskbar));
            Bind(TopMostCheckBox,       vm, nameof(vm.TopMost));
            Bind(StartupCheckBox,       vm, nameof(vm.Startup));
            // The designer limits the spinner to 1 to 3600 seconds; its default of 20 is replaced
            // by the view model's Interval once the binding is active.
            IntervalNumericUpDown.DataBindings.Add(nameof(NumericUpDown.Value), vm, nameof(vm.Interval),
                false, DataSourceUpdateMode.OnPropertyChanged);

            // Set before the handlers below are attached, so these initial values do not write
            // back to vm.Theme.
            DarkRadioButton.Checked  = vm.Theme == ThemeType.Dark;
            LightRadioButton.Checked = vm.Theme == ThemeType.Light;
            // Selecting one radio button fires CheckedChanged on both, and the Checked test lets
            // only the newly selected one write the theme.
            DarkRadioButton.CheckedChanged  += (s, e) => { if (DarkRadioButton.Checked) vm.Theme = ThemeType.Dark; };
            LightRadioButton.CheckedChanged += (s, e) => { if (LightRadioButton.Checked) vm.Theme = ThemeType.Light; };

            // One check box per currency pair, in the order CurrencySettingsViewModel declares them.
            foreach (var name in typeof(CurrencySettingsViewModel).GetProperties()
                                 .Where(p => p.PropertyType == typeof(bool)).Select(p => p.Name))
            {
                // The label splits the property name after three characters and upper-cases it, so
                // a name like UsdJpy shows as USD/JPY; names must be two three-letter codes.
                var box = new CheckBox
                {
                    Name  = $"{name}CheckBox",
                    Text  = $"{name.Substring(0, 3)}/{name.Substring(3)}".ToUpper(),
                    Size   = new Size(85, 22),
                    Margin = new Padding(3, 0, 0, 0),
                };
                // Each box takes 88 pixels across (85 plus a 3-pixel left margin) and 22 down. So
                // the 364 by 170 panel fits four per row and seven rows, 28 boxes, before later
                // ones fall outside it.
                CurrencyPanel.Controls.Add(box);
                // Bound to vm.Currency rather than vm, since that object owns these properties;
                // the binding resolves them by name.
                Bind(box, vm.Currency, name);
            }

            // Update runs before Close, so only OK commits. Enter triggers this button through
            // AcceptButton, while Esc, Cancel and the close box all skip Update.
            ApplyButton.Click  += (s, e) => { vm.Update(); Close(); };
            DiscardButton.Click += (s, e) => Close();
        }

        #endregion

        #region Methods

        /* ----------------------------------------------------------------- */
        ///
        /// Bind
        ///
        /// <summary>
        /// チェックボックスを指定されたプロパティと関連付けます。
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        private static void Bind(CheckBox src, object data, string name) =>
            src.DataBindings.Add(nameof(CheckBox.Checked), data, name, false, DataSourceUpdateMode.OnPropertyChanged);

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
            if (disposing && (components != null)) components.Dispose();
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
            this.VersionLabel = new System.Windows.Forms.Label();
            this.GeneralGroupBox = new System.Windows.Forms.GroupBox();
            this.CheckUpdateCheckBox = new System.Windows.Forms.CheckBox();
            this.ShowInTaskbarCheckBox = new System.Windows.Forms.CheckBox();
            this.TopMostCheckBox = new System.Windows.Forms.CheckBox();
            this.StartupCheckBox = new System.Windows.Forms.CheckBox();
            this.IntervalLabel = new System.Windows.Forms.Label();
            this.IntervalNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.ThemeLabel = new System.Windows.Forms.Label();
            this.DarkRadioButton = new System.Windows.Forms.RadioButton();
            this.LightRadioButton = new System.Windows.Forms.RadioButton();
            this.CurrencyGroupBox = new System.Windows.Forms.GroupBox();
            this.CurrencyPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.ApplyButton = new System.Windows.Forms.Button();
            this.DiscardButton = new System.Windows.Forms.Button();
            this.GeneralGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.IntervalNumericUpDown)).BeginInit();
            this.CurrencyGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // VersionLabel
            // 
            this.VersionLabel.AutoSize = true;
            this.VersionLabel.Location = new System.Drawing.Point(12, 12);
            this.VersionLabel.Name = "VersionLabel";
            this.VersionLabel.TabIndex = 0;
            this.VersionLabel.Text = "Version";
            // 
            // GeneralGroupBox
            // 
            this.GeneralGroupBox.Controls.Add(this.CheckUpdateCheckBox);
            this.GeneralGroupBox.Controls.Add(this.ShowInTaskbarCheckBox);
            this.GeneralGroupBox.Controls.Add(this.TopMostCheckBox);
            this.GeneralGroupBox.Controls.Add(this.StartupCheckBox);
            this.GeneralGroupBox.Controls.Add(this.IntervalLabel);
            this.GeneralGroupBox.Controls.Add(this.IntervalNumericUpDown);
            this.GeneralGroupBox.Controls.Add(this.ThemeLabel);
            this.GeneralGroupBox.Controls.Add(this.DarkRadioButton);
            this.GeneralGroupBox.Controls.Add(this.LightRadioButton);
            this.GeneralGroupBox.Location = new System.Drawing.Point(12, 36);
            this.GeneralGroupBox.Name = "GeneralGroupBox";
            this.GeneralGroupBox.Size = new System.Drawing.Size(376, 160);
            this.GeneralGroupBox.TabIndex = 1;
            this.GeneralGroupBox.Text = "一般";
            // 
            // CheckUpdateCheckBox
            // 
            this.CheckUpdateCheckBox.AutoSize = true;
            this.CheckUpdateCheckBox.Location = new System.Drawing.Point(12, 22);
            this.CheckUpdateCheckBox.Name = "CheckUpdateCheckBox";
            this.CheckUpdateCheckBox.TabIndex = 0;
            this.CheckUpdateCheckBox.Text = "最新バージョンを確認する";
            // 
            // ShowInTaskbarCheckBox
            // 
            this.ShowInTaskbarCheckBox.AutoSize = true;
            this.ShowInTaskbarCheckBox.Location = new System.Drawing.Point(12, 46);
            this.ShowInTaskbarCheckBox.Name = "ShowInTaskbarCheckBox";
            this.ShowInTaskbarCheckBox.TabIndex = 1;
            this.ShowInTaskbarCheckBox.Text = "タスクバーに表示する";
            // 
            // TopMostCheckBox
            // 
            this.TopMostCheckBox.AutoSize = true;
            this.TopMostCheckBox.Location = new System.Drawing.Point(12, 70);
            this.TopMostCheckBox.Name = "TopMostCheckBox";
            this.TopMostCheckBox.TabIndex = 2;
            this.TopMostCheckBox.Text = "常に最前面に表示する";
            // 
            // StartupCheckBox
            // 
            this.StartupCheckBox.AutoSize = true;
            this.StartupCheckBox.Location = new System.Drawing.Point(12, 94);
            this.StartupCheckBox.Name = "StartupCheckBox";
            this.StartupCheckBox.TabIndex = 3;
            this.StartupCheckBox.Text = "コンピュータの起動時に実行する";
            // 
            // IntervalLabel
            // 
            this.IntervalLabel.AutoSize = true;
            this.IntervalLabel.Location = new System.Drawing.Point(12, 126);
            this.IntervalLabel.Name = "IntervalLabel";
            this.IntervalLabel.TabIndex = 4;
            this.IntervalLabel.Text = "切り替え間隔 (秒)";
            // 
            // IntervalNumericUpDown
            // 
            this.IntervalNumericUpDown.Location = new System.Drawing.Point(130, 122);
            this.IntervalNumericUpDown.Maximum = new decimal(new int[] { 3600, 0, 0, 0 });
            this.IntervalNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.IntervalNumericUpDown.Name = "IntervalNumericUpDown";
            this.IntervalNumericUpDown.Size = new System.Drawing.Size(60, 23);
            this.IntervalNumericUpDown.TabIndex = 5;
            this.IntervalNumericUpDown.Value = new decimal(new int[] { 20, 0, 0, 0 });
            // 
            // ThemeLabel
            // 
            this.ThemeLabel.AutoSize = true;
            this.ThemeLabel.Location = new System.Drawing.Point(198, 126);
            this.ThemeLabel.Name = "ThemeLabel";
            this.ThemeLabel.TabIndex = 6;
            this.ThemeLabel.Text = "テーマ";
            // 
            // DarkRadioButton
            // 
            this.DarkRadioButton.Location = new System.Drawing.Point(240, 122);
            this.DarkRadioButton.Size = new System.Drawing.Size(64, 24);
            this.DarkRadioButton.Name = "DarkRadioButton";
            this.DarkRadioButton.TabIndex = 7;
            this.DarkRadioButton.Text = "ダーク";
            // 
            // LightRadioButton
            // 
            this.LightRadioButton.Location = new System.Drawing.Point(306, 122);
            this.LightRadioButton.Size = new System.Drawing.Size(64, 24);
            this.LightRadioButton.Name = "LightRadioButton";
            this.LightRadioButton.TabIndex = 8;
            this.LightRadioButton.Text = "ライト";
            // 
            // CurrencyGroupBox
            // 
            this.CurrencyGroupBox.Controls.Add(this.CurrencyPanel);
            this.CurrencyGroupBox.Location = new System.Drawing.Point(12, 202);
            this.CurrencyGroupBox.Name = "CurrencyGroupBox";
            this.CurrencyGroupBox.Size = new System.Drawing.Size(376, 196);
            this.CurrencyGroupBox.TabIndex = 2;
            this.CurrencyGroupBox.Text = "通貨ペア";
            // 
            // CurrencyPanel
            // 
            this.CurrencyPanel.Location = new System.Drawing.Point(6, 20);
            this.CurrencyPanel.Name = "CurrencyPanel";
            this.CurrencyPanel.Size = new System.Drawing.Size(364, 170);
            this.CurrencyPanel.TabIndex = 0;
            // 
            // ApplyButton
            // 
            this.ApplyButton.Location = new System.Drawing.Point(232, 406);
            this.ApplyButton.Name = "ApplyButton";
            this.ApplyButton.Size = new System.Drawing.Size(75, 25);
            this.ApplyButton.TabIndex = 3;
            this.ApplyButton.Text = "OK";
            // 
            // DiscardButton
            // 
            this.DiscardButton.Location = new System.Drawing.Point(313, 406);
            this.DiscardButton.Name = "DiscardButton";
            this.DiscardButton.Size = new System.Drawing.Size(75, 25);
            this.DiscardButton.TabIndex = 4;
            this.DiscardButton.Text = "キャンセル";
            // 
            // SettingsForm
            // 
            this.AcceptButton = this.ApplyButton;
            this.CancelButton = this.DiscardButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(400, 442);
            this.Controls.Add(this.VersionLabel);
            this.Controls.Add(this.GeneralGroupBox);
            this.Controls.Add(this.CurrencyGroupBox);
            this.Controls.Add(this.ApplyButton);
            this.Controls.Add(this.DiscardButton);
            this.Font = new System.Drawing.Font("Meiryo UI", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "設定";
            this.GeneralGroupBox.ResumeLayout(false);
            this.GeneralGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.IntervalNumericUpDown)).EndInit();
            this.CurrencyGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Fields
        private IContainer components;
        private Label VersionLabel;
        private GroupBox GeneralGroupBox;
        private CheckBox CheckUpdateCheckBox;
        private CheckBox ShowInTaskbarCheckBox;
        private CheckBox TopMostCheckBox;
        private CheckBox StartupCheckBox;
        private Label IntervalLabel;
        private NumericUpDown IntervalNumericUpDown;
        private Label ThemeLabel;
        private RadioButton DarkRadioButton;
        private RadioButton LightRadioButton;
        private GroupBox CurrencyGroupBox;
        private FlowLayoutPanel CurrencyPanel;
        private Button ApplyButton;
        private Button DiscardButton;

        #endregion
    }
}
