/* Stand-in for the maker's Cube.Services.Updates library: asks the update-message service, whose
 * address is the UpdateServiceUri setting of the program's config file, written from the
 * program's callers. */
using System;
using System.Configuration;
using Cube.Net.Http;
using Cube.Settings;

namespace Cube.Services.Updates
{
    public class UpdateMessage
    {
        public bool Notify { get; set; }
        public string Text { get; set; }
        public Uri Uri { get; set; }
    }

    /// <summary>Asks the service once a day whether a newer version of the product exists.</summary>
    public class UpdateMessageMonitor : HttpMonitor<UpdateMessage>
    {
        public UpdateMessageMonitor(string product, SoftwareVersion version) : base(Parse)
        {
            Interval = TimeSpan.FromDays(1);
            Uri = new Uri(ConfigurationManager.AppSettings["UpdateServiceUri"] +
                $"?product={Uri.EscapeDataString(product)}&version={Uri.EscapeDataString(version.ToString())}");
        }

        /// <summary>The answer is one line: notify, link and text, separated by tabs.</summary>
        private static UpdateMessage Parse(string src)
        {
            var items = src.TrimEnd('\r', '\n').Split(new[] { '\t' }, 3);
            if (items.Length < 3) return null;
            return new UpdateMessage { Notify = bool.Parse(items[0]), Uri = new Uri(items[1]), Text = items[2] };
        }
    }
}
