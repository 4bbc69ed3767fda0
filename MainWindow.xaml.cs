using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms.Integration;
using System.Windows.Input;
using System.Xml.Schema;

using QuaveLix.Data;
using QuaveLix.Generic;
using Enums = QuaveLix.Generic.Enums;
using QuaveLix.Network;
using QuaveLix.Wireshark;

using System.Windows.Forms.DataVisualization.Charting;
using System.Windows.Media;
using System.Windows.Documents;

namespace QuaveLix
{
    /// <summary>
    /// The main interaction logic window.
    /// </summary>
    public partial class MainWindow : Window
    {
        #region PUBLIC COMMANDS

        public static RoutedCommand CommandPageSetup = new RoutedCommand();
        public static RoutedCommand CommandBuildWiresharkFields = new RoutedCommand();
        public static RoutedCommand CommandProtocolProfiles = new RoutedCommand();
        public static RoutedCommand CommandViewReport = new RoutedCommand();
        public static RoutedCommand CommandAbout = new RoutedCommand();

        #endregion

        #region PRIVATE VARIABLES

        // Application variables
        private BackgroundWorker _background_worker;
        private Chart _chart_main = new Chart();
        private Plotter _plot = new Plotter();
        private static Enums.ProcessStatusState _process_status = Enums.ProcessStatusState.NotStarted;
        private static List<string> _process_log = new List<string>();
        private List<ChartBar> _chart_bar = new List<ChartBar>();
        private bool _activate_save = false;
        private string _report_filename = "";
        private string _temporary_directory = "";

        // File processor variables
        private Capinfos _capinfos = new Capinfos();
        private TShark _tshark = new TShark();
        private List<Identification> _indices = new List<Identification>();
        private List<JitterDatum> _full_data = new List<JitterDatum>();

        // Time consuming process variables
        private ProgressData _progress = new ProgressData();
        private WiresharkFields _wireshark_fields = new WiresharkFields();
        private List<WiresharkFieldType> _wireshark_field_types = new List<WiresharkFieldType>();
        private AnalysisSettings _analysis_settings = new AnalysisSettings();
        private AnalysisResults _analysis_results = new AnalysisResults();

        #endregion

        #region CONSTRUCTORS

        /// <summary>
        /// Constructor for the MainWindow class.
        /// </summary>
        public MainWindow()
        {
            // Call the automatically generated initialization method
            InitializeComponent();

            // Initialize the background work, which handles the time-consuming IO and file processing
            _background_worker = (BackgroundWorker)FindResource("background_worker");
            _background_worker.DoWork += new System.ComponentModel.DoWorkEventHandler(background_worker_DoWork);
            _background_worker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(background_worker_RunWorkerCompleted);
            _background_worker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(background_worker_ProgressChanged);

            // Create command bindings for this session.
            CommandBinding cb_page_setup = new CommandBinding(CommandPageSetup, ExecutedPageSetup, CanExecutePageSetup);
            this.CommandBindings.Add(cb_page_setup);

            CommandBinding cb_build_wireshark_fields = new CommandBinding(CommandBuildWiresharkFields, ExecutedBuildWiresharkFields, CanExecuteBuildWiresharkFields);
            this.CommandBindings.Add(cb_build_wireshark_fields);

            CommandBinding cb_protocol_profiles = new CommandBinding(CommandProtocolProfiles, ExecutedProtocolProfiles, CanExecuteProtocolProfiles);
            this.CommandBindings.Add(cb_protocol_profiles);

            CommandBinding cb_view_report = new CommandBinding(CommandViewReport, ExecutedViewReport, CanExecuteViewReport);
            this.CommandBindings.Add(cb_view_report);
            
            CommandBinding cb_about = new CommandBinding(CommandAbout, ExecutedAbout, CanExecuteAbout);
            this.CommandBindings.Add(cb_about);
        }

        /// <summary>
        /// Actions taken when the main application window has been loaded.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // All components have been created; additional processing must take place before the main window
            // becomes the active window.
            this.Cursor = Cursors.AppStarting;

            // Clear the results objects of any prior information that may have been left behind
            ClearResults();

            // Build the default Wireshark filter based on the information in the Constants structure
            BuildDefaultWiresharkFilter();
            
            // Build the list of available Wireshark field types in lieu of reading an ini data file
            BuildWiresharkFieldTypes();

            // The only time the save button gets activated is when a value is changed in this class.  Send false to
            // initialize it.
            _activate_save = false;

            // Grab a reference to the application temporary directory
            _temporary_directory = Environment.GetEnvironmentVariable("TEMP");

            // Create a windows form host for the jitter chart.  This gets added to the gridChart object on the fly.
            WindowsFormsHost host = new WindowsFormsHost();
            host.Child = _chart_main;
            gridChart.Children.Add(host);

            // Initialize the chart settings
            _chart_main.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.TopBottom;
            _chart_main.BackColor = System.Drawing.Color.AliceBlue;
            _chart_main.BackSecondaryColor = System.Drawing.Color.Azure;

            // Build the chart bars based on the default settings
            BuildChartBars();

