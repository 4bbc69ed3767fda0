/*
 * Wraps the tshark command-line tool. It finds the tool beside the registered Wireshark install
 * and confirms it by reading a version from its -h output. It then runs tshark either to dump a
 * capture file as PSML summaries or to print its field glossary. ValidateApplication must succeed
 * first, because StartProcess launches the path it resolves. ProcessCaptureFile builds its
 * arguments from CaptureFileInfo.CaptureFile and WiresharkFilter by appending flag fragments, each
 * starting with a space, in a fixed order. Both runs grade the result by which output streams
 * produced lines, and when RedirectToTemporaryFile is set they copy successful output to
 * TemporaryFile.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Microsoft.Win32;
using QuaveLix.Generic.Enums;
using QuaveLix.Generic;

namespace QuaveLix.Wireshark
{
    public class TShark
    {
        #region Private Data Members
        /// <summary>
        /// One task object is reconfigured and started again for every run.
        /// </summary>
        private ProcessTask _tshark_task = new ProcessTask();

        private FileInfo _application_file;
        private DirectoryInfo _application_path;
        private static string _application_name = "tshark.exe";
        private static string _application_verb = "TShark";
        private bool? _is_valid = null;
        private Version _version_number = new Version();
        private WiresharkFileInfo _capture_file_info = new WiresharkFileInfo();
        private ThreadStatusState _status = ThreadStatusState.NotInitialized;
        private string _error_message = "";

        /// <summary>
        /// Null until StartProcess first runs, so the matching properties return null before any
        /// run.
        /// </summary>
        private List<string> _process_output_lines;
        private List<string> _process_error_lines;

        private ProgressData _progress = new ProgressData();

        private AnalysisStatus _process_status;
        /// <summary>
        /// Passed to tshark as the -R filter.
        /// </summary>
        private string _wireshark_filter = "";
        /// <summary>
        /// When true, TemporaryFile must already be set, because a successful run opens its
        /// FullName.
        /// </summary>
        private bool _redirect_to_temporary_file = false;
        private FileInfo _temporary_file;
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
            set { _capture_file_info = value; }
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
        public AnalysisStatus ProcessStatus
        {
            get { return _process_status; }
            protected set { _process_status = value; }
        }
        public string WiresharkFilter
        {
            get { return _wireshark_filter; }
            set { _wireshark_filter = value; }
        }
        public bool RedirectToTemporaryFile
        {
            get { return _redirect_to_temporary_file; }
            set { _redirect_to_temporary_file = value; }
        }
        public FileInfo TemporaryFile
        {
            get { return _temporary_file; }
            // Stores a new FileInfo built from the given path; value must not be null, since its
            // FullName is read.
            set { _temporary_file = new FileInfo( value.FullName ); }
        }
        #endregion

        #region Private Functions
        /// <summary>
        /// Reads the Path value of the HKLM App Paths entry for wireshark.exe as the directory
        /// holding tshark.exe. Returns false when the key is absent or holds no values.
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
        /// Quotes a value for a Windows command line by escaping each embedded quote, doubling the
        /// backslashes before it and doubling trailing backslashes, so that a path ending in \
        /// still closes its quote. Null gives an empty quoted argument.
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
        /// Status reaches Completed whenever -h produced output, even if no version was read and
        /// IsValid stays false. Each failure branch sets Aborted with a message.
        /// </summary>
        public void ValidateApplication()
        {
            _status = ThreadStatusState.Running;
            _is_valid = false;

            if (GetApplicationPath())
            {
                _application_file = new FileInfo( _application_path.FullName + "\\" + _application_name );
                if (_application_file.Exists)
                {
                    StartProcess( "-h" );

                    if (_process_output_lines.Count > 0)
                    {
                        ParseVersionString( _process_output_lines[0] );
                        if (_version_number.Major > 0)
                            _is_valid = true;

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
        /// Reads the second space-separated token of the first line as the version. A token that is
        /// not a version resets it to 0.0, so IsValid stays false.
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
        /// Runs tshark with only the glossary request and no capture file. Success means stdout
        /// produced lines, WarningWithData means only stderr did, and Failure means neither did.
        /// Status and Progress are not updated here.
        /// </summary>
        public AnalysisStatus BuildWiresharkFields()
        {
            string process_flags;

            process_flags = BuildWiresharkFieldsFlag();

            StartProcess( process_flags );

            if (_process_output_lines.Count > 0)
                _process_status = AnalysisStatus.Success;
            else if (_process_error_lines.Count > 0)
                _process_status = AnalysisStatus.WarningWithData;
            else
                _process_status = AnalysisStatus.Failure;

            if (_redirect_to_temporary_file && _process_status == AnalysisStatus.Success)
            {
                // FileMode.Create truncates an existing file, so each successful run replaces the
                // previous contents.
                FileStream fs = new FileStream( _temporary_file.FullName, FileMode.Create, FileAccess.Write );
                StreamWriter sw = new StreamWriter( fs );

                for (int i = 0; i < _process_output_lines.Count; i++)
                    sw.WriteLine( _process_output_lines[i] );

                sw.Close();
                fs.Close();
            }

            return _process_status;
        }

        /// <summary>
        /// Blocks the calling thread, polling every 100 ms until the task reports Completed, then
        /// takes its output and error lines.
        /// </summary>
        private void StartProcess(string arguments)
        {
            _tshark_task.Application = new FileInfo( _application_file.FullName );
            _tshark_task.ApplicationVerb = _application_verb;
            _tshark_task.Arguments = arguments;
            _tshark_task.StartTask();

            while (_tshark_task.Status != QuaveLix.Generic.Enums.ThreadStatusState.Completed)
            {
                System.Threading.Thread.Sleep( 100 );
            }

            _process_output_lines = _tshark_task.ProcessOutputLines;
            _process_error_lines = _tshark_task.ProcessErrorLines;
        }

        /// <summary>
        /// For file C:\cap.pcap and filter tcp, the arguments read: -r "C:\cap.pcap" -R "tcp" -T
        /// psml -n -o column.format:"...". The -R argument is passed even when the filter is empty.
        /// </summary>
        public AnalysisStatus ProcessCaptureFile()
        {
            string process_flags;

            process_flags = BuildWiresharkInfile();
            process_flags += BuildWiresharkFilters();
            process_flags += BuildPSMLFlag();
            process_flags += BuildNoNameResolutionFlag();
            process_flags += BuildEnipFieldsFlag();

            StartProcess( process_flags );

            if (_process_output_lines.Count > 0)
                _process_status = AnalysisStatus.Success;
            else if (_process_error_lines.Count > 0)
                _process_status = AnalysisStatus.WarningWithData;
            else
                _process_status = AnalysisStatus.Failure;

            if (_redirect_to_temporary_file && _process_status == AnalysisStatus.Success)
            {
                FileStream fs = new FileStream( _temporary_file.FullName, FileMode.Create, FileAccess.Write );
                StreamWriter sw = new StreamWriter( fs );

                for (int i = 0; i < _process_output_lines.Count; i++)
                    sw.WriteLine( _process_output_lines[i] );

                sw.Close();
                fs.Close();
            }

            return _process_status;
        }

        private string BuildWiresharkInfile()
        {
            string process_flags;
            // Needs CaptureFileInfo.CaptureFile to be set, since its FullName is read.
            process_flags = " -r " + QuoteArgument( _capture_file_info.CaptureFile.FullName );
            return process_flags;
        }

        private string BuildWiresharkFilters()
        {
            string process_flags;
            process_flags = " -R " + QuoteArgument( _wireshark_filter );
            return process_flags;
        }

        private string BuildPSMLFlag()
        {
            // Requests PSML, tshark's XML packet-summary output, with one entry per packet built
            // from the configured columns.
            return " -T psml";
        }

        private string BuildNoNameResolutionFlag()
        {
            // Turns off name resolution so addresses and ports stay numeric.
            return " -n";
        }

        private string BuildEnipFieldsFlag()
        {
            string cmd;
            // column.format takes pairs of title and field code: %m number, %t time, %s source, %d
            // destination, %p protocol and %i info. The %Cus entries add custom columns for the
            // EtherNet/IP connection ID and sequence number fields.
            cmd = " -o column.format:\"No., %m, Time, %t, Source, %s, Destination, %d, Protocol, %p, ENIP-CID, %Cus:enip.cpf.sai.connid, ENIP-SEQ, %Cus:enip.cpf.sai.seq, Info, %i\"";
            return cmd;
        }

        private string BuildWiresharkFieldsFlag()
        {
            string fields_cmd;
            // -G asks tshark to print its field glossary in the fields3 report form instead of
            // reading packets.
            fields_cmd = " -G fields3";
            return fields_cmd;
        }
        #endregion
    }
}
