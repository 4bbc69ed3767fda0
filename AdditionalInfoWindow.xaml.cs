/*
 * Lets the user edit the test and device identification held in an AnalysisSettings object. When
 * the window loads, it copies the settings' fields into the text boxes. The OK button copies them
 * back and makes ShowDialog return true. Settings must be assigned before the window loads,
 * because Window_Loaded reads it then.
 */
using System.Windows;

using QuaveLix.Data;

namespace QuaveLix
{
    /// <summary>
    /// Test and device identification that the report prints under "Additional Information".
    /// </summary>
    public partial class AdditionalInfoWindow : Window
    {
        #region PRIVATE VARIABLES

        /// <summary>
        /// Starts as a fresh AnalysisSettings, so a window shown without assigning Settings opens
        /// with that object's default texts.
        /// </summary>
        private AnalysisSettings _analysis_settings = new AnalysisSettings();

        #endregion

        #region CONSTRUCTORS

        public AdditionalInfoWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills the text boxes from the settings.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            textBoxTestName.Text = _analysis_settings.TestInfo.Name;
            textBoxTestDescription.Text = _analysis_settings.TestInfo.Description;
            textBoxTestComment.Text = _analysis_settings.TestInfo.Comment;

            textBoxDeviceName.Text = _analysis_settings.DeviceInfo.Name;
            textBoxDeviceManufacturer.Text = _analysis_settings.DeviceInfo.Manufacturer;
            textBoxDeviceDescription.Text = _analysis_settings.DeviceInfo.Description;
            textBoxDeviceModel.Text = _analysis_settings.DeviceInfo.Model;
            textBoxDeviceSerialNumber.Text = _analysis_settings.DeviceInfo.SerialNumber;
            textBoxDeviceFirmwareVersion.Text = _analysis_settings.DeviceInfo.FirmwareVersion;
            textBoxDeviceComment.Text = _analysis_settings.DeviceInfo.Comment;
        }

        #endregion

        #region PUBLIC PROPERTIES

        /// <summary>
        /// A caller reads this after the dialog returns true to get the edited values.
        /// </summary>
        public AnalysisSettings Settings
        { get { return _analysis_settings; } set { _analysis_settings = value; } }

        #endregion

        #region EVENT HANDLER METHODS

        /// <summary>
        /// Writes the text boxes into the settings and closes the window; Cancel closes it without writing.
        /// </summary>
        private void buttonOk_Click(object sender, RoutedEventArgs e)
        {
            // Every text box is written back, so a box left blank stores an empty string rather
            // than keeping the old value.
            _analysis_settings.TestInfo.Name = textBoxTestName.Text;
            _analysis_settings.TestInfo.Description = textBoxTestDescription.Text;
            _analysis_settings.TestInfo.Comment = textBoxTestComment.Text;

            _analysis_settings.DeviceInfo.Name = textBoxDeviceName.Text;
            _analysis_settings.DeviceInfo.Manufacturer = textBoxDeviceManufacturer.Text;
            _analysis_settings.DeviceInfo.Description = textBoxDeviceDescription.Text;
            _analysis_settings.DeviceInfo.Model = textBoxDeviceModel.Text;
            _analysis_settings.DeviceInfo.SerialNumber = textBoxDeviceSerialNumber.Text;
            _analysis_settings.DeviceInfo.FirmwareVersion = textBoxDeviceFirmwareVersion.Text;
            _analysis_settings.DeviceInfo.Comment = textBoxDeviceComment.Text;

            // Setting DialogResult makes ShowDialog return true, which tells the caller the fields
            // were written.
            DialogResult = true;
            Close();
        }

        #endregion
    }
}
