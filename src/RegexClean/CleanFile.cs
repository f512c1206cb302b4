/*
 * Deletes each file under startDir whose full path matches the regular expression, ignoring case,
 * and returns how many deletions failed. It clears read-only first and reports progress unless
 * quiet.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;

namespace RegexClean {
    public class CleanFile {
        public static int CleanFiles(string startDir, string matchExpression, SearchOption recursive, bool bQuiteMode) {
            DirectoryInfo d = new DirectoryInfo(startDir);
            int errorCount = 0;
            FileInfo[] infos = d.GetFiles("*", recursive);
            foreach (FileInfo fi in infos) {
                if (fi.Exists) {
                    Match match = Regex.Match(fi.FullName, matchExpression, RegexOptions.IgnoreCase);
                    if (match != null && match.Success) {
                        if (!bQuiteMode) { Console.WriteLine("Deleting File:" + fi.FullName); }
                        try {
                            // Without this, Delete can fail on a read-only file; the XOR clears
                            // the bit because it is known to be set.
                            if ((fi.Attributes & FileAttributes.ReadOnly) > 0) {
                                fi.Attributes = fi.Attributes ^ FileAttributes.ReadOnly;
                            }
                            fi.Delete();
                        }
                        catch (Exception ex) {
                            // The file was already announced before the attempt, so a failure
                            // prints its message after that announcement.
                            errorCount++;
                            if (!bQuiteMode) { Console.WriteLine(ex.Message); }
                        }
                    }
                }
            }
            return errorCount;
        }
    }
}
