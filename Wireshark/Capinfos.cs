/*
 * Locates the capinfos tool beside the Wireshark install recorded in the registry, runs it as a
 * child process and turns its text output into a version number and a filled-in WiresharkFileInfo.
 * ValidateApplication must run first: it resolves the executable that StartProcess launches, runs
 * it with -h and reads the version from the first output line. GetCaptureFileInformation then runs
 * capinfos on a quoted file name, and ParseCapinfosOutput maps each "Label: value" line onto the
 * shared capture info object. Each run blocks the caller until the task finishes, and the status,
 * progress and error fields are plain values for other code to read afterwards.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using Microsoft.Win32;
using QuaveLix.Generic.Enums;
using QuaveLix.Generic;

namespace QuaveLix.Wireshark
{
    public class Capinfos
    {
        #region Private Data Members
        /// <summary>
        /// One task object serves every run; StartProcess sets its application, verb and arguments
        /// again before each start.
        /// </summary>
        private ProcessTask _capinfos_task = new ProcessTask();

        private FileInfo _application_file;
        private DirectoryInfo _application_path;
        private static string _application_name = "capinfos.exe";
        private static string _application_verb = "Capinfos";
        /// <summary>
        /// Null until ValidateApplication runs; set to false at its start and true only when a
        /// version with a nonzero major number was read.
        /// </summary>
        private bool? _is_valid = null;
        private Version _version_number = new Version();
        /// <summary>
        /// Filled in place by ParseCapinfosOutput, so a field whose label is missing from a later
        /// run keeps the value from an earlier run.
        /// </summary>
        private WiresharkFileInfo _capture_file_info = new WiresharkFileInfo();
        private bool _is_valid_capture_file = false;
        private ThreadStatusState _status = ThreadStatusState.NotInitialized;
        private string _error_message = "";

        /// <summary>
        /// Replaced after each run by the lists the task's properties return, so these are not the
        /// same list objects created here.
        /// </summary>
        private List<string> _process_output_lines = new List<string>();
        private List<string> _process_error_lines = new List<string>();

        private ProgressData _progress = new ProgressData();
        #endregion

        #region Public Properties
        public bool? IsValid
        {
            get { return _is_valid; }
            protected set { _is_valid = value; }
        }
        public Version VersionNumber
        {
            get { return _version_number; }
            protected set { _version_number = value; }
        }
        public string VersionString
        {
            get { return _version_number.ToString(); }
        }
        public WiresharkFileInfo CaptureFileInfo
        {
            get { return _capture_file_info; }
            protected set { _capture_file_info = value; }
        }
        public bool IsValidCaptureFile
        {
            get { return _is_valid_capture_file; }
            protected set { _is_valid_capture_file = value; }
        }
        public ThreadStatusState Status
        {
            get { return _status; }
            protected set { _status = value; }
        }
        public string ErrorMessage
        {
            get { return _error_message; }
            protected set { _error_message = value; }
        }
        public List<string> ProcessOutputLines
        {
            get { return _process_output_lines; }
            protected set { _process_output_lines = value; }
        }
        public List<string> ProcessErrorLines
        {
            get { return _process_error_lines; }
            protected set { _process_error_lines = value; }
        }
        public ProgressData Progress
        {
            get { return _progress; }
            set { _progress = value; }
        }
        #endregion

        #region Private Functions
        /// <summary>
        /// Reads the Path value of the HKLM App Paths entry for wireshark.exe and keeps it as the
        /// directory where capinfos.exe is looked for. Returns false when the key is absent or
        /// holds no values.
        /// </summary>
        private bool GetApplicationPath()
        {
            bool is_valid = false;
            string application_path_key;
            RegistryKey app_paths_key;

            // Get Wireshark Path
            app_paths_key = Registry.LocalMachine.OpenSubKey( @"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\wireshark.exe" );

            if (app_paths_key != null && app_paths_key.ValueCount != 0)
            {
                application_path_key = (string)app_paths_key.GetValue( "Path" );
                _application_path = new DirectoryInfo( application_path_key );

                is_valid = true;
            }

            return is_valid;
        }

        /// <summary>
        /// Wraps a value in double quotes for a Windows command line. Each embedded quote gets a
        /// backslash and the backslashes before it are doubled, and trailing backslashes are
        /// doubled so they cannot escape the closing quote. Example: a\"b becomes "a\\\"b" and
        /// C:\dir\ becomes "C:\dir\\". Null gives an empty quoted argument.
        /// </summary>
        private static string QuoteArgument(string value)
        {
            string escaped = Regex.Replace( value ?? "", @"(\\*)""", @"$1$1\""" );
            escaped = Regex.Replace( escaped, @"(\\+)$", @"$1$1" );
            return "\"" + escaped + "\"";
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Every failure branch sets Aborted with a message. Reaching Completed does not imply
        /// IsValid, because a first line without a parseable version leaves Major at 0.
        /// </summary>
        public void ValidateApplication()
        {
            _status = ThreadStatusState.Running;
            _is_valid = false;

            if (GetApplicationPath())
            {
                // capinfos.exe is expected in the same directory as wireshark.exe.
                _application_file = new FileInfo( _application_path.FullName + "\\" + _application_name );
                if (_application_file.Exists)
                {
                    // Usage output from -h is run only to get the first line, which carries the
                    // version.
                    StartProcess( "-h" );

                    if (_process_output_lines.Count > 0)
                    {
                        ParseVersionString( _process_output_lines[0] );
                        if (_version_number.Major > 0)
                            _is_valid = true;

                        // Progress is raised to Maximum only on this path; the abort branches
                        // leave it unchanged.
                        _progress.Current = _progress.Maximum;
                        _status = ThreadStatusState.Completed;
                    }
                    else
                    {
                        ErrorMessage = "Application gave no output!";
                        _status = ThreadStatusState.Aborted;
                    }
                }
                else
                {
                    ErrorMessage = "Application file does not exist!";
                    _status = ThreadStatusState.Aborted;
                }
            }
            else
            {
                ErrorMessage = "Application path does not exist!";
                _status = ThreadStatusState.Aborted;
            }
        }

        /// <summary>
        /// Takes the second space-separated token, so a first line shaped like "Capinfos X.Y.Z
        /// (...)" yields X.Y.Z. With fewer than two tokens the version is left as it was. A token
        /// that is not a version resets it to 0.0, whose Major of 0 keeps IsValid false.
        /// </summary>
        private void ParseVersionString(string first_line)
        {
            string[] split;

            split = first_line.Split( ' ' );
            if (split.Length >= 2)
            {
                if (!Version.TryParse( split[1], out _version_number ))
                    _version_number = new Version();
            }
        }

        /// <summary>
        /// Blocks the calling thread, polling every 100 ms until the task reports Completed, then
        /// takes its output and error lines. It reads _application_file, which only
        /// ValidateApplication assigns.
        /// </summary>
        private void StartProcess(string arguments)
        {
            _capinfos_task.Application = new FileInfo( _application_file.FullName );
            _capinfos_task.ApplicationVerb = _application_verb;
            _capinfos_task.Arguments = arguments;
            _capinfos_task.StartTask();

            while (_capinfos_task.Status != QuaveLix.Generic.Enums.ThreadStatusState.Completed)
            {
                System.Threading.Thread.Sleep( 100 );
            }

            _process_output_lines = _capinfos_task.ProcessOutputLines;
            _process_error_lines = _capinfos_task.ProcessErrorLines;
        }

        /// <summary>
        /// IsValidCaptureFile becomes true as soon as capinfos prints any line, even if parsing
        /// then reports a failure. With no output, the error lines are joined with no separator
        /// into ErrorMessage.
        /// </summary>
        public void GetCaptureFileInformation(string filename)
        {
            _status = ThreadStatusState.Running;
            _is_valid_capture_file = false;
            // Reset to Minimum here and raised to Maximum only when output arrived.
            _progress.Current = _progress.Minimum;

            StartProcess( QuoteArgument( filename ) );

            if (_process_output_lines.Count > 0)
            {
                _is_valid_capture_file = true;
                if (ParseCapinfosOutput())
                {
                    _status = ThreadStatusState.Completed;
                }
                else
                {
                    _error_message = "Error processing capinfos output.";
                    _status = ThreadStatusState.Aborted;
                }

                _progress.Current = _progress.Maximum;
            }
            else
            {
                _error_message = "";
                for (int i = 0; i < _process_error_lines.Count; i++)
                    _error_message += _process_error_lines[i];

                _status = ThreadStatusState.Aborted;
            }
        }

        /// <summary>
        /// Each line is cut at its first colon into a label and a value, and labels not listed are
        /// ignored. Numeric parses that fail store 0. The return value comes only from the Start
        /// time and End time parses, and whichever comes later in the output decides it.
        /// </summary>
        private bool ParseCapinfosOutput()
        {
            bool ok = true;
            string current_line;
            string[] split;
            string str, val;
            int i_val;
            double d_val;
            DateTime temp_date;

            for (int i = 0; i < _process_output_lines.Count; i++)
            {
                current_line = _process_output_lines[i];

                split = current_line.Split( ':' );
                str = split[0].Trim();

                val = "";
                // Colons inside the value are rejoined. For example, "File name: C:\cap.pcap"
                // splits into three parts, and joining from index 1 restores "C:\cap.pcap".
                if (split.Length > 2)
                    val = string.Join( ":", split, 1, split.Length - 1 ).Trim();
                else if (split.Length == 2)
                    val = split[1].Trim();

                switch (str)
                {
                    case "File name" :
                        _capture_file_info.CaptureFile = new FileInfo( val );
                        break;
                    case "File type" :
                        _capture_file_info.FileType = val;
                        break;
                    case "File encapsulation" :
                        _capture_file_info.FileEncapsulation = val;
                        break;
                    case "Number of packets" :
                        int.TryParse( val, out i_val );
                        _capture_file_info.FilePackets = i_val;
                        break;
                    case "File size" :
                        // Only the first token is kept, dropping the unit word that follows the
                        // number.
                        split = val.Split( ' ' );
                        int.TryParse( split[0], out i_val );
                        _capture_file_info.FileSize = i_val;
                        break;
                    case "Data size" :
                        split = val.Split( ' ' );
                        int.TryParse( split[0], out i_val );
                        _capture_file_info.FileDataSize = i_val;
                        break;
                    case "Capture duration" :
                        split = val.Split( ' ' );
                        // The invariant culture with AllowThousands reads '.' as the decimal point
                        // and ',' as a group separator on any machine locale.
                        double.TryParse( split[0], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out d_val );
                        _capture_file_info.FileDuration = d_val;
                        break;
                    case "Start time" :
                        // When the text does not match the pattern, temp_date is DateTime.MinValue
                        // and that value is stored.
                        ok = DateTime.TryParseExact( val, "ddd MMM dd HH:mm:ss yyyy", CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AllowWhiteSpaces, out temp_date );
                        _capture_file_info.FileStart = new DateTime( temp_date.Ticks );
                        break;
                    case "End time" :
                        ok = DateTime.TryParseExact( val, "ddd MMM dd HH:mm:ss yyyy", CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AllowWhiteSpaces, out temp_date );
                        _capture_file_info.FileEnd = new DateTime( temp_date.Ticks );
                        break;
                    case "Data rate" :
                        split = val.Split( ' ' );
                        // Exactly two tokens, number and unit, are expected. The unit decides
                        // which rate property is set, and the other keeps its previous value. Any
                        // other shape sets both to 0.
                        if (split.Length == 2)
                        {
                            if (split[1] == "bytes/s")
                            {
                                double.TryParse( split[0], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out d_val );
                                _capture_file_info.FilePacketRateInBytes = d_val;
                            }
                            if (split[1] == "bits/s")
                            {
                                double.TryParse( split[0], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out d_val );
                                _capture_file_info.FilePacketRateInBits = d_val;
                            }
                        }
                        else
                            _capture_file_info.FilePacketRateInBytes = _capture_file_info.FilePacketRateInBits = 0;
                        break;
                    case "Average packet size" :
                        split = val.Split( ' ' );
                        double.TryParse( split[0], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out d_val );
                        _capture_file_info.FilePacketSize = d_val;
                        break;
                    default :
                        break;
                }
            }

            return ok;
        }
        #endregion
    }
}
