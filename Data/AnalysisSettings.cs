/*
 * Holds the inputs for one analysis: test and device identification, the device IPv4 address, the
 * capture file name, and a Wireshark filter flag and string.
 */
using System;
using QuaveLix.Generic;
using QuaveLix.Network;

namespace QuaveLix.Data {
  public class AnalysisSettings {

    /// <summary>
    /// Each member starts as a new default object or an empty string, so nothing is null until a
    /// setter assigns null.
    /// </summary>
    public Identification TestInfo { get { return _test_info; } set { _test_info = value; } }
    Identification _test_info = new Identification();

    public DeviceIdentification DeviceInfo { get { return _device_info; } set { _device_info = value; } }
    DeviceIdentification _device_info = new DeviceIdentification();

    public IPv4Addr DeviceIp { get { return _device_ip; } set { _device_ip = value; } }
    IPv4Addr _device_ip = new IPv4Addr();

    public String CaptureFileName { get { return _capture_file_name; } set { _capture_file_name = value; } }
    string _capture_file_name = "";

    /// <summary>
    /// Defaults to false; this class does not tie it to WiresharkFilterString.
    /// </summary>
    public Boolean WiresharkFilterOverride { get { return _wireshark_filter_override; } set { _wireshark_filter_override = value; } }
    bool _wireshark_filter_override = false;

    public String WiresharkFilterString { get { return _wireshark_filter_string; } set { _wireshark_filter_string = value; } }
    string _wireshark_filter_string = "";

  }
}
