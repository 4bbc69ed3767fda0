using System;
using System.IO;
using System.Diagnostics;
using System.Collections.Generic;

namespace QuaveLix.Wireshark
{
    public class ProcessTask : QuaveLix.Generic.ThreadWrapper
    {        
        #region Base Class Override Methods
        //We will not directly expose the ability to re-implement the do task method.
        protected override void DoTask()
        {
            /* Three tasks for process task so really not much to do here.  Just three
             * steps to use the process class for what ever application I'm going to run.
             * It's designed to be generic */

            System.Diagnostics.ProcessStartInfo process_startup_info = new System.Diagnostics.ProcessStartInfo();
            System.Diagnostics.Process process_it = new System.Diagnostics.Process();

            _progress = 0;
            Status = QuaveLix.Generic.Enums.ThreadStatusState.Running;
            process_startup_info.FileName = _application.FullName;
            process_startup_info.Arguments = _arguments;
            process_startup_info.CreateNoWindow = true;
            process_startup_info.UseShellExecute = false;
            process_startup_info.RedirectStandardOutput = true;
            process_startup_info.RedirectStandardError = true;
            process_startup_info.Verb = _application_verb;

            process_it.OutputDataReceived += new System.Diagnostics.DataReceivedEventHandler(ProcessTaskOutputHandler);
            process_it.ErrorDataReceived += new System.Diagnostics.DataReceivedEventHandler(ProcessTaskErrorHandler);

            process_it.StartInfo = process_startup_info;
            process_it.Start();

            _progress = 90;

            //Put asynchronous read methods in to place...
            _process_output_lines = new List<string>();
            _process_error_lines = new List<string>();

            //...and start the read raw data methods up...
            process_it.BeginOutputReadLine();
            process_it.BeginErrorReadLine();

            //Wait for the end.
            process_it.WaitForExit();
        }
       
        protected override void OnCompleted()
        {
            Status = QuaveLix.Generic.Enums.ThreadStatusState.Completed;
            _progress = 100;
        }
        #endregion Base Class Override Methods

        #region Internal properties
        /// <summary>
        /// The file name and path of the executable to run.
        /// </summary>
        private System.IO.FileInfo _application;
        public System.IO.FileInfo Application
        {
            get
            {
                return _application;
            }
            set
            {
                _application = new System.IO.FileInfo(value.FullName);
            }
        }

        private string _application_verb;
        public string ApplicationVerb
        {
            get
            {
                return _application_verb;
            }
            set
            {
                _application_verb = value;
            }
        }

        /// <summary>
        /// Provides us with runtime arguments for the executable file if required.
        /// </summary>
        private string _arguments;
        public string Arguments
        {
            get
            {
                return _arguments;
            }
            set
            {
                _arguments = value;
            }
        }

        private List<string> _process_output_lines;
        public List<string> ProcessOutputLines
        {
            get
            {
                return _process_output_lines;
            }
            protected set
            {
                _process_output_lines = value;
            }
        }

        private List<string> _process_error_lines;
        public List<string> ProcessErrorLines
        {
            get
            {
                return _process_error_lines;
            }
            protected set
            {
                _process_error_lines = value;
            }
        }
        #endregion Internal Properties

        #region Methods
        /// <summary>
        /// Linked to the asynchronous read callback, we use this to copy out every string
        /// (or text) to a particular read hook.
        /// </summary>
        /// <param name="sendingProcess">Reference back to the process it's self.</param>
        /// <param name="outLine">Data information to the data received.</param>
        private void ProcessTaskOutputHandler(Object sendingProcess, System.Diagnostics.DataReceivedEventArgs outLine)
        {
            // Collect the process output.
            if (!String.IsNullOrEmpty(outLine.Data))
            {
                _process_output_lines.Add(outLine.Data);
            }
        }

        private void ProcessTaskErrorHandler(Object sendingProcess, System.Diagnostics.DataReceivedEventArgs errLine)
        {
            if (!String.IsNullOrEmpty(errLine.Data))
            {
                _process_error_lines.Add(errLine.Data);
            }
        }
        #endregion Methods
    }
}
