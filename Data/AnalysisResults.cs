/*
 * Holds one analysis outcome: the capture file information plus a list of test datasets.
 */
using System.Collections.Generic;
using QuaveLix.Wireshark;

namespace QuaveLix.Data {
  public class AnalysisResults {
    
    public WiresharkFileInfo CaptureFileInfo { get { return _capture_file_info; } set { _capture_file_info = value; } }
    WiresharkFileInfo _capture_file_info = new WiresharkFileInfo();

    public List<TestDataset> Datasets { get { return _datasets; } set { _datasets = value; } }
    /// <summary>
    /// Starts as an empty list rather than null, though the setter can replace it with any list,
    /// including null.
    /// </summary>
    List<TestDataset> _datasets = new List<TestDataset>();

  }

}
