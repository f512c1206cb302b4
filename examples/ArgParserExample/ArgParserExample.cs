/*
 * Builds an ArgParser, prints its executable path and its three entry lists, then looks up two
 * commands, one by presence and one by value.
 */
using System;
using CommandLine;

namespace ArgParserExample {
    /// <summary>
    /// Prints what ArgParser makes of this program's own command line.
    /// </summary>
    class ArgParserExample {
        static string Show(ArgCmdList list) {
            // An equals sign appears only when both Cmd and Data are nonempty: Cmd "-x" with Data
            // "v" shows "-x=v", while a bare entry with empty Cmd shows just its Data.
            return string.Join(" ", list.ConvertAll(o => o.Cmd + (o.Cmd != "" && o.Data != "" ? "=" : "") + o.Data));
        }

        static void Main(string[] args) {
            ArgParser ap = new ArgParser();
            Console.WriteLine("ExeCommand: " + ap.ExeCommand);
            Console.WriteLine("AllCommands: " + Show(ap.AllCommands));
            Console.WriteLine("AllParams: " + Show(ap.AllParams));
            Console.WriteLine("AllCommandParams: " + Show(ap.AllCommandParams));
            Console.WriteLine("HasCommand -v: " + ap.HasCommand("-v", true));
            ArgCmd option = ap.GetCommand("-o", true);
            Console.WriteLine("GetCommand -o: " + (option == null ? "none" : option.Cmd + "=" + option.Data));
        }
    }
}
