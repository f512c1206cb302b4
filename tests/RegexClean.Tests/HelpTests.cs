/*
 * Runs RegexClean with no arguments, with no match and with a missing folder, and checks that each
 * run ends with exit code 255 and the expected text.
 */
using System.IO;
using Xunit;

namespace RegexClean.Tests {
    public class HelpTests {
        const string Usage = "RegexClean -m=REGEX [-s=DIR] [-r] [-d] [-q]";

        [Fact]
        public void HelpAndArgumentErrorsExitWith255() {
            // With no arguments at all the full help is printed, starting with the description and
            // including the usage line.
            var (exitCode, output) = Child.RunRegexClean();
            Assert.Equal(255, exitCode);
            Assert.StartsWith("Deletes the files", output);
            Assert.Contains(Usage, output);

            (exitCode, output) = Child.RunRegexClean("-s=" + Path.GetTempPath());
            Assert.Equal(255, exitCode);
            Assert.StartsWith("A match argument is required (-m or -match).", output);
            Assert.Contains(Usage, output);

            // Once -q was read, an error prints its message alone.
            string missing = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            (exitCode, output) = Child.RunRegexClean("-q", "-m=x", "-s=" + missing);
            // A folder that does not exist counts as an argument error, 255, not as a failed
            // deletion, 254.
            Assert.Equal(255, exitCode);
            Assert.Equal("Could not find a part of the path '" + missing + "'." + System.Environment.NewLine, output);
        }
    }
}
