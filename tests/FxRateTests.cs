using System;
using System.Collections.Generic;
using System.Linq;
using Cube.Services.Fx;
using Xunit;

namespace Cube.Services.App.Fx.Browser.Tests
{
    public class FxRateTests : SettingsTestBase
    {
        [Fact]
        public void Rotate_ShowsEnabledPairsInTurnAndNextAtOnce()
        {
            var settings = Folder(s => s.Interval = 1);
            settings.Load();
            var model = new FxRateFacade(settings);
            var seen = new List<string>();
            model.PropertyChanged += (s, e) => { lock (seen) seen.Add(model.Value.GetPairName()); };

            model.Start();
            Assert.True(WaitFor(() => { lock (seen) return seen.Count >= 3; }));
            lock (seen) Assert.Equal(new[] { "USD/JPY", "EUR/USD", "USD/JPY" }, seen.Take(3));

            var before = model.Value.GetPairName();
            model.Next();
            Assert.NotEqual(before, model.Value.GetPairName());
        }

        [Fact]
        public void Converter_FormatsByQuoteCurrencyAndDirection()
        {
            var fall = new FxRate
            {
                BaseCurrency = Currency.USD, QuoteCurrency = Currency.JPY,
                Price = 151.4321, Open = 151.5, High = 152, Low = 150.25, Time = new DateTime(2026, 12, 13, 16, 52, 24),
            };
            Assert.Equal("USD/JPY", fall.GetPairName());
            Assert.Equal(new[] { "151.432", "152.000", "150.250", "-0.068" },
                new[] { fall.GetCurrentRate(), fall.GetHighRate(), fall.GetLowRate(), fall.GetDelta() });
            Assert.Equal(ThemeType.Dark.GetTheme().NegativeColor, fall.GetDeltaColor(ThemeType.Dark));
            Assert.Equal("16:52:24 更新", fall.GetUpdateTime());

            var rise = new FxRate { BaseCurrency = Currency.EUR, QuoteCurrency = Currency.USD, Price = 1.08345, Open = 1.08 };
            Assert.Equal("1.08345", rise.GetCurrentRate());
            Assert.Equal("+0.00345", rise.GetDelta());
            Assert.Equal(ThemeType.Light.GetTheme().PositiveColor, rise.GetDeltaColor(ThemeType.Light));

            Assert.Equal(new Uri("http://127.0.0.1:8761/eurusd"), rise.GetLink());
            Assert.Equal(new Uri("http://127.0.0.1:8761/"), FxRateConverter.GetLink(null));
        }
    }
}
