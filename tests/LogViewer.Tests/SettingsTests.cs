/*
 * Round-trip tests for the settings that RegistryManager keeps under one key in HKEY_CURRENT_USER.
 * RegistryGuard records the key's state before a test and restores it afterwards. If the key
 * already exists, it saves the "History" and "WindowSettings" values and puts them back on
 * Dispose. If any part of the key path is missing, it deletes the part the test created instead.
 * Each test writes, then loads settings into new objects as a restarted program would, and
 * compares them.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using LogViewer.Log;
using Microsoft.Win32;
using Xunit;

namespace LogViewer.Tests
{
    /// <summary>Keeps the program's registry key as it was before the test (values restored, new keys deleted).</summary>
    sealed class RegistryGuard : IDisposable
    {
        /// <summary>
        /// The key name is read from RegistryManager's private KEYNAME field, so the guard always
        /// covers the same key the program uses.
        /// </summary>
        public static readonly string KeyName = (string)typeof(RegistryManager).GetField("KEYNAME", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        readonly string _createdRoot;
        readonly object _history, _window;

        public RegistryGuard()
        {
            // Walks the path one level at a time and keeps the first level that is missing. For a
            // name A\B\C where only A exists, _createdRoot becomes A\B, and Dispose removes just
            // that subtree.
            string[] parts = KeyName.Split('\\');
            for (int i = 1; i <= parts.Length && _createdRoot == null; i++)
            {
                string name = string.Join("\\", parts.Take(i));
                using (var key = Registry.CurrentUser.OpenSubKey(name)) if (key == null) _createdRoot = name;
            }
            // When some level is missing there are no existing values to save.
            if (_createdRoot != null) return;
            using (var key = Registry.CurrentUser.OpenSubKey(KeyName))
            {
                // GetValue returns null for an absent value, and Dispose reads null as "delete the
                // value".
                _history = key.GetValue("History");
                _window = key.GetValue("WindowSettings");
            }
        }

        public static void SetValue(string name, object value)
        {
            // CreateSubKey opens the key for writing, creating it first if needed.
            using (var key = Registry.CurrentUser.CreateSubKey(KeyName)) key.SetValue(name, value);
        }

        public void Dispose()
        {
            // Deleting the tree removes the new key together with every value and subkey written
            // under it.
            if (_createdRoot != null) { Registry.CurrentUser.DeleteSubKeyTree(_createdRoot); return; }
            using (var key = Registry.CurrentUser.CreateSubKey(KeyName))
            {
                // Passing false makes DeleteValue skip a missing value instead of throwing.
                if (_history != null) key.SetValue("History", _history); else key.DeleteValue("History", false);
                if (_window != null) key.SetValue("WindowSettings", _window); else key.DeleteValue("WindowSettings", false);
            }
        }
    }

    public class SettingsTests
    {
        /// <summary>
        /// The path is built from the name, so two calls with the same name give entries that share
        /// a path.
        /// </summary>
        static LogFileInfo File(string name) { return new LogFileInfo { FilePath = "/logs/" + name + ".aml", Name = name, Date = "20240131" }; }

        [Fact]
        public void History_KeepsFiveNewestFirstAndSurvivesARestart()
        {
            using (new RegistryGuard())
            {
                var app = new ApplicationSettings();
                // After six adds only the five newest are kept, newest first: f6, f5, f4, f3, f2.
                // Re-adding f4 gives "f4 again", f6, f5, f3, f2.
                foreach (string name in new[] { "f1", "f2", "f3", "f4", "f5", "f6" }) app.Add_FileHistory(File(name));
                var reopened = File("f4");
                reopened.Name = "f4 again";
                app.Add_FileHistory(reopened);            // same path: moved to the front, replaced
                // Adding to the list directly skips the duplicate check and leaves two entries
                // with f3's path.
                app.FileHistory.Add(File("f3"));
                app.Remove_FileHistory(File("f3").FilePath);   // every entry with the path goes
                RegistryManager.Write_AppSettings(app);

                var loaded = RegistryManager.Load_AppSettings();
                // With both f3 entries removed, the expected order is "f4 again", f6, f5, f2.
                Assert.Equal(new[] { "f4 again", "f6", "f5", "f2" }, loaded.FileHistory.Select(f => f.Name));
                Assert.Equal(new[] { "/logs/f4.aml", "/logs/f6.aml", "/logs/f5.aml", "/logs/f2.aml" }, loaded.FileHistory.Select(f => f.FilePath));
                Assert.All(loaded.FileHistory, f => Assert.Equal("20240131", f.Date));
                Assert.All(loaded.FileHistory, f => Assert.NotNull(f.FilterMgr));   // reopening a history file filters with it
            }
        }

        [Fact]
        public void WindowSettings_SurviveARestartAndBadDataGivesDefaults()
        {
            using (new RegistryGuard())
            {
                // Every field gets a non-default value, so a field that is dropped or swapped
                // during saving shows up as a mismatch.
                var ws = new WindowSettings
                {
                    TreeViewWidth = 200, MainWindowSize = new Size(1000, 700), MainWindowLocation = new Point(30, 40), MainWindowFirst = false,
                    SearchWindowSize = new Size(640, 480), SearchWindowLocation = new Point(5, 6), SearchWindowFirst = false,
                };
                ws.MainListColumnWidth.ColumnWidth_Message = 123;
                ws.SearchListColumnWidth.ColumnWidth_Path = 77;
                RegistryManager.Write_WindowSettings(ws);

                var loaded = RegistryManager.Load_WindowSettings();
                // The level column width was never set and is expected to come back as -1.
                Assert.Equal(new object[] { 200, new Size(1000, 700), new Point(30, 40), false, new Size(640, 480), new Point(5, 6), false, 123, 77, -1 },
                             new object[] { loaded.TreeViewWidth, loaded.MainWindowSize, loaded.MainWindowLocation, loaded.MainWindowFirst, loaded.SearchWindowSize,
                                            loaded.SearchWindowLocation, loaded.SearchWindowFirst, loaded.MainListColumnWidth.ColumnWidth_Message,
                                            loaded.SearchListColumnWidth.ColumnWidth_Path, loaded.MainListColumnWidth.ColumnWidth_Level });

                // Three bytes cannot be read back as saved window settings, so loading falls back
                // to the defaults: a 930×520 main window with MainWindowFirst true.
                RegistryGuard.SetValue("WindowSettings", new byte[] { 1, 2, 3 });
                var fallback = RegistryManager.Load_WindowSettings();
                Assert.Equal(new Size(930, 520), fallback.MainWindowSize);
                Assert.True(fallback.MainWindowFirst);

                // Only the file history saved so far: the window settings are the defaults.
                using (var key = Registry.CurrentUser.CreateSubKey(RegistryGuard.KeyName)) key.DeleteValue("WindowSettings");
                RegistryManager.Write_AppSettings(new ApplicationSettings());
                // MainWindowFirst being true is the same marker of defaults checked above.
                Assert.True(RegistryManager.Load_WindowSettings().MainWindowFirst);
            }
        }
    }
}
