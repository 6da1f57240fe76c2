using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Cube.Services.StandIn;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Cube.Services.App.Fx.Browser.Tests
{
    /// <summary>The stand-in services on the address of the tests' App.config, with data files of their own.</summary>
    public static class Services
    {
        public static readonly string Folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "cyvobex-tests")).FullName;

        static Services() { new StandInServer("http://127.0.0.1:8761/", Folder).Start(); }

        public static void Reset()
        {
            Quotes("2026-12-13T09:00:00,USDJPY,151.000", "2026-12-13T16:52:24,USDJPY,151.432",
                   "2026-12-13T09:00:00,EURJPY,163.500", "2026-12-13T09:00:00,EURUSD,1.08345");
            File.Delete(Path.Combine(Folder, "updates.csv"));
        }

        public static void Quotes(params string[] lines) => File.WriteAllLines(Path.Combine(Folder, "quotes.csv"), lines);

        public static void Newest(string product, string version) => File.WriteAllText(Path.Combine(Folder, "updates.csv"),
            $"{product},{version},http://127.0.0.1:8761/news,新しいバージョンがあります\n");
    }

    /// <summary>Gives each test a settings key of its own and removes it afterwards.</summary>
    public abstract class SettingsTestBase : IDisposable
    {
        protected SettingsTestBase() { Services.Reset(); }

        protected string Product { get; } = "CyvoBexTest" + Guid.NewGuid().ToString("N");
        protected string Key => $@"Software\ZennoNia\{Product}";

        protected SettingsFolder Folder(Action<Settings> setup = null)
        {
            var src = new SettingsFolder(Product) { AutoSave = false };
            src.Load();
            src.Value.Currency.EurJpy = src.Value.Currency.AudJpy = src.Value.Currency.GbpJpy = false;
            setup?.Invoke(src.Value);
            src.Save();
            return new SettingsFolder(Product);
        }

        protected object Saved(string name) { using (var k = Registry.CurrentUser.OpenSubKey(Key)) return k?.GetValue(name); }

        public static bool WaitFor(Func<bool> condition, int milliseconds = 5000)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > milliseconds) return false;
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }

        public virtual void Dispose()
        {
            Registry.CurrentUser.DeleteSubKeyTree(Key, false);
            new SettingsFolder(Product).Startup.Enabled = false;
        }
    }
}
