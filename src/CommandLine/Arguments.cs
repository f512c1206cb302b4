using System; 
using System.Collections.Generic; 
using System.Text.RegularExpressions;

namespace CommandLine {
    public class ArgCmdList : List<ArgCmd> {
    }
    public class ArgCmd {
        public string Cmd = "";
        public string Data = "";
        public ArgCmd() { }
        public ArgCmd(string cmd, string data) { Cmd = cmd; Data = data; }
    }
    public class ArgParser : ArgCmdList {
        // This class contains an ArgCmdList that describes the arguments passed in.
        // it also provides a mExeCommand string that contains the EXE name as the
        // args passed in were parsed the same as a standard [console] main(string[] args), but
        // the exe command string is captured prior to this as the first ArgCmd supplied is
        // for the exe command itself.

        // Parses the Command line in the following format:
        //      [{-|/}cmd[={ |:}] [param]]* param*
        //      -{cmd-str}[{ }{param-str}]     
        //      /{cmd-str}[{ }{param-str}]
        //      -{cmd-str}[=|:{param-str}]    
        //      /{cmd-str}[=|:{param-str}]
        // so that /cmd1 and -cmd2 and param1 and etc. are recoginzed as different arguments, and 
        //      /{cmd-str}int[={ }{param-str}]      
        //      -{cmd-str}int[={ }{param-str}]


        static string OR = "|";

        static string REGEX_STR1 = @"'(?<S>[^']*)'";
        static string REGEX_STR2 = "\"(?<S>[^\"]*)\"";
        static string REGEX_STR3 = @"`(?<S>[^`]*)`";

        static string REGEX_STR = REGEX_STR1 + OR + REGEX_STR2 + OR + REGEX_STR3;
        /// <summary>
        /// Hyphens and quotes are excluded from the name so "-a-b" yields two commands and a quote
        /// starts a string instead.
        /// </summary>
        static string REGEX_CMD = @"(?<CType>[-/]{1})(?<C>[^ \f\n\r\t\v""'-]+)";
        static string REGEX_PARAM = @"(?<S>\S+)";

        /// <summary>
        /// Alternatives are tried in order: cmd=value before cmd'string' before bare strings,
        /// commands and words, so a value binds to its command only when joined by = or a quote.
        /// </summary>
        static string REGEX_CMDPARAM = REGEX_CMD + @"\s*=\s*(" + REGEX_STR + "|" + REGEX_PARAM + ")";
        static string REGEX_CMDPARAM2 = REGEX_CMD + "(" + REGEX_STR + ")";

        /// <summary>
        /// ExplicitCapture means only named groups capture; the grouping parentheses are not
        /// numbered.
        /// </summary>
        static Regex ExpParseArgs = new Regex(
               REGEX_CMDPARAM + OR + REGEX_CMDPARAM2 + OR + REGEX_STR + OR + "^" + REGEX_PARAM + OR + REGEX_CMD + OR + REGEX_PARAM,
            RegexOptions.CultureInvariant | RegexOptions.ExplicitCapture);

        string mExeCommand = null;
        public ArgParser() {
            // Parses the raw command line rather than Main's args, so the first match is the exe
            // path.
            MatchCollection ArgMatches = ExpParseArgs.Matches(Environment.CommandLine);

            ArgCmd argCmd; int iCount = 0;
            foreach (Match ArgMatch in ArgMatches) { 
                argCmd = new ArgCmd();

                // Check for Parameters    
                if (ArgMatch.Groups["S"].Success)
                    argCmd.Data = ArgMatch.Groups["S"].Value;

                // Check for Commands
                if (ArgMatch.Groups["C"].Success) argCmd.Cmd = ArgMatch.Groups["CType"].Value + ArgMatch.Groups["C"].Value;

                // The exe path is kept apart from the list and never counted in Count.
                if (iCount == 0) { mExeCommand = argCmd.Data; } // The First Command is the Exe Command!
                else if ((argCmd.Cmd != null && argCmd.Cmd != "") || (argCmd.Data != null && argCmd.Data != "")) {
                    this.Add(argCmd); 
                }
                iCount++; // keep track of how many ArgCmd matches we have...
            }
        }

        public string ExeCommand { get { return mExeCommand; } }

        public ArgCmd this[string s] {
            get {
                foreach (ArgCmd o in this) {
                    if ((o.Cmd != null) && (o.Cmd == s)) { return o; }
                }; return null;
            }
        }
        public ArgCmdList AllCommands {
            get {
                ArgCmdList list = new ArgCmdList();
                foreach (ArgCmd o in this) { if (!string.IsNullOrEmpty(o.Cmd) && string.IsNullOrEmpty(o.Data)) { list.Add(o); } }
                return list;
            }
        }
        public ArgCmdList AllParams {
            get {
                ArgCmdList list = new ArgCmdList();
                foreach (ArgCmd o in this) { if (string.IsNullOrEmpty(o.Cmd) && !string.IsNullOrEmpty(o.Data)) { list.Add(o); } }
                return list;
            }
        }
        public ArgCmdList AllCommandParams {
            get {
                ArgCmdList list = new ArgCmdList();
                foreach (ArgCmd o in this) { if (!string.IsNullOrEmpty(o.Cmd) && !string.IsNullOrEmpty(o.Data)) { list.Add(o); } }
                return list;
            }
        }

        public ArgCmd GetCommand(string commandName, bool ignoreCase) {
            foreach (ArgCmd o in this) {
                // Unlike the indexer, this can ignore case and also matches an entry whose Cmd is
                // null when commandName is null.
                if (string.Compare(o.Cmd, commandName, ignoreCase) == 0) { return o; }
            }
            return null;
        }

        public bool HasCommand(string sCommandOnly, bool ignoreCase) {
            ArgCmdList ciList = AllCommands; // all command not just sCommandOnly
            foreach (ArgCmd o in ciList) {
                if (string.Compare(o.Cmd, sCommandOnly, ignoreCase) == 0) { return true; }
            }
            return false;
        }

    }
}
