using System;

namespace SqlRunner
{
    /// <summary>
    /// The command line: the first argument that is not a switch is the script file. The
    /// switches noui, eventlog and check start with / or - and may be in any case.
    /// </summary>
    public class Params
    {
        public string FileName { get; private set; }
        public bool NoUI { get; private set; }
        public bool EventLog { get; private set; }
        public bool Check { get; private set; }

        public Params(string[] args)
        {
            foreach (string arg in args)
            {
                // Only the known words are switches, so a Unix path such as /tmp/a.xml is a file.
                string name = arg.Length > 1 && (arg[0] == '/' || arg[0] == '-') ? arg.Substring(1).ToLower() : "";
                if (name == "noui")
                    NoUI = true;
                else if (name == "eventlog")
                    EventLog = true;
                else if (name == "check")
                    Check = true;
                else if (FileName == null)
                    FileName = arg;
            }
        }
    }
}
