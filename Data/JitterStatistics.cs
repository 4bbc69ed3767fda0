/*
 * Computes summary statistics over the Y values of a list of points, recomputing them whenever
 * Dataset is assigned. Calculate extracts the Y values and always sets minimum and maximum; only
 * under OriginalAnalysis does it go on to mean, median and moments. CalculateMoments reads the
 * Mean property, so CalculateMean must run before it. Mean, median and moment results are rounded
 * to three decimals. AnalysisMethod should be set before Dataset, because changing it afterwards
 * does not recalculate.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using QuaveLix.Generic.Enums;

namespace QuaveLix.Data {

  public class JitterStatistics {

    public AnalysisMethod AnalysisMethod { get { return _analysis_method; } set { _analysis_method = value; } }
    AnalysisMethod _analysis_method = AnalysisMethod.OriginalAnalysis;

    /// <summary>
    /// Only assigning a new list triggers recalculation; adding to or editing the existing list in
    /// place leaves the statistics stale.
    /// </summary>
    public List<Point> Dataset { get { return _dataset; } set { _dataset = value; Calculate(); } }
    List<Point> _dataset = new List<Point>();

    public DataTable Set { get { return _set; } set { _set = value; } }
    DataTable _set = new DataTable();

    public Double Mean { get { return _mean; } protected set { _mean = value; } }
    double _mean = 0;
 
    public Double Median { get { return _median; } protected set { _median = value; } }
    double _median = 0;

    public Double Minimum { get { return _min; } protected set { _min = value; } }
    double _min = 0;

    public Double Maximum { get { return _max; } protected set { _max = value; } }
    double _max = 0;

    public Double AverageDeviation { get { return _average_deviation; } protected set { _average_deviation = value; } }
    double _average_deviation = 0;

    public Double Variance { get { return _variance; } protected set { _variance = value; } }
    double _variance = 0;

    public Double StandardDeviation { get { return _standard_deviation; } protected set { _standard_deviation = value; } }
    double _standard_deviation = 0;

    public Double Skewness { get { return _skewness; } protected set { _skewness = value; } }
    double _skewness = 0;
    
    public Double Kurtosis { get { return _kurtosis; } protected set { _kurtosis = value; } }
    double _kurtosis = 0;

    public override String ToString() {
      string output = "Mean=" + Mean.ToString();
      output += " | StdDev=" + StandardDeviation.ToString();
      return output;
    }
    
    /// <summary>
    /// With any AnalysisMethod other than OriginalAnalysis, the mean, median and moment fields keep
    /// whatever values an earlier calculation left.
    /// </summary>
    void Calculate() {
      List<double> set = new List<double>();
      for (int i = 0; i < _dataset.Count; ++i) {
        set.Add(_dataset[i].Y); 
      }
      CalculateMinimum(set);
      CalculateMaximum(set);
      if (_analysis_method == AnalysisMethod.OriginalAnalysis) {
        CalculateMean(set);
        CalculateMedian(set);
        CalculateMoments(set);
      }
    }

    void CalculateMean(List<double> set) {
      double sum = 0;
      for (int i = 0; i < set.Count; ++i) {
        sum += set[i];
      }
      if (set.Count > 0) _mean = Math.Round(sum / set.Count, 3);
      else _mean = 0;
    }

    void CalculateMedian(List<double> set) {
      // The values are copied so that sorting does not reorder the list the caller passed in.
      List<double> temp = new List<double>();
      for (int i = 0; i < set.Count; ++i) {
        temp.Add(set[i]);
      }
      temp.Sort();
      // For an even count this picks the upper of the two middle values, e.g. sorted [1,2,3,4]
      // gives index 2 and median 3; for five values index 2 is the true middle.
      int median1 = (int)Math.Floor((double)temp.Count / 2);
      if (temp.Count > 0) _median = Math.Round(temp[median1], 3);
      else _median = 0;
    }

    void CalculateMinimum(List<double> set) {
      // On an empty set the minimum stays Double.MaxValue, and likewise the maximum stays
      // Double.MinValue, since neither loop runs.
      _min = Double.MaxValue;
      for (int i = 0; i < set.Count; ++i) {
        if (set[i] < _min) _min = set[i];
      }
    }
    
    void CalculateMaximum(List<double> set) {
      _max = Double.MinValue;
      for (int i = 0; i < set.Count; ++i) {
        if (set[i] > _max) _max = set[i];
      }
    }

    void CalculateMoments(List<double> set) {
      double sum = 0;                                // population moment
      double deviation;
      double sum_of_deviation_squared = 0;           // sample moment
      double sum_of_deviation_cubed = 0;             // population moment
      double sum_of_deviation_quad = 0;              // population moment
      double sum_of_deviation_absolute = 0;          // sample moment
      double average_deviation = 0;
      double variance = 0;
      double standard_deviation = 0;
      double skewness = 0;
      double kurtosis = 0;
      // With fewer than two values every moment stays zero, which avoids dividing by Count - 1 =
      // 0.
      if (set.Count > 1) {
        int i;
        for (i=0; i < set.Count; ++i) {
          deviation = set[i] - Mean;
          sum += deviation;
          sum_of_deviation_absolute += Math.Abs(deviation);
          sum_of_deviation_squared += deviation * deviation;
          sum_of_deviation_cubed += deviation * deviation * deviation;
          sum_of_deviation_quad += deviation * deviation * deviation * deviation;
        }
        average_deviation = sum_of_deviation_absolute / set.Count;
        // Because sum holds the total deviation from the rounded mean, subtracting sum²/n corrects
        // for that rounding before the n - 1 divisor gives the sample variance; e.g. values 1,2,3
        // have mean 2, squared deviations summing to 2, sum 0, so variance 2/2 = 1.
        variance = (sum_of_deviation_squared - sum * sum / set.Count) / (set.Count - 1);
        standard_deviation = Math.Sqrt(variance);
        // Identical values give zero variance, which would make the skewness and kurtosis
        // divisions fail, so both stay zero in that case; the kurtosis is reported minus 3.
        if (variance != 0) {
          skewness = sum_of_deviation_cubed / (set.Count * variance * standard_deviation);
          kurtosis = sum_of_deviation_quad / (set.Count * variance * variance) - 3;
        }
      }
      _average_deviation = Math.Round(average_deviation, 3);
      _variance = Math.Round(variance, 3);
      _standard_deviation = Math.Round(standard_deviation, 3);
      _skewness = Math.Round(skewness, 3);
      _kurtosis = Math.Round(kurtosis, 3);
    }

  }
}
