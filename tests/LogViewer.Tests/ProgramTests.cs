/*
 * Tests Program's private command-line parser, Check_Args, and the About dialog. The parser is
 * reached by reflection: it returns true only for an "-R" argument naming a folder that exists,
 * and puts that folder into its ref parameter. Its "-L" option sets a default UI culture and its
 * "-D" option sets DebugLog.CurrentMode. Both are static state for the whole process, so each test
 * clears them in a finally block.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace LogViewer.Tests
{
    public class ProgramTests
    {
        /// <summary>
        /// Calls the private static method by reflection. Invoke writes ref results back into the
        /// parameters array, so parameters[1] is copied back to return the path the method set.
        /// </summary>
        internal static bool Check_Args(string[] args, ref string filePath)
        {
            MethodInfo method = typeof(Program).GetMethod("Check_Args", BindingFlags.NonPublic | BindingFlags.Static);
            object[] parameters = { args, filePath };
            bool result = (bool)method.Invoke(null, parameters);
            filePath = (string)parameters[1];
            return result;
        }

        [Fact]
        public void Check_Args_NeedsAnExistingLogFolder()
        {
            string folder = Path.GetTempPath();
            string filePath = "";
            // With no arguments there is no log folder, so the call returns false.
            Assert.False(Check_Args(new string[0], ref filePath));
            // A folder named by a fresh GUID under the temp path does not exist, so it is
            // rejected. The path follows "-R" with no space.
            Assert.False(Check_Args(new[] { "-R" + Path.Combine(folder, Guid.NewGuid().ToString()) }, ref filePath));
            Assert.True(Check_Args(new[] { "-R" + folder }, ref filePath));
            Assert.Equal(folder, filePath);
        }

        [Fact]
        public void Language_SetsAKnownCultureAndIgnoresAnUnknownOne()
        {
            string filePath = "";
            try
            {
                Assert.True(Check_Args(new[] { "-Lxx-XX", "-R" + Path.GetTempPath() }, ref filePath));
                // An unknown culture name leaves the default UI culture untouched. This relies on
                // it being null at the start, as the finally blocks leave it.
                Assert.Null(CultureInfo.DefaultThreadCurrentUICulture);
                Assert.True(Check_Args(new[] { "-Lja-JP", "-R" + Path.GetTempPath() }, ref filePath));
                Assert.Equal("ja-JP", CultureInfo.DefaultThreadCurrentUICulture.Name);
            }
            finally
            {
                // Both process-wide defaults are cleared so that no later test runs under Japanese
                // formatting.
                CultureInfo.DefaultThreadCurrentCulture = null;
                CultureInfo.DefaultThreadCurrentUICulture = null;
            }
        }

        [Fact]
        public void DebugSwitch_TurnsOnTheRequestedOutput()
        {
            string filePath = "";
            try
            {
                Assert.True(Check_Args(new[] { "-Dout", "-R" + Path.GetTempPath() }, ref filePath));
                // DebugMode is a flags enum. "-Dout" gives Debugger alone, while "-Dlogout"
                // combines File and Debugger.
                Assert.Equal(DebugLog.DebugMode.Debugger, DebugLog.CurrentMode);
                Assert.Equal(DebugLog.DebugMode.File | DebugLog.DebugMode.Debugger, DebugLog.CheckArgument("-Dlogout"));
            }
            finally
            {
                DebugLog.CurrentMode = DebugLog.DebugMode.None;
            }
        }
    }

    [Collection("WinForms")]   // builds a form: one test at a time with the other form tests
    public class VersionInfoTests
    {
        [Fact]
        public void About_ShowsTheApplicationNameAndVersion()
        {
            using (var dialog = new Dialog_VersionInfo())
            {
                // Only labels placed directly on the dialog are collected. OfType does not search
                // nested containers.
                string[] texts = dialog.Controls.OfType<Label>().Select(label => label.Text).ToArray();
                Assert.Contains(Properties.Resources.ApplicationName, texts);
                Assert.Contains(texts, text => text.Contains(typeof(Program).Assembly.GetName().Version.ToString()));
            }
        }
    }
}
