/*
 * Static debug logger: Start takes a set of DebugMode flags, often built by CheckArgument, and
 * sets up the shared writer and trace switch. Output then sends each timestamped line to the log
 * file, to Trace, or to both. Until Start has set up at least one of them, Output returns without
 * doing anything.
 */
using System;
using System.Linq;
using System.IO;
using System.Diagnostics;

namespace LogViewer
{
    public class DebugLog
    {
        [Flags]
        public enum DebugMode
        {
            None = 0,
            File = 1,
            Debugger = 16
        }

        const string OutputPath = @"IXTELIN\LANSheet Light Manager\Plugin";
        const string FileName = @"LogViewer.txt";

        /// <summary>
        /// Opened by Start in append mode and kept open; null when file logging is off or the open
        /// failed.
        /// </summary>
        private static StreamWriter writer;
        private static bool doTrace;

        public static DebugMode CurrentMode
        {
            get;
            set;
        }

        static DebugLog()
        {
            writer = null;
            doTrace = false;
            CurrentMode = DebugMode.None;
        }


        DebugLog()
        {
            writer = null;
            doTrace = false;
        }

        /// <summary>
        /// Matches substrings case-insensitively, so "-logout" yields File | Debugger, and an
        /// argument containing neither gives None. A null argument throws.
        /// </summary>
        public static DebugMode CheckArgument(string arg)
        {
            DebugMode mode = DebugMode.None;

            var lowerCase = arg.ToLower();

            if (lowerCase.Contains("log"))
                mode |= DebugMode.File;

            if (lowerCase.Contains("out"))
                mode |= DebugMode.Debugger;

            return mode;
        }

        /// <summary>
        /// Records the mode even when it is None, and then returns false. It returns true for any
        /// other mode, also when the log file could not be opened; that failure is reported only
        /// through Trace.
        /// </summary>
        public static bool Start(DebugMode mode)
        {
            CurrentMode = mode;
            if (mode == DebugMode.None)
                return false;

            if ((mode & DebugMode.File) == DebugMode.File)
            {
                string drive = null;
                string fullPath = null;
                // Attempt to open the file
                try
                {
                    // The output file is placed under the "%SystemDrive%" folder.
                    drive = Path.GetPathRoot(Environment.SystemDirectory);

                    // Construct the name of the log folder
                    string dir = String.Format(@"{0}{1}", drive, OutputPath);
                    // Create the log folder if it does not exist
                    Directory.CreateDirectory(dir);

                    fullPath = String.Format(@"{0}\{1}", dir, FileName);

                    // true appends, so lines from earlier runs are kept.
                    writer = new StreamWriter(fullPath, true);
                }
                catch (Exception e)
                {
                    Trace.WriteLine(String.Format("Debug Start Error : {0}", e.ToString()));
                }
                if (writer == null)
                {
                    Trace.WriteLine(String.Format("Start Debug Log Error at {0} ({1} {2} {3})", fullPath, drive, OutputPath, FileName));
                }
            }

            if ((mode & DebugMode.Debugger) == DebugMode.Debugger)
            {
                doTrace = true;
            }
            return true;
        }

        /// <summary>
        /// format is a composite format string used with args, so literal braces in a message must
        /// be doubled. Flushing after each line keeps the file current if the process stops.
        /// </summary>
        public static void Output(string format, params object[] args)
        {
            if (writer == null && !doTrace)
                return;

            string newFormat = DateTime.Now.ToString() + ":" + format;
            if (writer != null)
            {
                writer.WriteLine(newFormat, args);
                writer.Flush();
            }
            if (doTrace == true)
            {
                Trace.WriteLine(String.Format(newFormat, args));
            }
        }

    }
}
