namespace QuaveLix.Generic
{
    /// <summary>
    /// Name, description and comment of a test, a device or a dataset.
    /// </summary>
    public class Identification
    {
        public Identification()
        {
            return;
        }

        /// <param name="number">The dataset's number (kept by the caller's list; nothing reads it back).</param>
        public Identification(int number, string name, string description, string comment)
        {
            _name = name;
            _description = description;
            _comment = comment;

            return;
        }

        string _name = "";
        public string Name
        {
            set { _name = value; }
            get { return _name; }
        }

        string _description = "";
        public string Description
        {
            set { _description = value; }
            get { return _description; }
        }

        string _comment = "";
        public string Comment
        {
            set { _comment = value; }
            get { return _comment; }
        }
    }

    /// <summary>
    /// Identification of the device under test, printed in the report.
    /// </summary>
    public class DeviceIdentification : Identification
    {
        string _manufacturer = "";
        public string Manufacturer
        {
            set { _manufacturer = value; }
            get { return _manufacturer; }
        }

        string _model = "";
        public string Model
        {
            set { _model = value; }
            get { return _model; }
        }

        string _serial_number = "";
        public string SerialNumber
        {
            set { _serial_number = value; }
            get { return _serial_number; }
        }

        string _firmware_version = "";
        public string FirmwareVersion
        {
            set { _firmware_version = value; }
            get { return _firmware_version; }
        }
    }
}
