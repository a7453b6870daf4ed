using System;
using System.IO;
using System.Reflection;
using Xunit;

namespace LogViewer.Tests
{
    public class ProgramTests
    {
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
            Assert.False(Check_Args(new string[0], ref filePath));
            Assert.False(Check_Args(new[] { "-R" + Path.Combine(folder, Guid.NewGuid().ToString()) }, ref filePath));
            Assert.True(Check_Args(new[] { "-R" + folder }, ref filePath));
            Assert.Equal(folder, filePath);
        }
    }
}
