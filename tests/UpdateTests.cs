/*
 * Tests when UpdateMessageFacade checks for a newer version, using settings whose LastChecked is
 * moved back by a given span. A check made two days ago must produce a message with no
 * notification and refresh LastChecked. A check made one hour ago must produce no message within
 * 1.5 seconds.
 */
using System;
using System.Threading;
using Xunit;

namespace Cube.Services.App.Fx.Browser.Tests
{
    public class UpdateTests : SettingsTestBase
    {
        private UpdateMessageFacade Facade(string newest, TimeSpan since)
        {
            Services.Newest(Product, newest);
            // LastChecked is set before Load, so the facade is built over the back-dated time.
            var settings = Folder(s => s.LastChecked = DateTime.Now - since);
            settings.Load();
            return new UpdateMessageFacade(settings);
        }

        [Fact]
        public void SameVersion_AnswerIsKeptWithoutNotice()
        {
            var model = Facade("1.0.0", TimeSpan.FromDays(2));
            string notified = null;
            model.NotifyRequested += (s, e) => notified = e.Value;

            model.Start();
            // The result arrives asynchronously after Start, so the test waits until Message is
            // set.
            Assert.True(WaitFor(() => model.Message != null));
            Assert.False(model.Message.Notify);
            Assert.Null(notified);
            // The saved LastChecked must fall within the last minute, which shows the check
            // rewrote it.
            Assert.True(DateTime.Parse((string)Saved("LastChecked")) > DateTime.Now.AddMinutes(-1));
        }

        [Fact]
        public void RecentCheck_WaitsForTheRestOfTheInterval()
        {
            var model = Facade("1.0.1", TimeSpan.FromHours(1));

            model.Start();
            // With only one hour elapsed, 1.5 seconds must pass with Message still null.
            Thread.Sleep(1500);
            Assert.Null(model.Message);
            model.Stop();
        }
    }
}
