/*
 * Builds the Wireshark protocol and field list in the background and saves it as XML. A
 * BackgroundWorker runs three steps in order. First, tshark writes its field listing to a text
 * file in the temporary directory. Next, the lines of that file are parsed into WiresharkFields.
 * Last, the result is serialized to an .xml file of the same base name in the application
 * directory. A DispatcherTimer copies the status text and running counts onto the window while the
 * worker runs, and the window closes with DialogResult true only if all three steps returned true.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Xml.Serialization;
using QuaveLix.Wireshark;

namespace QuaveLix
{
	public partial class BuildWiresharkFieldsWindow : Window
	{
		private BackgroundWorker _worker = new BackgroundWorker();

		private DispatcherTimer _timer = new DispatcherTimer();

		/// <summary>
		/// Stays false unless every step succeeds; an exception thrown in a step ends DoWork early
		/// and leaves it false.
		/// </summary>
		private bool? _result = false;

		private string _status_message = "";

		private string _application_directory = "";

		private string _temporary_directory = "";

		private TShark _tshark_app = new TShark();

		private string _output_filename = "";

		private WiresharkFields _current_wireshark_fields = new WiresharkFields();

		private string _error_message = "";

		public string ApplicationDirectory
		{
			set
			{
				this._application_directory = value;
			}
		}

		public string TemporaryDirectory
		{
			set
			{
				this._temporary_directory = value;
			}
		}

		public TShark TSharkApp
		{
			get
			{
				return this._tshark_app;
			}
			set
			{
				this._tshark_app = value;
			}
		}

		public string OutputFilename
		{
			get
			{
				return this._output_filename;
			}
		}

		public WiresharkFields CurrentWiresharkFields
		{
			get
			{
				return this._current_wireshark_fields;
			}
		}

		public string ErrorMessage
		{
			get
			{
				return this._error_message;
			}
		}

		public BuildWiresharkFieldsWindow()
		{
			this.InitializeComponent();
			this._worker.DoWork += new DoWorkEventHandler(this.worker_DoWork);
			this._worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.worker_RunWorkerCompleted);
		}

		private void worker_DoWork(object sender, DoWorkEventArgs e)
		{
			// The && chain stops at the first step that returns false, so later steps never read a
			// file that was not written.
			if (this.BuildBaseFieldsFile() && this.ReadBaseFieldsFile() && this.ExportXmlFieldsFile())
			{
				this._result = true;
			}
		}

		private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			base.DialogResult = this._result;
			base.Close();
		}

		private bool BuildBaseFieldsFile()
		{
			// A null IsValid means TShark has not been validated yet, so it is validated only
			// then; an already validated TShark is not rechecked.
			if (!this._tshark_app.IsValid.HasValue)
			{
				this._status_message = "Validating TShark";
				this._tshark_app.ValidateApplication();
			}
			// Comparing with true sends both false and a still unknown result to the error branch.
			if (this._tshark_app.IsValid == true)
			{
				this._status_message = "Generating Fields File";
				this._tshark_app.RedirectToTemporaryFile = true;
				this._tshark_app.TemporaryFile = new FileInfo(this._temporary_directory + "\\QuaveLix_Wireshark_Fields.txt");
				if (this._tshark_app.BuildWiresharkFields() != QuaveLix.Generic.Enums.AnalysisStatus.Success)
				{
					this._error_message = "Problem Generating Fields File";
					return false;
				}
			}
			else
			{
				this._error_message = "TShark Not Valid";
				return false;
			}
			return true;
		}

		private bool ReadBaseFieldsFile()
		{
			this._status_message = "Reading Wireshark Fields File";
			StreamReader streamReader = File.OpenText(this._tshark_app.TemporaryFile.FullName);
			string text = "";
			// The version stamp lets a later start compare the saved file with the installed
			// TShark.
			this._current_wireshark_fields.WiresharkVersion = this._tshark_app.VersionString;
			while (streamReader.Peek() >= 0)
			{
				text = streamReader.ReadLine();
				// Case is ignored, so lines starting with p or P are protocol lines and f or F are
				// field lines; other lines and lines that fail to parse are skipped.
				if (text.StartsWith("P", true, CultureInfo.CurrentCulture))
				{
					WiresharkProtocol wiresharkProtocol = new WiresharkProtocol();
					if (wiresharkProtocol.TryParse(text))
					{
						this._current_wireshark_fields.WiresharkProtocols.Add(wiresharkProtocol);
					}
				}
				else if (text.StartsWith("F", true, CultureInfo.CurrentCulture))
				{
					WiresharkHeaderField wiresharkHeaderField = new WiresharkHeaderField();
					if (wiresharkHeaderField.TryParse(text))
					{
						this._current_wireshark_fields.WiresharkHeaderFields.Add(wiresharkHeaderField);
					}
				}
			}
			streamReader.Close();
			return true;
		}

		private bool ExportXmlFieldsFile()
		{
			this._status_message = "Exporting XML Fields File";
			// Replaces the extension, so QuaveLix_Wireshark_Fields.txt becomes
			// QuaveLix_Wireshark_Fields.xml in the application directory.
			string text = this._application_directory + "\\" + this._tshark_app.TemporaryFile.Name.Remove(this._tshark_app.TemporaryFile.Name.LastIndexOf(this._tshark_app.TemporaryFile.Extension)) + ".xml";
			XmlSerializer xmlSerializer = new XmlSerializer(typeof(WiresharkFields));
			TextWriter textWriter = new StreamWriter(text);
			xmlSerializer.Serialize(textWriter, this._current_wireshark_fields);
			textWriter.Close();
			return true;
		}

		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			// Status is polled every 10 ms on the UI thread rather than reported by the worker.
			this._timer.Interval = TimeSpan.FromMilliseconds(10.0);
			this._timer.Tick += new EventHandler(this.timer_Task);
			this._timer.Start();
			this._worker.WorkerSupportsCancellation = true;
			this._worker.RunWorkerAsync();
		}

		private void timer_Task(object sender, EventArgs e)
		{
			this.textBlockStatus.Text = this._status_message;
			this.textBlockProtocols.Text = this._current_wireshark_fields.WiresharkProtocols.Count.ToString();
			this.textBlockHeaderFields.Text = this._current_wireshark_fields.WiresharkHeaderFields.Count.ToString();
		}
	}
}
