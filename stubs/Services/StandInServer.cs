/* Stand-in for the FX rate service and the update-message service: a small HTTP server on this
 * machine that computes its answers from the data files quotes.csv and updates.csv, which are
 * read afresh on each request so that edits apply at once.
 *
 *   GET /rates                     one line a pair: PAIR, price, high, low, open, time (tabs)
 *   GET /updates?product=&version= one line: notify, link, text (tabs)
 *   GET /{pair} or /               the pair's page (all pairs on the top page), as plain text
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

namespace Cube.Services.StandIn
{
    public class StandInServer
    {
        public StandInServer(string prefix, string folder)
        {
            _folder = folder;
            _listener.Prefixes.Add(prefix);
        }

        public void Start()
        {
            _listener.Start();
            new Thread(() => { while (_listener.IsListening) Serve(); }) { IsBackground = true }.Start();
        }

        public void Stop() => _listener.Close();

        private void Serve()
        {
            HttpListenerContext context;
            try { context = _listener.GetContext(); }
            catch (Exception) { return; }

            var path = context.Request.Url.AbsolutePath.Trim('/').ToUpperInvariant();
            var status = 200;
            string body;
            try
            {
                if (path == "RATES") body = Rates(string.Empty);
                else if (path == "UPDATES") body = Update(context.Request.QueryString["product"], context.Request.QueryString["version"]);
                else body = Rates(path);
            }
            catch (Exception e) { status = 500; body = e.Message; }
            if (body == null) { status = 404; body = "not found"; }

            var bytes = Encoding.UTF8.GetBytes(body);
            context.Response.StatusCode = status;
            context.Response.ContentType = "text/plain; charset=utf-8";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        /// <summary>Lines of quotes.csv: time, pair, rate.</summary>
        private string Rates(string pair)
        {
            var lines = Read("quotes.csv")
                .Select(i => new
                {
                    Time = DateTime.Parse(i[0], CultureInfo.InvariantCulture),
                    Pair = i[1].ToUpperInvariant(),
                    Rate = double.Parse(i[2], CultureInfo.InvariantCulture),
                })
                .Where(q => pair.Length == 0 || q.Pair == pair)
                .GroupBy(q => q.Pair)
                .Select(g =>
                {
                    var quotes = g.OrderBy(q => q.Time).ToList();
                    var last = quotes.Last();
                    return string.Join("\t", g.Key, Number(last.Rate), Number(quotes.Max(q => q.Rate)),
                        Number(quotes.Min(q => q.Rate)), Number(quotes.First().Rate), last.Time.ToString("s"));
                }).ToList();
            return lines.Count > 0 || pair.Length == 0 ? string.Join("\n", lines) : null;
        }

        /// <summary>Lines of updates.csv: product, newest version, link, text.</summary>
        private string Update(string product, string version)
        {
            var newest = Read("updates.csv").FirstOrDefault(i => string.Equals(i[0], product, StringComparison.OrdinalIgnoreCase));
            if (newest == null) return null;
            var notify = Version.Parse(version) < Version.Parse(newest[1]);
            return string.Join("\t", notify, newest[2], newest[3]);
        }

        private string[][] Read(string name) => File.ReadAllLines(Path.Combine(_folder, name), Encoding.UTF8)
            .Where(l => l.Trim().Length > 0 && !l.StartsWith("#"))
            .Select(l => l.Split(new[] { ',' }, 4).Select(s => s.Trim()).ToArray())
            .ToArray();

        private static string Number(double src) => src.ToString("R", CultureInfo.InvariantCulture);

        private readonly string _folder;
        private readonly HttpListener _listener = new HttpListener();
    }
}
