/* Stand-in for the maker's Cube.Net library: network options and the HTTP polling monitor that
 * the update and rate monitors share, written from the program's callers. */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Threading;

namespace Cube.Net
{
    public static class Network
    {
        /// <summary>Turns off the HTTP options that slow small requests.</summary>
        public static void DisableOptions()
        {
            ServicePointManager.Expect100Continue = false;
            ServicePointManager.UseNagleAlgorithm = false;
        }
    }
}

namespace Cube.Net.Http
{
    /// <summary>Reads Uri every Interval and hands each converted value to the subscribers.</summary>
    public class HttpMonitor<T>
    {
        public HttpMonitor(Func<string, T> convert)
        {
            _convert = convert;
            _timer = new Timer(_ => Fetch());
        }

        public Uri Uri { get; set; }
        public TimeSpan Interval { get; set; } = TimeSpan.FromMinutes(1);
        public TimerState State { get; private set; } = TimerState.Stop;

        public void Start() => Start(TimeSpan.Zero);

        public void Start(TimeSpan delay)
        {
            if (State == TimerState.Run) return;
            State = TimerState.Run;
            _timer.Change(delay, Interval);
        }

        public void Stop()
        {
            State = TimerState.Stop;
            _timer.Change(Timeout.Infinite, Timeout.Infinite);
        }

        /// <summary>Reads now, and counts the next Interval from now while running.</summary>
        public void Reset()
        {
            if (State == TimerState.Run) _timer.Change(TimeSpan.Zero, Interval);
            else ThreadPool.QueueUserWorkItem(_ => Fetch());
        }

        public void Subscribe(Action<Uri, T> handler) { lock (_handlers) _handlers.Add(handler); }

        private void Fetch()
        {
            T value;
            try
            {
                using (var client = new WebClient { Encoding = Encoding.UTF8 }) value = _convert(client.DownloadString(Uri));
            }
            catch (WebException e)
            {
                Console.Error.WriteLine($"{Uri}: {e.Message}");
                return;
            }
            Action<Uri, T>[] handlers;
            lock (_handlers) handlers = _handlers.ToArray();
            foreach (var handler in handlers) handler(Uri, value);
        }

        private readonly Func<string, T> _convert;
        private readonly Timer _timer;
        private readonly List<Action<Uri, T>> _handlers = new List<Action<Uri, T>>();
    }
}
