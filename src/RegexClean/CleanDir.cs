/*
 * Deletes every directory under startDir whose full path matches the regular expression, ignoring
 * case, and returns how many deletions failed. For each match it first clears read-only and
 * deletes every file in the tree, then removes the directory itself. Only output goes to the
 * console, and quiet mode silences it.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;

namespace RegexClean {
    public class CleanDir {
        public static int CleanDirs(string startDir, string matchExpression, SearchOption recursive, bool bQuiteMode) {
            DirectoryInfo d = new DirectoryInfo(startDir);
            int errorCount = 0;
            DirectoryInfo[] infos = d.GetDirectories("*", recursive);
            foreach (DirectoryInfo di in infos) {
                // The directory list is taken once, up front, so a subdirectory already removed
                // with an earlier-matched parent may still be in it; Refresh makes Exists false
                // and that entry is skipped.
                di.Refresh();
                if (di.Exists) {
                    Match match = Regex.Match(di.FullName, matchExpression, RegexOptions.IgnoreCase);
                    if (match != null && match.Success) {
                        try {
                            FileInfo[] fInfos = di.GetFiles("*", SearchOption.AllDirectories);
                            foreach (FileInfo fi in fInfos) {
                                if ((fi.Attributes & FileAttributes.ReadOnly) > 0) {
                                    // The bit is known to be set here, so the XOR clears it.
                                    fi.Attributes = fi.Attributes ^ FileAttributes.ReadOnly;
                                }
                                fi.Delete();
                            }
                            if (!bQuiteMode) { Console.WriteLine("Deleting Directory:" + di.FullName); }
                            di.Delete(true);
                        }
                        catch (Exception ex) { 
                            // One failure abandons the rest of this directory, but the loop still
                            // moves on to the next one.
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
