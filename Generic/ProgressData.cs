/*
 * Holds a progress value and its range, defaulting to 0 within 0 to 100; the setters take any
 * values, and nothing here keeps Current between Minimum and Maximum.
 */
namespace QuaveLix.Generic
{
    /// <summary>
    /// Progress of a time-consuming step, from Minimum to Maximum.
    /// </summary>
    public class ProgressData
    {
        double _current = 0;
        public double Current
        {
            set { _current = value; }
            get { return _current; }
        }

        double _minimum = 0;
        public double Minimum
        {
            set { _minimum = value; }
            get { return _minimum; }
        }

        double _maximum = 100;
        public double Maximum
        {
            set { _maximum = value; }
            get { return _maximum; }
        }
    }
}
