/*
 * Checks that SettingsViewModel.Update adds and then deletes the current user's Run registry value
 * named by Product, and that Currency flags survive a DataContractSerializer round trip. RunEntry
 * reopens the key on each call, so each assertion sees the registry as it is after the preceding
 * Update.
 */
using System.IO;
using System.Runtime.Serialization;
using Microsoft.Win32;
using Xunit;

namespace Cube.Services.App.Fx.Browser.Tests
{
    public class SettingsTests : SettingsTestBase
    {
        private object RunEntry()
        {
            // The null-conditional yields null when the Run key itself is missing, which the final
            // Assert.Null also accepts as removed.
            using (var k = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run")) return k?.GetValue(Product);
        }

        [Fact]
        public void Startup_UpdateRegistersAndRemovesRunEntry()
        {
            var settings = Folder();
            settings.Load();

            // The registry is only checked after Update, so this test relies on Update, not on
            // setting Startup, to write the Run value.
            new SettingsViewModel(settings) { Startup = true }.Update();
            Assert.Equal(settings.Startup.Command, RunEntry());
            Assert.EndsWith("cyvobex.exe\"", (string)RunEntry());

            // A second view model over the same loaded settings turns startup off, and the value
            // must then be gone.
            new SettingsViewModel(settings) { Startup = false }.Update();
            Assert.Null(RunEntry());
        }

        [Fact]
        public void Currency_ReadsBackThroughDataContractSerializer()
        {
            var src = new Settings();
            src.Currency.EurJpy = false;
            src.Currency.NzdJpy = true;

            var serializer = new DataContractSerializer(typeof(Settings));
            using (var stream = new MemoryStream())
            {
                serializer.WriteObject(stream, src);
                // Rewind so ReadObject starts at the beginning of what WriteObject just wrote.
                stream.Position = 0;
                var dest = (Settings)serializer.ReadObject(stream);
                // UsdJpy was never set on src, yet it must come back true.
                Assert.True(dest.Currency.UsdJpy);
                Assert.False(dest.Currency.EurJpy);
                Assert.True(dest.Currency.NzdJpy);
            }
        }
    }
}
