/*
 * Holds a bar's background color and maximum percent as a settable pair, defaulting to an empty
 * color and 1000.0 when built without arguments.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms.DataVisualization.Charting;

namespace QuaveLix
{
	public class ChartBar
	{
		private Color _back_color = default(Color);

		/// <summary>
		/// Nothing here checks or clamps this value, so any double is kept as given.
		/// </summary>
		private double _max_percent = 1000.0;

		public Color BackColor
		{
			get
			{
				return this._back_color;
			}
			set
			{
				this._back_color = value;
			}
		}

		public double MaxPercent
		{
			get
			{
				return this._max_percent;
			}
			set
			{
				this._max_percent = value;
			}
		}

		public ChartBar()
		{
		}

		public ChartBar(Color color, double percent)
		{
			this._back_color = color;
			this._max_percent = percent;
		}
	}
}
