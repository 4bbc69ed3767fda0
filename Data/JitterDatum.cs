using System;

namespace QuaveLix.Data {
  public class JitterDatum {

    public JitterDatum() { }

    public JitterDatum(int index, double value) {
      _index = index;
      _datum_value = value;
    }

    // Which network pair the packet belongs to
    public int Index { get { return _index; } set { _index = value; } }
    int _index = 0;

    // The packet's arrival time in s
    public Double DatumValue { get { return _datum_value; } set { _datum_value = value; } }
    double _datum_value = 0;

  }
}
