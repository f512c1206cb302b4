using System;
using System.Diagnostics;
using System.IO;

namespace RegexClean.Tests {
    /// <summary>
    /// Runs a built program as a child process, the way users start it, and returns its exit code
    /// and what it printed.
    /// </summary>
    static class Child {
        public static (int exitCode, string output) Run(string dll, params string[] args) {
            ProcessStartInfo psi = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true };
            psi.ArgumentList.Add(dll);
            foreach (string arg in args) { psi.ArgumentList.Add(arg); }
            using (Process p = Process.Start(psi)) {
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return (p.ExitCode, output);
            }
        }
        public static (int exitCode, string output) RunRegexClean(params string[] args) {
            return Run(Path.Combine(AppContext.BaseDirectory, "RegexClean.dll"), args);
        }
    }
}
