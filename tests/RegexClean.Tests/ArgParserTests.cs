/*
 * Starts ArgParserExample as a child process from a temporary copy and compares its entire output
 * with one fixed text, so every parsing rule shows in a single run.
 */
using System;
using System.IO;
using Xunit;

namespace RegexClean.Tests {
    public class ArgParserTests {
        [Fact]
        public void SortsEntriesIntoListsAndKeepsTheExePathApart() {
            // The hyphen in my-tools puts a dash inside the executable path, which the expected
            // ExeCommand line keeps whole and out of AllCommands.
            string dir = Path.Combine(Directory.CreateTempSubdirectory("regexclean").FullName, "my-tools");
            Directory.CreateDirectory(dir);
            try {
                foreach (string f in new[] { "ArgParserExample.dll", "ArgParserExample.runtimeconfig.json", "CommandLine.dll" }) {
                    File.Copy(Path.Combine(AppContext.BaseDirectory, f), Path.Combine(dir, f));
                }
                string exe = Path.Combine(dir, "ArgParserExample.dll");
                // Arguments cover a value after =, a quoted value, a bare word, two commands
                // joined in one word, and capitals that are expected to be found by lowercase
                // names.
                var (exitCode, output) = Child.Run(exe, "-c", "-x=v", "-y'w'", "bare", "-a-b", "-V", "-O=file");
                Assert.Equal(0, exitCode);
                Assert.Equal(string.Join(Environment.NewLine,
                    "ExeCommand: " + exe,
                    "AllCommands: -c -a -b -V",
                    "AllParams: bare",
                    "AllCommandParams: -x=v -y=w -O=file",
                    "HasCommand -v: True",
                    "GetCommand -o: -O=file", ""), output);
            }
            finally { Directory.Delete(Path.GetDirectoryName(dir), true); }
        }
    }
}
