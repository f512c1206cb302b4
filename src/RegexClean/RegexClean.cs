/*
 * Reads options from the process command line through ArgParser. It then runs either file or
 * directory deletion and turns the error count into an exit code: 0 for success, 254 when a
 * deletion failed, 255 otherwise.
 */
using System;
using System.IO;
using CommandLine;

namespace RegexClean {
    class RegexClean {

        /// <summary>
        /// Each predicate checks Cmd, ignoring case, against short and long dash forms for
        /// List.Find, which returns the first match or null; ArgParser also keeps "/" commands, but
        /// these only accept "-".
        /// </summary>
        static bool fndCleanDirs(ArgCmd obj) {
            return string.Compare(obj.Cmd, "-d", true) == 0 || string.Compare(obj.Cmd, "-dir", true) == 0; 
        }
        static bool fndMatch(ArgCmd obj) {
            return string.Compare(obj.Cmd, "-m", true) == 0 || string.Compare(obj.Cmd, "-match", true) == 0;
        }
        static bool fndRecursive(ArgCmd obj) {
            return string.Compare(obj.Cmd, "-r", true) == 0 || string.Compare(obj.Cmd, "-recursive", true) == 0;
        }
        static bool fndStartDir(ArgCmd obj) {
            return string.Compare(obj.Cmd, "-s", true) == 0 || string.Compare(obj.Cmd, "-startdir", true) == 0 || 
                string.Compare(obj.Cmd, "-i", true) == 0 || string.Compare(obj.Cmd, "-initial", true) == 0;
        }
        static bool fndQuietMode(ArgCmd obj) {
            return string.Compare(obj.Cmd, "-q", true) == 0 || string.Compare(obj.Cmd, "-quiet", true) == 0;
        }

        static void Main(string[] args) {
            // The value 255 stays if help is shown or an exception escapes.
            Environment.ExitCode = 255;
            int errorCount = 0; bool bQuiteMode = false;
            try {
                SearchOption recursive = SearchOption.TopDirectoryOnly;
                ArgParser ap = new ArgParser();
                // ArgParser leaves out the exe name, so running with no arguments prints help.
                if (ap.Count == 0) {
                    Console.WriteLine(ResHelp.HELP); return;
                }
                var startDirArg = ap.Find(fndStartDir);
                var matchCmdArg = ap.Find(fndMatch);
                var recursiveArg = ap.Find(fndRecursive);
                var cleanDirs = ap.Find(fndCleanDirs);
                var quietModeArg = ap.Find(fndQuietMode);

                if (object.ReferenceEquals(startDirArg, null)) {
                    startDirArg = new ArgCmd("", Environment.CurrentDirectory); // set the default to the CurrentDirectory
                }
                // A value needs "=" or quotes right after the command, as in -m=\.tmp$, which
                // gives Data "\.tmp$"; with "-m \.tmp$" the pattern becomes a separate parameter,
                // so this throws.
                if (object.ReferenceEquals(matchCmdArg, null) || string.IsNullOrEmpty(matchCmdArg.Data)) {
                    throw new ArgumentException("A match argument is required (-m or -match)."); // Match Argument is required
                }
                // For -r and -q only presence matters, and any value is ignored.
                if (!object.ReferenceEquals(recursiveArg, null)) { recursive = SearchOption.AllDirectories; }
                if (!object.ReferenceEquals(quietModeArg, null)) { bQuiteMode = true; }

                // The presence of -d switches from deleting files to deleting whole directories.
                if (object.ReferenceEquals(cleanDirs, null)) { errorCount = CleanFile.CleanFiles(startDirArg.Data, matchCmdArg.Data, recursive, bQuiteMode); } else { errorCount = CleanDir.CleanDirs(startDirArg.Data, matchCmdArg.Data, recursive, bQuiteMode); }

                if (errorCount > 0) {
                    Environment.ExitCode = 254;
                } else { Environment.ExitCode = 0; }
            }
            catch (Exception ex) {
                Console.WriteLine(ex.Message);
                // bQuiteMode is set only after parsing succeeds, so errors thrown earlier, such as
                // a missing -m, always print help.
                if (!bQuiteMode) { Console.WriteLine(ResHelp.HELP); }
            }
        }
    }
}