            // Open an initialization user dialog box, which gathers the locations of tshark.exe and capinfos.exe and
            // checks the Wireshark fields file in One Fell Swoop
            InitializeQuaveLixWindow window_settings = new InitializeQuaveLixWindow();
            window_settings.TemporaryDirectory = _temporary_directory;
            window_settings.ApplicationDirectory = AppDomain.CurrentDomain.BaseDirectory;
            window_settings.CapinfosApp = _capinfos;
            window_settings.TSharkApp = _tshark;
            bool? window_result = window_settings.ShowDialog();
            if ((bool)window_result == true)
            {
                // If the initialization window shows success, but the Wireshark program has changed since the last
                // time that this application was opened ask the user if he would like to rebuild the Fields File;
                // it's automatically built the first time around.
                if (window_settings.BuildNewFieldsFile)
                {
                    if (MessageBoxResult.Yes == MessageBox.Show(
                        "A different version of Wireshark has been detected since the last time the Wireshark Fields " +
                        "File was built.\nWould you like to rebuild the Fields File now?\n\nYou can rebuild it later " + 
                        "by choosing the option in the Tools menu.", "Rebuild Wireshark Fields File?",
                        MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.Yes))
                    {
                        // User opts to rebuild the fields file
                        BuildWiresharkFieldsWindow window_build = new BuildWiresharkFieldsWindow();
                        window_build.TemporaryDirectory = _temporary_directory;
                        window_build.ApplicationDirectory = AppDomain.CurrentDomain.BaseDirectory;
                        window_build.TSharkApp = _tshark;
                        window_result = window_build.ShowDialog();
                        if ((bool)window_result == true)
                        {
                            // User successfully created a new fields file; record the list of fields
                            _wireshark_fields = window_build.CurrentWiresharkFields;
                        }
                        else
                        {
                            // Problem.  The message box simply displays the error message from the BuildWiresharkFields
                            // dialog box so that the user has some idea of what went wrong.
                            string message = "An error occured while trying to build the Wireshark fields file. ";
                            message += "Please refer to the error below for more information.\n\n";
                            message += "BUILD WIRESHARK FIELDS: " + window_build.ErrorMessage;
                            MessageBox.Show(message, "ERROR: Building Wireshark Fields", MessageBoxButton.OK, MessageBoxImage.Error, MessageBoxResult.OK);
                        }
                    }
                    else
                    {
                        // User opts to use the fields file that was created in the initialization window.
                        _wireshark_fields = window_settings.CurrentWiresharkFields;
                    }
                }
                else
                {
                    // No change to the Wireshark version since the last time the application was opened; the fields
                    // file that was created or identified in the initialization dialog box now gets recorded for later
                    // use in the protocol profiles window.
                    _wireshark_fields = window_settings.CurrentWiresharkFields;
                }
            }
            else
            {
                // Problem.  The message box displays the error message from the initialization dialog box.
                string message = "An error occured while trying to initialize the application. ";
                message += "The application will quit.  Please refer to the error below for more information.\n\n";
                message += "INITALIZATION: " + window_settings.ErrorMessage;
                MessageBox.Show(message, "ERROR: Initializing Application", MessageBoxButton.OK, MessageBoxImage.Error, MessageBoxResult.OK);
                
                // Application startup was a failure.  Close application immediately.
                Close();
            }
            
            // Class initialization succeeded, processes complete
            this.Cursor = Cursors.Arrow;
        }
        #endregion

        #region PUBLIC PROPERTIES

        public AnalysisSettings Settings
        { get { return _analysis_settings; } set { _analysis_settings = value; } }


        public AnalysisResults Results
        { get { return _analysis_results; } set { _analysis_results = value; } }

        #endregion

        #region COMMAND HANDLER METHODS: New

        void CanExecuteNew(object sender, CanExecuteRoutedEventArgs e)
        {
            // New is always executable.
            e.CanExecute = true;
        }

        void ExecutedNew(object sender, ExecutedRoutedEventArgs e)
        {
            // Empty
        }

        #endregion

        #region COMMAND HANDLER METHODS: Open

        void CanExecuteOpen(object sender, CanExecuteRoutedEventArgs e)
        {
            // Open is always executable.
            e.CanExecute = true;
        }

        void ExecutedOpen(object sender, ExecutedRoutedEventArgs e)
        {
            // Empty
        }

        #endregion

        #region COMMAND HANDLER METHODS: Save

        void CanExecuteSave(object sender, CanExecuteRoutedEventArgs e)
        {
            // Save is only executable if something has changed that the user ought to save.
            e.CanExecute = _activate_save;
        }

        void ExecutedSave(object sender, ExecutedRoutedEventArgs e)
        {
            _activate_save = false;
        }

        #endregion

        #region COMMAND HANDLER METHODS: Save As

        void CanExecuteSaveAs(object sender, CanExecuteRoutedEventArgs e)
        {
            // Save As is always executable.
            e.CanExecute = true;
        }

        void ExecutedSaveAs(object sender, ExecutedRoutedEventArgs e)
        {
            // Empty
        }

        #endregion


        #region COMMAND HANDLER METHODS: Page Setup

        void CanExecutePageSetup(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = false;
        }

        void ExecutedPageSetup(object sender, ExecutedRoutedEventArgs e)
        {
            // Empty
        }
        #endregion

        #region COMMAND HANDLER METHODS: Print Preview

        void CanExecutePrintPreview(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = false;
        }

        void ExecutedPrintPreview(object sender, ExecutedRoutedEventArgs e)
        {
            // Empty
        }

        #endregion

        #region COMMAND HANDLER METHODS: Print

