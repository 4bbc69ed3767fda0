/*
 * Checks at startup that capinfos and tshark are usable and loads a saved Wireshark field list. A
 * BackgroundWorker validates both applications, then deserializes QuaveLix_Wireshark_Fields.xml
 * from the application directory when it exists. A DispatcherTimer copies the status text to the
 * window every 10 ms. The window closes with DialogResult true unless validation fails.
 * BuildNewFieldsFile then tells the caller whether the saved list can be reused or a new one must
 * be built.
 */
using QuaveLix.Wireshark;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Xml.Serialization;

namespace QuaveLix
{
	public partial class InitializeQuaveLixWindow : Window
	{
		private BackgroundWorker _worker = new BackgroundWorker();

		private DispatcherTimer _timer = new DispatcherTimer();

		private bool? _result = false;

		private string _status_message = "";

		private string _application_directory = "";

		private string _temporary_directory = "";

		private Capinfos _capinfos_app = new Capinfos();

		private TShark _tshark_app = new TShark();

		/// <summary>
		/// Starts true so that a missing, unreadable or out-of-date file asks for a rebuild; only a
		/// version match clears it.
		/// </summary>
		private bool _build_new_fields_file = true;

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

		public Capinfos CapinfosApp
		{
			get
			{
				return this._capinfos_app;
			}
			set
			{
				this._capinfos_app = value;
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

		public bool BuildNewFieldsFile
		{
			get
			{
				return this._build_new_fields_file;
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

		public InitializeQuaveLixWindow()
		{
			this.InitializeComponent();
			this._worker.DoWork += new DoWorkEventHandler(this.worker_DoWork);
			this._worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.worker_RunWorkerCompleted);
		}

		private void worker_DoWork(object sender, DoWorkEventArgs e)
		{
			// Reading the fields file runs only after both applications validate, since its
			// version check uses tshark's version string.
			if (this.InitializeWiresharkApplications() && this.ReadWiresharkFieldsFile())
			{
				this._result = true;
			}
		}

		private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			base.DialogResult = this._result;
			base.Close();
		}

		private bool InitializeWiresharkApplications()
		{
			this._status_message = "Validating Wireshark Applications";
			this._capinfos_app.ValidateApplication();
			// Only an explicit false stops here; capinfos is checked before tshark, so a failing
			// capinfos reports only its own error.
			if (this._capinfos_app.IsValid == false)
			{
				this._error_message = "Capinfos Not Valid";
				return false;
			}
			this._tshark_app.ValidateApplication();
			if (this._tshark_app.IsValid == false)
			{
				this._error_message = "TShark Not Valid";
				return false;
			}
			return true;
		}

		private bool ReadWiresharkFieldsFile()
		{
			this._status_message = "Reading Wireshark Fields File";
			FileInfo fileInfo = new FileInfo(this._application_directory + "\\QuaveLix_Wireshark_Fields.xml");
			if (fileInfo.Exists)
			{
				XmlSerializer xmlSerializer = new XmlSerializer(typeof(WiresharkFields));
				TextReader textReader = new StreamReader(fileInfo.FullName);
				try
				{
					// When deserialization fails the assignment does not happen, and
					// CurrentWiresharkFields stays the empty default.
					this._current_wireshark_fields = (WiresharkFields)xmlSerializer.Deserialize(textReader);
				}
				catch (InvalidOperationException)
				{
					// A fields file that cannot be read is built anew, as a missing one is.
					return true;
				}
				finally
				{
					// Runs on the early return from the catch as well, so the reader is closed on
					// both paths.
					textReader.Close();
				}
				// An exact string match is needed; any other version string leaves
				// BuildNewFieldsFile true even though the file was loaded.
				if (this._current_wireshark_fields.WiresharkVersion == this._tshark_app.VersionString)
				{
					this._build_new_fields_file = false;
				}
			}
			return true;
		}

		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			this._timer.Interval = TimeSpan.FromMilliseconds(10.0);
			this._timer.Tick += new EventHandler(this.timer_Task);
			this._timer.Start();
			this._worker.WorkerSupportsCancellation = true;
			this._worker.RunWorkerAsync();
		}

		private void timer_Task(object sender, EventArgs e)
		{
			this.textBlockStatus.Text = this._status_message;
		}
	}
}
