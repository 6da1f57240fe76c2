using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Cube.Services.App.Fx.Browser.Tests
{
    /// <summary>The main window as Program joins it: MainForm with MainPresenter and its settings.</summary>
    public class MainTests : SettingsTestBase
    {
        private static readonly string Browsed = Path.Combine(Services.Folder, "browsed.txt");

        static MainTests()
        {
            var script = Path.Combine(Services.Folder, "browser.sh");
            File.WriteAllText(script, $"#!/bin/sh\necho \"$1\" > {Browsed}\n");
            System.Diagnostics.Process.Start("chmod", $"+x {script}").WaitForExit();
            Environment.SetEnvironmentVariable("BROWSER", script);
        }

        private static MainForm Start(SettingsFolder settings)
        {
            var view = new MainForm();
            new MainPresenter(view, settings);
            view.Show();
            return view;
        }

        private static string Browse(Action action)
        {
            File.Delete(Browsed);
            action();
            return WaitFor(() => File.Exists(Browsed) && File.ReadAllText(Browsed).Length > 0) ? File.ReadAllText(Browsed).Trim() : null;
        }

        [Fact]
        public void Start_OpensAsSaved()
        {
            var settings = Folder(s => { s.X = 123; s.Y = 45; s.TopMost = false; s.ShowInTaskbar = true; s.Theme = ThemeType.Light; });
            using (var view = Start(settings))
            {
                Assert.Equal(new Point(123, 45), view.Location);
                Assert.False(view.TopMost);
                Assert.True(view.ShowInTaskbar);
                Assert.Equal(ThemeType.Light.GetTheme().MainColor, view.BackColor);
                Assert.True(((CustomCaptionControl)view.Caption).MinimizeButton.Visible);
            }
        }

        [Fact]
        public void ShowRates_TitleHoldsPairAndRate()
        {
            using (var view = Start(Folder())) Assert.True(WaitFor(() => view.Text.StartsWith("USD/JPY 151.432 - ")), view.Text);
        }

        [Fact]
        public void Navigate_OpensPairPageAndRefreshReadsAgain()
        {
            using (var view = Start(Folder()))
            {
                Assert.True(WaitFor(() => view.Text.StartsWith("USD/JPY")));
                Assert.Equal("http://127.0.0.1:8761/usdjpy", Browse(() => view.EventHub.GetEvents().Navigate.Publish()));

                Services.Quotes("2026-12-13T17:00:00,USDJPY,152.500");
                view.EventHub.GetEvents().Update.Publish();
                Assert.True(WaitFor(() => view.Text.StartsWith("USD/JPY 152.500")), view.Text);
            }
        }

        [Fact]
        public void RememberPlace_MoveIsSavedAndRestored()
        {
            using (var view = Start(Folder())) view.Location = new Point(200, 150);

            Assert.Equal(200, Saved("X"));
            var next = new SettingsFolder(Product);
            next.Load();
            Assert.Equal(new Point(200, 150), new Point(next.Value.X, next.Value.Y));
        }

        [Fact]
        public void UpdateNotice_BalloonClickOpensLink()
        {
            Services.Newest(Product, "1.0.1");
            var settings = Folder(s => s.LastChecked = DateTime.Now.AddDays(-2));
            using (var view = Start(settings))
            {
                Assert.True(WaitFor(() => settings.Value.LastChecked > DateTime.Now.AddMinutes(-1)));
                Assert.Equal("http://127.0.0.1:8761/news", Browse(() => view.EventHub.GetEvents().Confirm.Publish()));
            }
        }

        [Fact]
        public void Settings_OkAppliesToWindowAndCancelDiscards()
        {
            var settings = Folder();
            using (var view = Start(settings))
            {
                using (var form = new SettingsForm(new SettingsViewModel(settings)))
                {
                    form.Show();
                    ((RadioButton)form.Controls.Find("LightRadioButton", true)[0]).Checked = true;
                    ((CheckBox)form.Controls.Find("TopMostCheckBox", true)[0]).Checked = false;
                    ((Button)form.Controls.Find("DiscardButton", true)[0]).PerformClick();
                }
                Assert.Equal(ThemeType.Dark, settings.Value.Theme);

                using (var form = new SettingsForm(new SettingsViewModel(settings)))
                {
                    form.Show();
                    Assert.True(((CheckBox)form.Controls.Find("UsdJpyCheckBox", true)[0]).Checked);
                    ((CheckBox)form.Controls.Find("NzdJpyCheckBox", true)[0]).Checked = true;
                    ((RadioButton)form.Controls.Find("LightRadioButton", true)[0]).Checked = true;
                    ((CheckBox)form.Controls.Find("TopMostCheckBox", true)[0]).Checked = false;
                    ((Button)form.Controls.Find("ApplyButton", true)[0]).PerformClick();
                }
                Assert.Equal(ThemeType.Light.GetTheme().MainColor, view.BackColor);
                Assert.False(view.TopMost);
                Assert.True(settings.Value.Currency.NzdJpy);
            }
        }

        [Fact]
        public void Caption_CloseButtonClosesWindow()
        {
            var closed = false;
            var view = Start(Folder());
            view.FormClosed += (s, e) => closed = true;
            ((CustomCaptionControl)view.Caption).CloseButton.PerformClick();
            Assert.True(closed);
        }
    }
}