        void CanExecutePrint(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        void ExecutedPrint(object sender, ExecutedRoutedEventArgs e)
        {
            // Empty
        }

        #endregion

        #region COMMAND HANDLER METHODS: Close

        void CanExecuteClose(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        void ExecutedClose(object sender, ExecutedRoutedEventArgs e)
        {
            Close();
        }
        #endregion

        #region WINDOW EVENT HANDLER METHODS

        /// <summary>
        /// An action taken just before the application closes.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The application is about to close.  If temporary files were written to the user's temp directory, they
            // are deleted here if they are named QuaveLix_*.*
            if (CleanupTemporaryFiles() == false)
                MessageBox.Show("Trouble cleaning up temporary files.", "WARNING: Cleaning Up", MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        private bool CleanupTemporaryFiles()
        {
            DirectoryInfo tempDirInfo = new DirectoryInfo(_temporary_directory);
            FileInfo[] iNetPTempFiles = tempDirInfo.GetFiles("QuaveLix_*.*");

            for (int n = 0; n < iNetPTempFiles.Count(); n++)
            {
                iNetPTempFiles[n].Delete();
            }

            iNetPTempFiles = tempDirInfo.GetFiles("QuaveLix_*.*");

            if (iNetPTempFiles.Count() != 0)
                return false;
            else
                return true;
        }

        #endregion

        #region PRIVATE METHODS: Building Wireshark Fields

        private void CanExecuteBuildWiresharkFields(object sender, CanExecuteRoutedEventArgs e)
        {
            // Build Wireshark Fields is always enabled.
            e.CanExecute = true;
        }

        /// <summary>
        /// Builds the user interface dialog box for building the Wireshark fields file.
        /// </summary>
        private void ExecutedBuildWiresharkFields(object sender, ExecutedRoutedEventArgs e)
        {
            BuildWiresharkFieldsWindow window_build = new BuildWiresharkFieldsWindow();
            window_build.TemporaryDirectory = _temporary_directory;
            window_build.ApplicationDirectory = AppDomain.CurrentDomain.BaseDirectory;
            window_build.TSharkApp = _tshark;
            bool? window_result = window_build.ShowDialog();

            if ((bool)window_result == true)
            {
                // User successfully created a new fields file; record the list of fields
                _wireshark_fields = window_build.CurrentWiresharkFields;
            }
            else
            {
                // Problem.  The message box simply displays the error message from the BuildWiresharkFields
                // dialog box so that the user has some idea of what went wrong.
                string message = "An error occured while trying to build the Wireshark fields file. ";
                message += "Please refer to the error below for more information.\n\n";
                message += "BUILD WIRESHARK FIELDS: " + window_build.ErrorMessage;
                MessageBox.Show(message, "ERROR: Building Wireshark Fields", MessageBoxButton.OK, MessageBoxImage.Error, MessageBoxResult.OK);
            }
        }

        #endregion

        #region PRIVATE METHODS: Protocol Profiles

        private void CanExecuteProtocolProfiles(object sender, CanExecuteRoutedEventArgs e)
        {
            // Protocol Profiles is always enabled.
            e.CanExecute = true;
        }

        /// <summary>
        /// Builds the user interface dialog box for the protocol profiles.
        /// </summary>
        private void ExecutedProtocolProfiles(object sender, ExecutedRoutedEventArgs e)
        {
            ProtocolProfilesWindow window_profile = new ProtocolProfilesWindow();
            window_profile.CurrentWiresharkFields = _wireshark_fields;
            window_profile.WiresharkFieldTypes = _wireshark_field_types;
            window_profile.ShowDialog();
        }

        #endregion

        #region PRIVATE METHODS: View Report

        private void CanExecuteViewReport(object sender, CanExecuteRoutedEventArgs e)
        {
            // View Report is only enabled once the report file exists.
            bool CanExecute = false;

            if (!string.IsNullOrEmpty(_report_filename))
            {
                FileInfo report = new FileInfo(_report_filename);
                CanExecute = report.Exists;
            }
            e.CanExecute = CanExecute;
        }

        /// <summary>
        /// Opens the report file with its default viewer.
        /// </summary>
        private void ExecutedViewReport(object sender, ExecutedRoutedEventArgs e)
        {
            System.Diagnostics.Process.Start("file:///" + _report_filename);
        }

        #endregion

        #region COMMAND HANDLER METHODS: Help

        void CanExecuteHelp(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = false;
        }

        void ExecutedHelp(object sender, ExecutedRoutedEventArgs e)
        {
            // Empty
        }
        #endregion

        #region COMMAND HANDLER METHODS: About

        void CanExecuteAbout(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        void ExecutedAbout(object sender, ExecutedRoutedEventArgs e)
        {
            AboutBox about_box = new AboutBox(this);
            about_box.ShowDialog();
        }

        #endregion

        #region EVENT HANDLER METHODS : textBoxIpAddress

        private void textBoxIpAddress_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(textBoxIpAddress.Text))
            {
                textBoxIpAddress.Background = Constants.TextBoxBackgroundBrushBlank;
            }
            else
            {
                IPv4Addr check_address = new IPv4Addr(textBoxIpAddress.Text.Trim());
                if (check_address.IsValid == true)
                    textBoxIpAddress.Background = Constants.TextBoxBackgroundBrushValid;
                else
                    textBoxIpAddress.Background = Constants.TextBoxBackgroundBrushInvalid;

                _activate_save = true;
            }

            BuildDefaultWiresharkFilter();
        }

        private void textBoxIpAddress_GotFocus(object sender, RoutedEventArgs e)
        {
            textBoxIpAddress.SelectAll();
        }

        #endregion

        #region EVENT HANDLER METHODS : buttonAdditionalInfo

        private void buttonAdditionalInfo_Click(object sender, RoutedEventArgs e)
        {
            AdditionalInfoWindow window_info = new AdditionalInfoWindow();
            window_info.Settings = _analysis_settings;
            bool? window_result = window_info.ShowDialog();
            if ((bool)window_result == true)
            {
                _analysis_settings = window_info.Settings;
                _activate_save = true;
            }
        }

        #endregion

        #region EVENT HANDLER METHODS : textBoxCaptureFile and buttonCaptureFileBrowse

        private void buttonCaptureFileBrowse_Click(object sender, RoutedEventArgs e)
        {
            // Configure open file dialog box
            Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();
            dlg.Title = "Please select a Wireshark File to open.";
            dlg.Filter = "Wireshark Files (*.pcap, *.cap, *.snoop, *.enc)|*.pcap;*.cap;*.snoop;*.enc|All Files (*.*)|*.*";
            dlg.FilterIndex = 1;

            // Show open file dialog box
            bool? result = dlg.ShowDialog();

            // Process open file dialog box results
            if (result == true)
            {
                // Open document
                string filename = dlg.FileName;
                textBoxCaptureFile.Text = filename;
                _activate_save = true;
            }
        }

        private void textBoxCaptureFile_TextChanged(object sender, TextChangedEventArgs e)
        {
            _activate_save = true;
        }

        private void textBoxCaptureFile_GotFocus(object sender, RoutedEventArgs e)
        {
            textBoxCaptureFile.SelectAll();
        }

        #endregion

        #region EVENT HANDLER METHODS : textBoxWiresharkFilter and checkBoxWiresharkFilterOverride

        private void textBoxWiresharkFilter_TextChanged(object sender, TextChangedEventArgs e)
        {
            _activate_save = true;
        }

        private void textBoxWiresharkFilter_GotFocus(object sender, RoutedEventArgs e)
        {
            if (checkBoxWiresharkFilterOverride.IsChecked == true)
                textBoxWiresharkFilter.SelectAll();
        }

        /// <summary>
        /// Event Handler Method for the check box that controls whether or not the Wireshark filter can be edited by
        /// the user.
        /// </summary>
        private void checkBoxWiresharkFilterOverride_Click(object sender, RoutedEventArgs e)
        {
            // Change the method of building the Wireshark filter based on whether or not the filter is to be a
            // user-specified value.
            if (checkBoxWiresharkFilterOverride.IsChecked == true)   // User-specified filter
            {
                textBoxWiresharkFilter.Background = Constants.TextBoxBackgroundBrushBlank;
                textBoxWiresharkFilter.IsReadOnly = false;
                textBoxWiresharkFilter.IsTabStop = true;
            }
            else if (checkBoxWiresharkFilterOverride.IsChecked == false)    // Default filter; build filter based on the device IP address
            {
                BuildDefaultWiresharkFilter();

                // Make the filter read-only and skip the tab stop in the filter text box
                textBoxWiresharkFilter.Background = Constants.TextBoxBackgroundBrushReadOnly;
                textBoxWiresharkFilter.IsReadOnly = true;
                textBoxWiresharkFilter.IsTabStop = false;
            }

            _activate_save = true;
        }

        #endregion

        #region EVENT HANDLER METHODS : buttonAnalyze (the core of this application)

        private void buttonAnalyze_Click(object sender, RoutedEventArgs e)
        {
            string analyze_message = "";
            _process_log = new List<string>();

            // First thing to do is to validate the capture file
            if (textBoxCaptureFile.Text == "")
            {   // No capture file given
                analyze_message = "No capture file selected.";
                _process_log.Add(DateTime.Now.ToString() + ":\t" + analyze_message);
                MessageBox.Show(analyze_message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                // Make sure capture file exists
                FileInfo capfile = new FileInfo(textBoxCaptureFile.Text);
                if (capfile.Exists)
                {
                    // Only allow user to start new process if there is no process already running
                    if (_process_status != Enums.ProcessStatusState.Active && 
                        _process_status != Enums.ProcessStatusState.Paused)
                    {
                        this.Cursor = Cursors.Wait;
                        _process_status = Enums.ProcessStatusState.Active;

                        // Disable the Analyze button so that no user errors need to be accounted for
                        buttonAnalyze.IsEnabled = false;

                        _analysis_settings.DeviceIp = new IPv4Addr(textBoxIpAddress.Text);
                        _analysis_settings.CaptureFileName = textBoxCaptureFile.Text;
                        _analysis_settings.WiresharkFilterString = textBoxWiresharkFilter.Text;

                        ClearResults();

                        // If the capture file exists, get the statistics
                        _background_worker.RunWorkerAsync();
                    }
                    else
                    {
                        analyze_message = "Analysis process already started.";
                        _process_log.Add(DateTime.Now.ToString() + ":\t" + analyze_message);
                        MessageBox.Show(analyze_message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }
                else
                {
                    analyze_message = "Capture file does not exist.";
                    _process_log.Add(DateTime.Now.ToString() + ":\t" + analyze_message);
                    MessageBox.Show(analyze_message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
        }
        #endregion

        #region EVENT HANDLER METHODS : background_worker

        /// <summary>
        /// The background worker thread's activities.
        /// </summary>
        private void background_worker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            Enums.AnalysisStatus analyze_status = Enums.AnalysisStatus.Failure;
            analyze_status = ValidateCaptureFile(_analysis_settings.CaptureFileName);
            
            if (analyze_status == Enums.AnalysisStatus.Success)
                analyze_status = ProcessCaptureFile(_analysis_settings.CaptureFileName);
            
            if (analyze_status == Enums.AnalysisStatus.Success)
                analyze_status = ProcessWiresharkOutput();

            if (analyze_status == Enums.AnalysisStatus.Success)
                analyze_status = BuildDatasets();

            e.Result = analyze_status;
        }

        /// <summary>
        /// Completion action taken once the background worker has reached the last line in the "background_worker_DoWork"
        /// method.
        /// </summary>
        private void background_worker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (e.Error == null && (Enums.AnalysisStatus)(e.Result) == Enums.AnalysisStatus.Success)
            {
                // Makes the text box results more usable, showing report parameters in the text box and graphing
                // capabilities in the plotter.  The report is saved to the same location as the capture file with 
                // standardized naming.  The dataset that is shown information for is the first one, based on the
                // combo box index.
                comboBoxResultsDataset.Items.Clear();
                for (int n = 0; n < Results.Datasets.Count; n++)
                    comboBoxResultsDataset.Items.Add(Results.Datasets[n].DatasetIdent.Name);
                comboBoxResultsDataset.SelectedIndex = 0;

                // Relay the successful analysis
                textBoxSuccess.Text = "SUCCESS";
                textBoxSuccess.Background = Constants.TextBoxBackgroundBrushValid;
                PopulateResultsTextBox(comboBoxResultsDataset.SelectedIndex);
                BuildChart(comboBoxResultsDataset.SelectedIndex);

                // Make results utilities available
                buttonResultsChartResetZoom.IsEnabled = true;
            }
            else
            {
                _process_status = Enums.ProcessStatusState.Aborted;
            }

            // Cleanup
            this.Cursor = Cursors.Arrow;
            buttonAnalyze.IsEnabled = true;
            _process_status = Enums.ProcessStatusState.Completed;
        }

        private void background_worker_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            progressBarAnalyze.Value = e.ProgressPercentage;
        }

        #endregion

        #region PRIVATE METHODS : Analysis Steps

        private Enums.AnalysisStatus ValidateCaptureFile(string filename)
        {
            Enums.AnalysisStatus validate_status = Enums.AnalysisStatus.Failure;
            string file_validation_message = "";

            DateTime process_start_time = new DateTime();
            DateTime process_end_time = new DateTime();
            TimeSpan process_duration = new TimeSpan();

            // Start the timer...
            if (_capinfos.Status != Enums.ThreadStatusState.Running || _capinfos.Status != Enums.ThreadStatusState.NotInitialized)
            {
                _process_log.Add(DateTime.Now.ToString() + ": Validate Capture File: Started.");
                validate_status = Enums.AnalysisStatus.Success;
                process_start_time = DateTime.Now;
                _progress.Current = _progress.Minimum;
                _background_worker.ReportProgress((int)_progress.Current);

                _capinfos.Progress = _progress;
                _capinfos.ValidateApplication();
                _progress.Current = ((int)_progress.Maximum - (int)_progress.Minimum) / 2 + (int)_progress.Minimum;
                _background_worker.ReportProgress((int)_progress.Current);

                if (_capinfos.IsValid == true)
                    _capinfos.GetCaptureFileInformation(filename);
                else
                {
                    validate_status = Enums.AnalysisStatus.Failure;
                    file_validation_message = "Capinfos does not exist.";
                }

                if (_capinfos.IsValidCaptureFile)
                    Results.CaptureFileInfo = _capinfos.CaptureFileInfo;
                else
                {
                    validate_status = Enums.AnalysisStatus.Failure;
                    file_validation_message = "Not a valid Wireshark capture file.";
                }

                if (validate_status == Enums.AnalysisStatus.Failure)
                {
                    _process_log.Add(DateTime.Now.ToString() + ": Validate Capture File: ERROR!");
                    _process_log.Add(file_validation_message);
                }
                else
                {
                    _process_log.Add(DateTime.Now.ToString() + ": Validate Capture File: " + 
                        Results.CaptureFileInfo.FilePackets + " packets");
                }

                _progress.Current = _progress.Maximum;
                _background_worker.ReportProgress((int)_progress.Current);
                process_end_time = DateTime.Now;
                process_duration = TimeSpan.FromTicks(process_end_time.Ticks - process_start_time.Ticks);
                _process_log.Add(DateTime.Now.ToString() + ": Validate Capture File: Completed in " +
                    process_duration.TotalSeconds.ToString() + " s");
            }
            else
            {
                _process_log.Add(DateTime.Now.ToString() + ": Validate Capture File: Process already started.");
            }

            return validate_status;
        }

        private Enums.AnalysisStatus ProcessCaptureFile(string filename)
        {
            Enums.AnalysisStatus process_status = Enums.AnalysisStatus.Success;
            string validation_message = "";
            
            DateTime process_start_time = new DateTime();
            DateTime process_end_time = new DateTime();
            TimeSpan process_duration = new TimeSpan();

            // Start the timer...
            _process_log.Add(DateTime.Now.ToString() + ": Process Capture File: Started.");
            process_start_time = DateTime.Now;
            _progress.Current = _progress.Minimum;
            _background_worker.ReportProgress((int)_progress.Current);

            _tshark.Progress = _progress;
            _tshark.ValidateApplication();
            _progress.Current = ((int)_progress.Maximum - (int)_progress.Minimum) / 4 + (int)_progress.Minimum;
            _background_worker.ReportProgress((int)_progress.Current);

            long ticks;
            string filename_parameter;
            if (_tshark.IsValid == true)
            {
                _tshark.CaptureFileInfo = Results.CaptureFileInfo;
                _tshark.WiresharkFilter = Settings.WiresharkFilterString;

                ticks = DateTime.Now.ToFileTime();
                filename_parameter = _temporary_directory + "\\QuaveLix_" + ticks.ToString() + ".xml";

                _tshark.RedirectToTemporaryFile = true;
                _tshark.TemporaryFile = new FileInfo(filename_parameter);
                process_status = _tshark.ProcessCaptureFile();

                _progress.Current = ((int)_progress.Maximum - (int)_progress.Minimum) / 4 * 3 + (int)_progress.Minimum;
                _background_worker.ReportProgress((int)_progress.Current);
            }
            else
            {
                process_status = Enums.AnalysisStatus.Failure;
                validation_message = "Tshark does not exist.";
            }

            if (process_status == Enums.AnalysisStatus.Failure)
            {
                _process_log.Add(DateTime.Now.ToString() + ": Process Capture File: ERROR!");
                _process_log.Add(validation_message);
                _process_log.Add(_tshark.ErrorMessage);
            }

            _progress.Current = _progress.Maximum;
            _background_worker.ReportProgress((int)_progress.Current);

            // Stop the timer
            process_end_time = DateTime.Now;
            process_duration = TimeSpan.FromTicks(process_end_time.Ticks - process_start_time.Ticks);
            _process_log.Add(DateTime.Now.ToString() + ": Process Capture File: Completed in " + 
                process_duration.TotalSeconds.ToString() + " s");

            return process_status;
        }

        private Enums.AnalysisStatus ProcessWiresharkOutput()
        {
            Enums.AnalysisStatus process_status = Enums.AnalysisStatus.Success;
            
            // Time-keeping variables
            DateTime process_start_time = new DateTime();
            DateTime process_end_time = new DateTime();
            TimeSpan process_duration = new TimeSpan();
            
            // Local variables
            WiresharkPSMLStructure psml_structure = new WiresharkPSMLStructure();
            WiresharkPSMLPacket current_packet = new WiresharkPSMLPacket();
            string[] delimiters = new string[] { " ", ",", ":" };
            
            EthernetMACAddr current_mac_source = new EthernetMACAddr();
            EthernetMACAddr current_mac_destination = new EthernetMACAddr();
            IPv4Addr current_ip_source = new IPv4Addr();
            IPv4Addr current_ip_destination = new IPv4Addr();
            int enip_cid = 0;
            int enip_sequence = 0;
            
            List<string> indices = new List<string>();
            NetworkPair current_pair = new NetworkPair();
            
            JitterDatum jitter_datum = new JitterDatum();

            // Start the timer...
            _process_log.Add(DateTime.Now.ToString() + ": Process Wireshark Output: Started.");
            process_start_time = DateTime.Now;
            _progress.Current = _progress.Minimum;
            _background_worker.ReportProgress((int)_progress.Current);
            _tshark.Progress = _progress;

            // Load the PSML document
            System.Xml.XmlReader psml_reader = System.Xml.XmlReader.Create(_tshark.TemporaryFile.FullName);
            System.Xml.XmlDocument psml_document = new System.Xml.XmlDocument();
            using (psml_reader)
                psml_document.Load(psml_reader);
            System.Xml.XmlElement psml_root = psml_document.DocumentElement;

            // Read the structure (i.e. - order of columns in file) section of the PSML file
            System.Xml.XmlNodeList psml_nodelist_structure = psml_root.SelectNodes("//structure");
            if (psml_nodelist_structure.Count == 1)
            {
                System.Xml.XmlNode psml_node_structure = psml_nodelist_structure.Item(0);
                List<string> psml_columns = new List<string>();
                int n;

                for (n = 0; n < psml_node_structure.ChildNodes.Count; n++)
                {
                    psml_columns.Add(psml_node_structure.ChildNodes[n].InnerText);
                }

                n = psml_columns.FindIndex(title => title == psml_structure.NumberTitle);
                if (n == -1)
                    process_status = Enums.AnalysisStatus.Failure;
                else
                    psml_structure.NumberIndex = n;

                n = psml_columns.FindIndex(title => title == psml_structure.TimeTitle);
                if (n == -1)
                    process_status = Enums.AnalysisStatus.Failure;
                else
                    psml_structure.TimeIndex = n;

                n = psml_columns.FindIndex(title => title == psml_structure.SourceTitle);
                if (n == -1)
                    process_status = Enums.AnalysisStatus.Failure;
                else
                    psml_structure.SourceIndex = n;

                n = psml_columns.FindIndex(title => title == psml_structure.DestinationTitle);
                if (n == -1)
                    process_status = Enums.AnalysisStatus.Failure;
                else
                    psml_structure.DestinationIndex = n;

                n = psml_columns.FindIndex(title => title == psml_structure.ProtocolTitle);
                if (n == -1)
                    process_status = Enums.AnalysisStatus.Failure;
                else
                    psml_structure.ProtocolIndex = n;

                n = psml_columns.FindIndex(title => title == psml_structure.EnipCidTitle);
                if (n == -1)
                    process_status = Enums.AnalysisStatus.Failure;
                else
                    psml_structure.EnipCidIndex = n;

                n = psml_columns.FindIndex(title => title == psml_structure.EnipSeqTitle);
                if (n == -1)
                    process_status = Enums.AnalysisStatus.Failure;
                else
                    psml_structure.EnipSeqIndex = n;

                n = psml_columns.FindIndex(title => title == psml_structure.InfoTitle);
                if (n == -1)
                    process_status = Enums.AnalysisStatus.Failure;
                else
                    psml_structure.InfoIndex = n;
            }
            else
            {
                process_status = Enums.AnalysisStatus.Failure;
            }

            // Make sure the PSML structure block is valid so that all of the packet information can be read
            if (process_status == Enums.AnalysisStatus.Failure)
            {
                _process_log.Add(DateTime.Now.ToString() + ": Process Wireshark Output: Error reading structure of Wireshark PSML output.");
            }
            else
            {
                // Scan all of the packets that pass the IP, MAC, and Host filters so that identifications can be counted
                // and sorted; these will be the dependent variable of the jitter plot.
                System.Xml.XmlNodeList psml_nodelist_packets = psml_root.SelectNodes("//packet");
                if (psml_nodelist_packets.Count > 0)
                {
                    _process_log.Add(DateTime.Now.ToString() + ": Process Wireshark Output: " + 
                        psml_nodelist_packets.Count + " filtered packets");

                    for (int n = 0; n < psml_nodelist_packets.Count; n++)
                    {
                        System.Xml.XmlNode psml_node_packet = psml_nodelist_packets[n];
                        current_packet = new WiresharkPSMLPacket();
                        current_packet.Number = psml_node_packet.ChildNodes[psml_structure.NumberIndex].InnerText;
                        current_packet.Time = psml_node_packet.ChildNodes[psml_structure.TimeIndex].InnerText;
                        current_packet.Source = psml_node_packet.ChildNodes[psml_structure.SourceIndex].InnerText;
                        current_packet.Destination = psml_node_packet.ChildNodes[psml_structure.DestinationIndex].InnerText;
                        current_packet.Protocol = psml_node_packet.ChildNodes[psml_structure.ProtocolIndex].InnerText;
                        current_packet.EnipCid = psml_node_packet.ChildNodes[psml_structure.EnipCidIndex].InnerText;
                        current_packet.EnipSeq = psml_node_packet.ChildNodes[psml_structure.EnipSeqIndex].InnerText;
                        current_packet.Info = psml_node_packet.ChildNodes[psml_structure.InfoIndex].InnerText;

                        current_pair = new NetworkPair();
                        int current_number;
                        double current_time;
                        int.TryParse(current_packet.Number, out current_number);
                        double.TryParse(current_packet.Time, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out current_time);

                        // It is already assumed that source and destination are MAC and IP addresses
                        current_mac_source = new EthernetMACAddr(current_packet.Source);
                        current_pair.MacSource = current_mac_source;
                        current_ip_source = new IPv4Addr(current_packet.Source);
                        current_pair.IpSource = current_ip_source;

                        current_mac_destination = new EthernetMACAddr(current_packet.Destination);
                        current_pair.MacDestination = current_mac_destination;
                        current_ip_destination = new IPv4Addr(current_packet.Destination);
                        current_pair.IpDestination = current_ip_destination;

                        // Record additional protocol information:  EtherNet/IP
                        if (current_packet.Protocol == "ENIP")
                        {
                            // Take out the EtherNet/IP connection ID if there is one
                            if (!string.IsNullOrEmpty(current_packet.EnipCid))
                            {
                                int.TryParse(current_packet.EnipCid.Remove(0, 2), NumberStyles.HexNumber, null, out enip_cid);
                                current_pair.UseEtherNetIP = true;  // Use this boolean to indicate the CID counter is valid
                                current_pair.EtherNetIPConnID = enip_cid;
                            }

                            // Take out the EtherNet/IP sequence count if there is one
                            if (!string.IsNullOrEmpty(current_packet.EnipSeq))
                            {
                                int.TryParse(current_packet.EnipSeq, out enip_sequence);
                            }
                        }

                        string current_pair_string = current_pair.ToString();
                        int current_index;

                        if (indices.Contains(current_pair_string))
                        {
                            current_index = indices.IndexOf(current_pair_string);
                        }
                        else
                        {
                            current_index = indices.Count;
                            indices.Add(current_pair_string);

                            string identification_include = "IP Source == " + current_ip_source.ToString() +
                                "\nIP Destination == " + current_ip_destination.ToString();
                            if (current_pair.UseEtherNetIP == true)
                                identification_include += "\nEtherNet/IP Connection ID == 0x" + enip_cid.ToString("X");

                            Identification current_identification = new Identification(indices.Count,
                                current_pair_string, "Network Address Pair", identification_include);

                            _indices.Add(current_identification);
                        }
                        
                        jitter_datum = new JitterDatum(current_index, current_time);
                        _full_data.Add(jitter_datum);

                        // The Current value of the progress bar changes from the Minimum value to the Maximum value
                        // over the course of the loop.
                        _progress.Current = n * 100 / psml_nodelist_packets.Count;
                        _background_worker.ReportProgress((int)_progress.Current);

                    }// endfor

                    if (_indices.Count == 1)
                    {
                        _process_log.Add(DateTime.Now.ToString() + ": Process Wireshark Output: " + _indices.Count + " dataset");
                    }
                    else
                    {
                        _process_log.Add(DateTime.Now.ToString() + ": Process Wireshark Output: " + _indices.Count + " datasets");
                    }
                }
                else
                {
                    process_status = Enums.AnalysisStatus.NoData;
                    _process_log.Add(DateTime.Now.ToString() + ": Process Wireshark Output: " +
                        "No packets captured that match the desired filter.");
                }
            }// endelse

            // Make sure the report bar is fully completed
            _progress.Current = _progress.Maximum;
            _background_worker.ReportProgress((int)_progress.Current);

            // End the timer at the end of the method
            process_end_time = DateTime.Now;
            process_duration = TimeSpan.FromTicks(process_end_time.Ticks - process_start_time.Ticks);
            _process_log.Add(DateTime.Now.ToString() + ": Process Wireshark Output: Completed in " +
                process_duration.TotalSeconds.ToString() + " s");

            return process_status;
        }

        private static void WiresharkPSMLValidationEventHandler(object sender, ValidationEventArgs e)
        {
            _process_log.Add(e.Message);
        }

        private Enums.AnalysisStatus BuildDatasets()
        {
            Enums.AnalysisStatus process_status = Enums.AnalysisStatus.Success;

            // Time-keeping variables
            DateTime process_start_time = new DateTime();
            DateTime process_end_time = new DateTime();
            TimeSpan process_duration = new TimeSpan();

            // Start the timer...
            _process_log.Add(DateTime.Now.ToString() + ": Build Datasets: Started.");
            process_start_time = DateTime.Now;
            _progress.Current = _progress.Minimum;
            _background_worker.ReportProgress((int)_progress.Current);

            
            for (int idx = 0; idx < _indices.Count; idx++)
            {   // Comparing index #0 to all of the arrival times in "_full_data (#0)"
                // Comparing index #1 to all of the arrival times in "_full_data (#1)" etc.
                List<double> arrival_times = new List<double>();

                for (int iter = 0; iter < _full_data.Count; iter++)
                {
                    if (idx == _full_data[iter].Index)
                        arrival_times.Add(Math.Round(_full_data[iter].DatumValue, 6));

                    _progress.Current = (int)(100L * ((long)idx * _full_data.Count + iter) / ((long)_indices.Count * _full_data.Count) / 2);
                    _background_worker.ReportProgress((int)_progress.Current);

                }

                // If the filtered capture file has at least 10 data points, it will create a usable dataset
                if (arrival_times.Count >= 10)
                {
                    // Makes sure the list of points is created and destroyed on each pass of the loop
                    // Note that these are sets of points "pairs" E[t_n, (t_n - t_(n-1))].  Note that "time_deltas"
                    // has no point in it for t_1 because of the mathematical impossibility in this reduction
                    // method; "#_1 - #_0" must be populated before "#_2 - #_1", etc.
                    // Note that a maximum of three data points are removed; these are for the Throughput Test dataset,
                    // early Omni-Ping EtherNet/IP measurements, etc.
                    List<Point> points_time_deltas = new List<Point>();
                    List<double> time_deltas = new List<double>();

                    for (int iter = 1; iter < arrival_times.Count; iter++)
                    {
                        double time_delta = (arrival_times[iter] - arrival_times[iter - 1]) / Math.Pow(10, -3);
                        time_delta = Math.Round(time_delta, 3);
                        time_deltas.Add(time_delta);
                    }

                    // Remove the first three elements of the list so that the first three arrival times do not generate
                    // any time deltas; Zipline throughput tests and other non-cyclic timings are eliminated this way.
                    arrival_times.RemoveRange(0, 3);
                    time_deltas.RemoveRange(0, 2);

                    for (int n = 0; n < arrival_times.Count; n++)
                    {
                        points_time_deltas.Add(new Point(arrival_times[n], time_deltas[n]));
                    }
                    
                    // Build the dataset
                    Data.TestDataset current_test = new Data.TestDataset();
                    current_test.Settings = _analysis_settings;
                    current_test.DatasetIdent = _indices[idx];
                    current_test.Points = points_time_deltas;

                    current_test.JitterStats.Dataset = points_time_deltas;
                    current_test.BuildHistogram();
                    Results.Datasets.Add(current_test);
                }// endif

            }// endfor

            // No network pair has the 10 data points that a usable dataset needs
            if (Results.Datasets.Count == 0)
                process_status = Enums.AnalysisStatus.NoData;

            // Make sure the progress bar is completed at the end of the loop
            _progress.Current = _progress.Maximum;
            _background_worker.ReportProgress((int)_progress.Current);

            // Finish by ending the timer...
            process_end_time = DateTime.Now;
            process_duration = TimeSpan.FromTicks(process_end_time.Ticks - process_start_time.Ticks);
            _process_log.Add(DateTime.Now.ToString() + ": Build Datasets: Completed in " +
                process_duration.TotalSeconds.ToString() + " s");

            return process_status;
        }
        #endregion

        #region EVENT HANDLER METHODS : Results Area (the real results of this entire methodology)

        private void comboBoxResultsDataset_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (comboBoxResultsDataset.Items.Count >= 1)
            {
                PopulateResultsTextBox(comboBoxResultsDataset.SelectedIndex);
                BuildChart(comboBoxResultsDataset.SelectedIndex);
            }
        }

        private void buttonResultsChartOptions_Click(object sender, RoutedEventArgs e)
        {
        }

        private void buttonResultsChartResetZoom_Click(object sender, RoutedEventArgs e)
        {
            _plot.ResetZoom();
        }
        #endregion

        #region PRIVATE UTILITY METHODS

        private void BuildDefaultWiresharkFilter()
        {   // Assume it's an EtherNet/IP Class1 Multicast packet
            string display_filter = Constants.DefaultWiresharkFilterEtherNetIPClass1Multicast;

            // If the device IP address is a valid IP, then restrict the filter to packets originating from that IP.
            IPv4Addr device_ip = new IPv4Addr(textBoxIpAddress.Text);
            if (device_ip.IsValid == true)
            {
                display_filter += " && " + Constants.DefaultWiresharkFilterIpSourcePart1 + device_ip.ToString() +
                    Constants.DefaultWiresharkFilterIpSourcePart2;
            }

            // Only build the filter for the text box if the user has not specified an override
            if (checkBoxWiresharkFilterOverride.IsChecked == false)
            {
                textBoxWiresharkFilter.Text = display_filter;
            }
        }

        private void ClearResults()
        {
            // Create a new analysis results class
            _analysis_results = new AnalysisResults();

            // Clear lists
            _full_data = new List<JitterDatum>();
            _indices = new List<Identification>();
            _process_log = new List<string>();

            // Clear some results screen items
            _report_filename = "";
            comboBoxResultsDataset.Items.Clear();
            _plot.ClearChart();
            _chart_main.Titles.Clear();
            _chart_main.Titles.Add(new System.Windows.Forms.DataVisualization.Charting.Title("No Dataset Selected!", System.Windows.Forms.DataVisualization.Charting.Docking.Top, new System.Drawing.Font("Trebuchet MS", 24, System.Drawing.FontStyle.Bold), System.Drawing.Color.DarkBlue));
            textBoxResults.Text = "No Dataset Selected!";
            textBoxSuccess.Text = "NO DATA!";
            textBoxSuccess.Background = Constants.TextBoxBackgroundBrushBlank;

        }

        private void PopulateResultsTextBox(int index)
        {
            string results_text = "";
            double results_decimal = 0d;

            results_text += "File: " + Results.CaptureFileInfo.CaptureFile.Name + "\n";
            results_text += "Data Points: " + Results.Datasets[index].Points.Count + "\n\n";
            results_decimal = Results.Datasets[index].JitterStats.Mean;
            results_text += "Mean: " + results_decimal.ToString() + " ms\n";
            results_decimal = Results.Datasets[index].JitterStats.Minimum;
            results_text += "Min: " + results_decimal.ToString() + " ms";
            results_decimal = Math.Round((Results.Datasets[index].JitterStats.Mean - 
                Results.Datasets[index].JitterStats.Minimum) / Results.Datasets[index].JitterStats.Mean * 100, 3);
            results_text += " (" + results_decimal.ToString() + "%)\n";
            results_decimal = Results.Datasets[index].JitterStats.Maximum;
            results_text += "Max: " + results_decimal.ToString() + " ms";
            results_decimal = Math.Round((Results.Datasets[index].JitterStats.Maximum -
                Results.Datasets[index].JitterStats.Mean) / Results.Datasets[index].JitterStats.Mean * 100, 3);
            results_text += " (" + results_decimal.ToString() + "%)\n";
            results_decimal = Results.Datasets[index].JitterStats.StandardDeviation;
            results_text += "StdDev: " + results_decimal.ToString() + " ms";
            results_decimal = Math.Round(Results.Datasets[index].JitterStats.StandardDeviation / 
                Results.Datasets[index].JitterStats.Mean * 100, 6);
            results_text += " (" + results_decimal.ToString() + "%)\n";

            textBoxResults.Text = results_text;
        }

        private void BuildChart(int index)
        {
            _plot.ChartBars = _chart_bar;
            _plot.ChartMain = _chart_main;
            _plot.Dataset = Results.Datasets[index];
            _plot.ProcessLog = _process_log;
            _plot.PlotResults();
            _report_filename = _plot.BuildReport(textBoxCaptureFile.Text);
        }

        private void BuildChartBars()
        {
            _chart_bar = new List<ChartBar>();

            if (Constants.Bar1EnabledDefault)
                _chart_bar.Add(new ChartBar(Constants.Bar1ColorDefault, 10));

            if (Constants.Bar2EnabledDefault)
                _chart_bar.Add(new ChartBar(Constants.Bar2ColorDefault, 25));

            if (Constants.Bar3EnabledDefault)
                _chart_bar.Add(new ChartBar(Constants.Bar3ColorDefault, 50));

            if (Constants.Bar4EnabledDefault)
                _chart_bar.Add(new ChartBar(Constants.Bar4ColorDefault, 100));

            if (Constants.Bar5EnabledDefault)
                _chart_bar.Add(new ChartBar(Constants.Bar5ColorDefault, 200));

            if (Constants.Bar6EnabledDefault)
                _chart_bar.Add(new ChartBar(Constants.Bar6ColorDefault, 400));

            if (Constants.Bar7EnabledDefault)
                _chart_bar.Add(new ChartBar(Constants.Bar7ColorDefault, 996));

            if (Constants.Bar8EnabledDefault)
                _chart_bar.Add(new ChartBar(Constants.Bar8ColorDefault, 997));

            if (Constants.Bar9EnabledDefault)
                _chart_bar.Add(new ChartBar(Constants.Bar9ColorDefault, 998));

            if (Constants.Bar10EnabledDefault)
                _chart_bar.Add(new ChartBar(Constants.Bar10ColorDefault, 999));
        }

        private void BuildWiresharkFieldTypes()
        {
            _wireshark_field_types = new List<WiresharkFieldType>();
            _wireshark_field_types.Add(WiresharkFieldType.None);
            _wireshark_field_types.Add(WiresharkFieldType.Protocol);
            _wireshark_field_types.Add(WiresharkFieldType.Boolean);
            _wireshark_field_types.Add(WiresharkFieldType.UInt8);
            _wireshark_field_types.Add(WiresharkFieldType.UInt16);
            _wireshark_field_types.Add(WiresharkFieldType.UInt24);
            _wireshark_field_types.Add(WiresharkFieldType.UInt32);
            _wireshark_field_types.Add(WiresharkFieldType.UInt64);
            _wireshark_field_types.Add(WiresharkFieldType.Int8);
            _wireshark_field_types.Add(WiresharkFieldType.Int16);
            _wireshark_field_types.Add(WiresharkFieldType.Int24);
            _wireshark_field_types.Add(WiresharkFieldType.Int32);
            _wireshark_field_types.Add(WiresharkFieldType.Int64);
            _wireshark_field_types.Add(WiresharkFieldType.Float);
            _wireshark_field_types.Add(WiresharkFieldType.Double);
            _wireshark_field_types.Add(WiresharkFieldType.AbsoluteTime);
            _wireshark_field_types.Add(WiresharkFieldType.RelativeTime);
            _wireshark_field_types.Add(WiresharkFieldType.String);
            _wireshark_field_types.Add(WiresharkFieldType.StringZ);
            _wireshark_field_types.Add(WiresharkFieldType.EBCDIC);
            _wireshark_field_types.Add(WiresharkFieldType.UIntString);
            _wireshark_field_types.Add(WiresharkFieldType.Ether);
            _wireshark_field_types.Add(WiresharkFieldType.Bytes);
            _wireshark_field_types.Add(WiresharkFieldType.UIntBytes);
            _wireshark_field_types.Add(WiresharkFieldType.IPv4);
            _wireshark_field_types.Add(WiresharkFieldType.IPv6);
            _wireshark_field_types.Add(WiresharkFieldType.IPXNet);
            _wireshark_field_types.Add(WiresharkFieldType.FrameNum);
            _wireshark_field_types.Add(WiresharkFieldType.PCRE);
            _wireshark_field_types.Add(WiresharkFieldType.GUID);
            _wireshark_field_types.Add(WiresharkFieldType.OID);
            _wireshark_field_types.Add(WiresharkFieldType.NumTypes);
        }

        #endregion

    }// End public partial class MainWindow
}// End namespace QuaveLix
