/*
 * Runs RegexClean as a child process against files and folders made in a temporary directory, then
 * checks its exit code, what it printed and what is left on disk. The tests expect 0 for success,
 * 254 when a deletion fails and 255 for an argument error.
 */
using System.Diagnostics;
using System.IO;
using Xunit;

namespace RegexClean.Tests {
    public class CleanTests {
        [Fact]
        public void DeletesMatchingFilesAndWithRecursiveThoseBelow() {
            string dir = Directory.CreateTempSubdirectory("regexclean").FullName;
            try {
                // Two .tmp files at different depths and one .txt file, which never matches \.tmp$
                // and so must survive every run.
                string a = Path.Combine(dir, "a.tmp"), b = Path.Combine(dir, "b.txt"), c = Path.Combine(dir, "sub", "c.tmp");
                Directory.CreateDirectory(Path.Combine(dir, "sub"));
                foreach (string f in new[] { a, b, c }) { File.WriteAllText(f, ""); }

                // A pattern after a space is no value of -m: an argument error, and nothing goes.
                var (exitCode, output) = Child.RunRegexClean("-m", @"\.tmp$", "-s=" + dir);
                Assert.Equal(255, exitCode);
                Assert.True(File.Exists(b));

                (exitCode, output) = Child.RunRegexClean(@"-m=\.tmp$", "-s=" + dir);
                // Without -r only the top folder is searched, so a goes while sub/c.tmp stays.
                Assert.Equal(0, exitCode);
                Assert.Contains("Deleting File:" + a, output);
                Assert.False(File.Exists(a));
                Assert.True(File.Exists(c));

                (exitCode, output) = Child.RunRegexClean("-r", @"-m=\.tmp$", "-s=" + dir);
                Assert.Equal(0, exitCode);
                // With -r the search reaches sub and removes c.tmp.
                Assert.False(File.Exists(c));
                Assert.True(File.Exists(b));
            }
            finally { Directory.Delete(dir, true); }
        }

        [Fact]
        public void DeletesMatchingFoldersWithAllInThem() {
            string dir = Directory.CreateTempSubdirectory("regexclean").FullName;
            try {
                // The pattern /obj$ needs a slash before obj and nothing after it, so obj at any
                // depth matches and objects does not.
                string obj = Path.Combine(dir, "obj"), deepObj = Path.Combine(dir, "src", "obj"), objects = Path.Combine(dir, "objects");
                Directory.CreateDirectory(Path.Combine(obj, "inner"));
                Directory.CreateDirectory(deepObj);
                Directory.CreateDirectory(objects);
                string readOnly = Path.Combine(obj, "inner", "ro.txt");
                File.WriteAllText(readOnly, "");
                // A read-only file deep inside obj checks that a matched folder goes with
                // everything in it.
                File.SetAttributes(readOnly, FileAttributes.ReadOnly);

                var (exitCode, output) = Child.RunRegexClean("-d", "-r", "-m=/obj$", "-s=" + dir);
                Assert.Equal(0, exitCode);
                Assert.Contains("Deleting Directory:" + obj, output);
                Assert.False(Directory.Exists(obj));
                Assert.False(Directory.Exists(deepObj));
                Assert.True(Directory.Exists(objects));
                // Only the matched child is removed; its parent src stays.
                Assert.True(Directory.Exists(Path.Combine(dir, "src")));
            }
            finally { Directory.Delete(dir, true); }
        }

        [Fact]
        public void FailedDeletionExitsWith254AndQuietPrintsNothing() {
            string dir = Directory.CreateTempSubdirectory("regexclean").FullName;
            string locked = Path.Combine(dir, "locked.tmp");
            File.WriteAllText(locked, "");
            // chattr +i makes the file immutable on Linux, so the deletion fails even though the
            // test created the file.
            Process.Start("chattr", new[] { "+i", locked }).WaitForExit();
            try {
                var (exitCode, output) = Child.RunRegexClean(@"-m=\.tmp$", "-s=" + dir);
                Assert.Equal(254, exitCode);
                Assert.Contains("Deleting File:" + locked, output);
                // The error message follows the Deleting line.
                Assert.Contains("Access to the path '" + locked + "' is denied.", output);
                Assert.True(File.Exists(locked));

                (exitCode, output) = Child.RunRegexClean("-q", @"-m=\.tmp$", "-s=" + dir);
                Assert.Equal(254, exitCode);
                // With -q nothing is printed, not even the error, but the exit code still reports
                // it.
                Assert.Equal("", output);
            }
            finally {
                // The flag must be cleared first, or Directory.Delete would fail on the immutable
                // file.
                Process.Start("chattr", new[] { "-i", locked }).WaitForExit();
                Directory.Delete(dir, true);
            }
        }
    }
}
