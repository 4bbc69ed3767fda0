using System;
using System.Collections.Generic;
using System.Windows;
using QuaveLix.Generic;

namespace QuaveLix.Data {
  public class TestDataset {

    public AnalysisSettings Settings { get { return _settings; } set { _settings = value; } }
    AnalysisSettings _settings = new AnalysisSettings();

    public Identification DatasetIdent { get { return _dataset_ident; } set { _dataset_ident = value; } }
    Identification _dataset_ident = new Identification();

    // X: arrival time in s, Y: interval to the packet before in ms
    public List<Point> Points { get { return _points; } set { _points = value; } }
    List<Point> _points = new List<Point>();

    public JitterStatistics JitterStats { get { return _jitter_stats; } set { _jitter_stats = value; } }
    JitterStatistics _jitter_stats = new JitterStatistics();

    // X: centre of a bin of intervals in ms, Y: how many intervals fell in it
    public List<Point> Histogram { get { return _histogram; } set { _histogram = value; } }
    List<Point> _histogram = new List<Point>();

    // Counts the intervals (the Y values of Points) in bins of equal width from the smallest to the largest,
    // as many bins as the square root of the number of points, rounded up.
    public void BuildHistogram() {
      _histogram = new List<Point>();
      if (_points.Count == 0) return;
      double min = Double.MaxValue;
      double max = Double.MinValue;
      for (int i = 0; i < _points.Count; ++i) {
        if (_points[i].Y < min) min = _points[i].Y;
        if (_points[i].Y > max) max = _points[i].Y;
      }
      if (max == min) {
        _histogram.Add(new Point(min, _points.Count));
        return;
      }
      int bins = (int)Math.Ceiling(Math.Sqrt(_points.Count));
      double width = (max - min) / bins;
      int[] counts = new int[bins];
      for (int i = 0; i < _points.Count; ++i) {
        int bin = (int)((_points[i].Y - min) / width);
        counts[Math.Min(bin, bins - 1)]++;
      }
      for (int bin = 0; bin < bins; ++bin) {
        _histogram.Add(new Point(min + (bin + 0.5) * width, counts[bin]));
      }
    }

  }
}
