/* Stand-in for the maker's Cube.Services.Fx library: foreign-exchange rates read from the FX rate
 * service, whose address is the FxServiceUri setting of the program's config file, written from
 * the program's callers. */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.Linq;
using Cube.Net.Http;

namespace Cube.Services.Fx
{
    public enum Currency { Unknown, USD, JPY, EUR, GBP, AUD, NZD, CAD, CHF, CNY, ZAR, KRW, TRY, HKD }

    public class FxRate
    {
        public Currency BaseCurrency { get; set; }
        public Currency QuoteCurrency { get; set; }
        public double Price { get; set; }
        public double High { get; set; }
        public double Low { get; set; }
        public double Open { get; set; }
        public DateTime Time { get; set; }
    }

    /// <summary>Reads all rates every minute or when asked.</summary>
    public class FxRateMonitor : HttpMonitor<IList<FxRate>>
    {
        public FxRateMonitor() : base(Parse)
        {
            Uri = new Uri(ConfigurationManager.AppSettings["FxServiceUri"]);
        }

        /// <summary>
        /// One line a pair: the pair (like USDJPY), price, high, low, opening rate and time,
        /// separated by tabs.
        /// </summary>
        private static IList<FxRate> Parse(string src) => src
            .Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)
            .Select(line => line.Split('\t'))
            .Select(i => new FxRate
            {
                BaseCurrency  = ToCurrency(i[0].Substring(0, 3)),
                QuoteCurrency = ToCurrency(i[0].Substring(3, 3)),
                Price = double.Parse(i[1], CultureInfo.InvariantCulture),
                High  = double.Parse(i[2], CultureInfo.InvariantCulture),
                Low   = double.Parse(i[3], CultureInfo.InvariantCulture),
                Open  = double.Parse(i[4], CultureInfo.InvariantCulture),
                Time  = DateTime.Parse(i[5], CultureInfo.InvariantCulture),
            }).ToList();

        private static Currency ToCurrency(string src) =>
            Enum.TryParse(src, true, out Currency dest) ? dest : Currency.Unknown;
    }
}
