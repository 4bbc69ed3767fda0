/*
 * Turns a jitter dataset into a two-area chart and an HTML report. PlotResults first calls
 * ClearChart to empty the chart and build fresh title, area and series objects. It then plots
 * measured interval against time beside a sideways histogram that shares the same vertical scale,
 * and lets AddColoredBars shade bands around the mean from the ChartBars percentages. BuildReport
 * saves the chart as it currently stands as a PNG and writes an HTML page that embeds that image
 * along with the dataset's settings, jitter statistics and ProcessLog lines. ResetZoom needs the
 * areas that ClearChart creates, so PlotResults normally runs before it and before BuildReport.
 */
using System;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms.DataVisualization.Charting;

namespace QuaveLix
{
    /// <summary>
    /// Receives and plots a dataset.
    /// </summary>
    public class Plotter
    {



        /// <summary>
        /// Source of every plotted point, histogram bin, statistic and settings text; starts as a
        /// new default instance and is normally replaced through Dataset before plotting.
        /// </summary>
        private QuaveLix.Data.TestDataset _dataset = new QuaveLix.Data.TestDataset();
        /// <summary>
        /// Text lines kept for the report; BuildReport HTML-encodes each one and prints it on its
        /// own line under the process log heading.
        /// </summary>
        private List<string> _process_log = new List<string>();
        /// <summary>
        /// The single chart that ClearChart empties, PlotResults fills and BuildReport saves as an
        /// image.
        /// </summary>
        private Chart _chart_main = new Chart();
        /// <summary>
        /// Band definitions read in list order by AddColoredBars; each entry's MaxPercent is the
        /// band's outer edge as a percentage of the mean.
        /// </summary>
        private List<ChartBar> _chart_bars = new List<ChartBar>();

        /// <summary>
        /// These title, area and series references stay null until ClearChart creates them, so
        /// ResetZoom and AddColoredBars need ClearChart (usually through PlotResults) to have run
        /// first.
        /// </summary>
        private Title _chart_title;
        private ChartArea _chart_area_xy;
        private Series _chart_series_xy;
        private ChartArea _chart_area_histogram;
        private Series _chart_series_histogram;



        #region Constructor
        /// <summary>
        /// Constructor.
        /// </summary>
        public Plotter() { }
        #endregion



        #region Properties
        /// <summary>
        /// Replacing the dataset does not redraw anything; the chart shows the new data only after
        /// PlotResults runs again.
        /// </summary>
        public QuaveLix.Data.TestDataset Dataset { get { return _dataset; } set { _dataset = value; } }

        /// <summary>
        /// The setter swaps the whole list, so lines added to a previously held list no longer
        /// reach the report.
        /// </summary>
        public List<string> ProcessLog { get { return _process_log; } set { _process_log = value; } }

        /// <summary>
        /// ClearChart, PlotResults and BuildReport all act on whatever chart is assigned here at
        /// the time of the call.
        /// </summary>
        public Chart ChartMain { get { return _chart_main; } set { _chart_main = value; } }

        /// <summary>
        /// Must be set before PlotResults for the shading to appear; an empty list leaves the plot
        /// unshaded.
        /// </summary>
        public List<ChartBar> ChartBars { get { return _chart_bars; } set { _chart_bars = value; } }
        #endregion



        #region ClearChart
        /// <summary>
        /// Clears away any lingering objects or annotations on the chart.  Needed to clear out
        /// previously displayed datasets to make room for new sets.
        /// </summary>
        public void ClearChart()
        {
            // Emptying these three collections drops every title, area and series from the
            // previous plot, including the strip lines owned by the old areas.
            _chart_main.Titles.Clear();
            _chart_main.ChartAreas.Clear();
            _chart_main.Series.Clear();

            // New objects are built so that no axis settings, points or strips carry over from a
            // previous plot; PlotResults replaces this title with one that has text.
            _chart_title = new Title();
            // PlotResults links to these areas by name through AlignWithChartArea and
            // Series.ChartArea, so the strings here must match the ones used there.
            _chart_area_xy = new ChartArea("ChartAreaXY");
            _chart_series_xy = new Series("SeriesXY");
            _chart_area_histogram = new ChartArea("ChartAreaHistogram");
            _chart_series_histogram = new Series("SeriesHistogram");

            // Invalidate asks the chart to repaint, so the emptied chart is shown at once instead
            // of the old plot.
            _chart_main.Invalidate();
        }
        #endregion



        #region ResetZoom
        /// <summary>
        /// Resests the zoom level for all plots back to their default, or 0 zoom limit.
        /// </summary>
        public void ResetZoom()
        {
            // Passing 0 to ZoomReset undoes every stored zoom step on the axis, not just the
            // latest one. Both axes of both areas are reset so the scatter and histogram return to
            // full view together.
            _chart_area_histogram.AxisX.ScaleView.ZoomReset(0);
            _chart_area_histogram.AxisY.ScaleView.ZoomReset(0);
            _chart_area_xy.AxisX.ScaleView.ZoomReset(0);
            _chart_area_xy.AxisY.ScaleView.ZoomReset(0);
        }
        #endregion



        #region AddColoredBars
        /// <summary>
        /// Adds a set of strip lines to the chart and histogram to represent passed performance
        /// regions.
        /// </summary>
        private void AddColoredBars()
        {
            StripLine strip_line;
            double upper;
            double lower;
            double offset;
            double range;
            // Every band is measured from the mean, so a mean of zero makes all bands zero wide at
            // zero.
            double mean = _dataset.JitterStats.Mean;

            // Loop through the chart bars
            for (int i = 0; i < _chart_bars.Count; i++)
            {
                // Calculate the strip line dimensions
                upper = mean * _chart_bars[i].MaxPercent / 100;

                // Each band runs outward from the previous entry's MaxPercent to this entry's, and
                // the first one starts at the mean itself; the bands meet edge to edge only when
                // MaxPercent rises along the list.
                if (i == 0)
                    lower = 0;
                else
                    lower = mean * _chart_bars[i - 1].MaxPercent / 100;

                // With mean 20 ms and bars of 5 and 10 percent, entry 0 gives upper 1, lower 0,
                // range 1 and offset 19, so the band covers 19 to 20 ms. Entry 1 gives upper 2,
                // lower 1, range 1 and offset 18, covering 18 to 19 ms.
                range = upper - lower;
                offset = mean - upper;

                // Create a strip lines
                strip_line = new StripLine();
                // A strip starts at IntervalOffset on the Y axis and spans StripWidth upward from
                // there, so this is the band below the mean.
                strip_line.BackColor = _chart_bars[i].BackColor;
                strip_line.IntervalOffset = offset;
                strip_line.StripWidth = range;

                // Add the strip lines
                _chart_area_xy.AxisY.StripLines.Add(strip_line);

                // A separate StripLine object with the same values goes to the histogram area, so
                // both areas shade the same interval heights.
                strip_line = new StripLine();
                strip_line.BackColor = _chart_bars[i].BackColor;
                strip_line.IntervalOffset = offset;
                strip_line.StripWidth = range;

                _chart_area_histogram.AxisY.StripLines.Add(strip_line);

                // Calculate the strip line dimensions
                offset = mean + lower;

                // Create a strip lines
                strip_line = new StripLine();
                // The mirrored band above the mean starts at mean plus lower. In the 20 ms
                // example, entry 0 covers 20 to 21 ms and entry 1 covers 21 to 22 ms.
                strip_line.BackColor = _chart_bars[i].BackColor;
                strip_line.IntervalOffset = offset;
                strip_line.StripWidth = range;

                // Add the strip lines
                _chart_area_xy.AxisY.StripLines.Add(strip_line);

                // The same upper band for the histogram area, again as its own object.
                strip_line = new StripLine();
                strip_line.BackColor = _chart_bars[i].BackColor;
                strip_line.IntervalOffset = offset;
                strip_line.StripWidth = range;

                _chart_area_histogram.AxisY.StripLines.Add(strip_line);
            }
        }
        #endregion



        #region PlotResults
        /// <summary>
        /// Plots the results onto a chart.
        /// </summary>
        public void PlotResults()
        {
            // Clear the chart
            ClearChart();

            // Set up the main chart title
            _chart_title = new Title(_dataset.DatasetIdent.Name, Docking.Top,
                new Font("Trebuchet MS", 16, FontStyle.Bold), Color.DarkBlue);

            // Set up the main chart areas
            _chart_main.Titles.Add(_chart_title);
            // AntiAliasingStyles.All smooths both text and graphics.
            _chart_main.AntiAliasing = AntiAliasingStyles.All;

            // The histogram is aligned with ChartAreaXY and sits beside it, so its vertical axis
            // lines up with the scatter's interval axis and a bin can be read straight across
            // against the points.
            _chart_area_histogram.AlignWithChartArea = "ChartAreaXY";
            _chart_area_histogram.AlignmentOrientation = AreaAlignmentOrientations.Horizontal;
            // Counts run along the histogram's X axis. Reversing it puts zero on the right, next
            // to the scatter, so the curve grows leftward away from the points.
            _chart_area_histogram.AxisX.IsReversed = true;
            _chart_area_histogram.AxisX.IsStartedFromZero = true;
            _chart_area_histogram.AxisX.MajorGrid.LineColor = Color.LightGray;
            // Minimum 0 together with IsStartedFromZero keeps the count axis anchored at zero
            // whatever the counts are.
            _chart_area_histogram.AxisX.Minimum = 0;
            _chart_area_histogram.AxisX.Title = "Histogram Count";
            _chart_area_histogram.AxisX.TitleFont =
                new Font("Trebuchet MS", 12, FontStyle.Italic | FontStyle.Bold);
            _chart_area_histogram.AxisY.IsStartedFromZero = false;
            // The Y labels are hidden because the scatter's Y axis right beside it shows the same
            // interval values.
            _chart_area_histogram.AxisY.LabelStyle.Enabled = false;
            _chart_area_histogram.AxisY.MajorGrid.LineColor = Color.LightGray;
            // ElementPosition values are percentages of the chart. This area spans x 3 to 20 and
            // the scatter spans x 20 to 97; both start at y 15 and run to the bottom, leaving the
            // top band for the title.
            _chart_area_histogram.Position = new ElementPosition(3, 15, 17, 85);

            // Neither scatter axis is forced to start at zero, so the view fits the range of times
            // and intervals actually present.
            _chart_area_xy.AxisX.IsStartedFromZero = false;
            _chart_area_xy.AxisX.LabelStyle.Font = new Font("Trebuchet MS", 10, FontStyle.Bold);
            _chart_area_xy.AxisX.MajorGrid.LineColor = Color.LightGray;
            _chart_area_xy.AxisX.ScaleView.Zoomable = true;
            _chart_area_xy.AxisX.Title = "Test Time (s)";
            _chart_area_xy.AxisX.TitleFont =
                new Font("Trebuchet MS", 12, FontStyle.Italic | FontStyle.Bold);
            _chart_area_xy.AxisY.IsStartedFromZero = false;
            _chart_area_xy.AxisY.LabelStyle.Font = new Font("Trebuchet MS", 10, FontStyle.Bold);
            _chart_area_xy.AxisY.MajorGrid.LineColor = Color.LightGray;
            _chart_area_xy.AxisY.ScaleView.MinSize = 0;
            _chart_area_xy.AxisY.ScaleView.Zoomable = true;
            _chart_area_xy.AxisY.Title = "Measured Packet Interval (ms)";
            _chart_area_xy.AxisY.TitleFont =
                new Font("Trebuchet MS", 12, FontStyle.Italic | FontStyle.Bold);
            // User-enabled cursors with selection let a drag mark a range on either axis; together
            // with Zoomable this zooms the scatter, and ResetZoom undoes it.
            _chart_area_xy.CursorX.IsUserEnabled = true;
            _chart_area_xy.CursorX.IsUserSelectionEnabled = true;
            // Math.Pow(10, -3) is 0.001, the step the Y cursor moves in, which on this axis is a
            // thousandth of a millisecond.
            _chart_area_xy.CursorY.Interval = Math.Pow(10, -3);
            _chart_area_xy.CursorY.IsUserEnabled = true;
            _chart_area_xy.CursorY.IsUserSelectionEnabled = true;
            _chart_area_xy.Position = new ElementPosition(20, 15, 77, 85);

            // Set up the chart series
            _chart_series_xy.ChartArea = "ChartAreaXY";
            // FastPoint draws plain markers without per-point styling, which suits the many points
            // of a capture; MarkerSize 2 keeps them small.
            _chart_series_xy.ChartType = SeriesChartType.FastPoint;
            _chart_series_xy.Color = Color.Navy;
            _chart_series_xy.MarkerSize = 2;

            // Each dataset point becomes a DataPoint with its X on the time axis and its Y on the
            // interval axis.
            for (int i = 0; i < _dataset.Points.Count; i++)
                _chart_series_xy.Points.Add(new DataPoint(_dataset.Points[i].X, _dataset.Points[i].Y));

            // A Line chart joins the histogram points in the order they appear in the list.
            _chart_series_histogram.ChartArea = "ChartAreaHistogram";
            _chart_series_histogram.ChartType = SeriesChartType.Line;
            _chart_series_histogram.Color = Color.Navy;

            // X and Y are swapped here. The bin's Y becomes the point's X on the count axis and
            // its X becomes the point's Y, which turns the histogram on its side so its bins line
            // up with the scatter's intervals.
            for (int i = 0; i < _dataset.Histogram.Count; i++)
                _chart_series_histogram.Points.Add(new DataPoint(_dataset.Histogram[i].Y, _dataset.Histogram[i].X));

            // Add the chart areas and series to the chart
            _chart_main.ChartAreas.Add(_chart_area_xy);
            // The histogram aligns to the XY area by the name ChartAreaXY, and each series below
            // finds its area through the ChartArea name set above.
            _chart_main.ChartAreas.Add(_chart_area_histogram);

            _chart_main.Series.Add(_chart_series_xy);
            _chart_main.Series.Add(_chart_series_histogram);

            // Create the pass/fail bars
            AddColoredBars();
        }
        #endregion



        #region BuildReport
        /// <summary>
        /// Builds an html report based on the data being processed.  Returns a string for the
        /// report's filename.
        /// </summary>
        /// <param name="filename">Base filename of the capture file being processed
        /// (e.g. capture.pcap), which will be used to derive the name of the report.</param>
        public string BuildReport(string filename)
        {
            // FileInfo splits the given path. For folder\capture.pcap it gives that folder as
            // DirectoryName, capture.pcap as Name and .pcap as Extension.
            FileInfo file_ref = new FileInfo(filename);
            string file_path = file_ref.DirectoryName;
            string file_name = file_ref.Name;
            string file_extension = file_ref.Extension;
            // Cutting the name at the last occurrence of the extension leaves the base name:
            // capture.pcap has .pcap at index 7, so Remove(7) gives capture.
            string file_base = file_name.Remove(file_name.LastIndexOf(file_extension));

            // The image and the report are written next to the capture as capture.png and
            // capture.html. The image is saved first so that it exists when the page refers to it.
            string image_filename = file_path + "\\" + file_base + ".png";
            // SaveImage renders the chart as it currently stands, so PlotResults should already
            // have run for the current dataset.
            _chart_main.SaveImage(image_filename, ChartImageFormat.Png);

            string result = file_path + "\\" + file_base + ".html";
            // Passing false for append truncates any existing report of the same name rather than
            // adding to it.
            StreamWriter stream = new StreamWriter(result, false);
            // HtmlTextWriter keeps a stack of open tags. Each RenderBeginTag pushes one and each
            // RenderEndTag closes the most recent, so every begin call below must be matched by an
            // end call in nesting order.
            HtmlTextWriter writer = new HtmlTextWriter(stream);

            // Add the opening page tags
            writer.RenderBeginTag(HtmlTextWriterTag.Html);
            writer.RenderBeginTag(HtmlTextWriterTag.Head);
            writer.RenderBeginTag(HtmlTextWriterTag.Title);
            // The full path passed in is encoded so that characters such as & or < appear as text
            // in the title.
            writer.Write("QuaveLix Report - " + HttpUtility.HtmlEncode(filename));
            writer.RenderEndTag();

            // Add the style tags
            writer.RenderBeginTag(HtmlTextWriterTag.Style);
            // The CSS rules are written as raw text inside the style element. WriteStyleAttribute
            // emits each pair as name:value; so each rule reads like body { font-family:...; }.
            writer.Write("body { ");
            writer.WriteStyleAttribute("font-family", "Arial, Helvetica, sans-serif");
            writer.WriteLine(" }");
            writer.Write("h1 { ");
            writer.WriteStyleAttribute("font-weight", "bold");
            writer.WriteStyleAttribute("text-transform", "uppercase");
            writer.WriteStyleAttribute("text-align", "center");
            writer.WriteStyleAttribute("padding", "18px");
            writer.WriteStyleAttribute("border", "thick solid #FFFF99");
            writer.WriteStyleAttribute("background-color", "#004000");
            writer.WriteStyleAttribute("color", "#CCFFFF");
            writer.WriteLine(" }");

            writer.Write("h2 { ");
            writer.WriteStyleAttribute("font-weight", "bold");
            writer.WriteStyleAttribute("background-color", "#FFFF99");
            writer.WriteLine(" }");

            writer.Write("h3 { ");
            writer.WriteStyleAttribute("text-decoration", "underline");
            writer.WriteLine(" }");

            // table.info and table.results carry no properties, but their class names are still
            // applied to the tables below.
            writer.Write("table.info { ");
            writer.WriteLine(" }");

            writer.Write("th.info { ");
            writer.WriteStyleAttribute("background-color", "#004000");
            writer.WriteStyleAttribute("color", "#EEFFEE");
            writer.WriteStyleAttribute("padding", "2px");
            writer.WriteStyleAttribute("width", "100px");
            writer.WriteLine(" }");

            writer.Write("td.info_description { ");
            writer.WriteStyleAttribute("background-color", "#E0F0E0");
            writer.WriteStyleAttribute("padding", "1px");
            writer.WriteLine(" }");

            writer.Write("td.info_value { ");
            writer.WriteStyleAttribute("background-color", "#E8F8E8");
            writer.WriteStyleAttribute("padding", "1px");
            writer.WriteLine(" }");

            writer.Write("table.results { ");
            writer.WriteLine(" }");

            writer.Write("th.results { ");
            writer.WriteStyleAttribute("background-color", "#000040");
            writer.WriteStyleAttribute("color", "#EEEEFF");
            writer.WriteStyleAttribute("padding", "2px");
            writer.WriteStyleAttribute("width", "100px");
            writer.WriteLine(" }");

            writer.Write("td.results_description { ");
            writer.WriteStyleAttribute("background-color", "#E8E8F8");
            writer.WriteStyleAttribute("padding", "1px");
            writer.WriteLine(" }");

            writer.Write("td.results_value { ");
            writer.WriteStyleAttribute("background-color", "#EEEEFF");
            writer.WriteStyleAttribute("padding", "1px");
            writer.WriteStyleAttribute("text-align", "center");
            writer.WriteLine(" }");

            writer.Write("p.log { ");
            writer.WriteStyleAttribute("font-family", "Courier New, monospace");
            writer.WriteLine(" }");

            // This closes the style element; the following RenderEndTag closes head.
            writer.RenderEndTag();

            // Add the closing head tags
            writer.RenderEndTag();

            // Add the opening body tags
            writer.RenderBeginTag(HtmlTextWriterTag.Body);

            // Add the main heading
            writer.RenderBeginTag(HtmlTextWriterTag.H1);
            writer.Write("QuaveLix Test Tool Report");
            writer.RenderEndTag();

            
            // Add the hyperlink to the SourceForge site
            writer.RenderBeginTag(HtmlTextWriterTag.P);
            
            writer.Write("This report was automatically generated by the QuaveLix Test Tool.  For more information about the software, please visit the ");
            // AddAttribute queues an attribute for the next RenderBeginTag, so Href and Target
            // must be added before the anchor is opened; the _blank target opens the link in a new
            // window or tab.
            writer.AddAttribute(HtmlTextWriterAttribute.Href, "http://project.example");
            writer.AddAttribute(HtmlTextWriterAttribute.Target, "_blank");
            writer.RenderBeginTag(HtmlTextWriterTag.A);
            writer.Write("QuaveLix SourceForge Page");
            writer.RenderEndTag();
            writer.Write(".");

            writer.RenderEndTag();


            // Add some general statistics
            writer.RenderBeginTag(HtmlTextWriterTag.H2);
            writer.Write("Information and Settings");
            writer.RenderEndTag();

            writer.RenderBeginTag(HtmlTextWriterTag.H3);
            writer.Write("General Information");
            writer.RenderEndTag();

            // Cellpadding and class are queued the same way, before the table tag that uses them
            // is opened.
            writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "5");
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "info");
            writer.RenderBeginTag(HtmlTextWriterTag.Table);

            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            // Every header and cell repeats AddAttribute for its class because queued attributes
            // are used up by the single tag that follows them.
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "info");
            writer.RenderBeginTag(HtmlTextWriterTag.Th);
            writer.Write("Description");
            writer.RenderEndTag();
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "info");
            writer.RenderBeginTag(HtmlTextWriterTag.Th);
            writer.Write("Value");
            writer.RenderEndTag();
            writer.RenderEndTag();

            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "info_description");
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.RenderBeginTag(HtmlTextWriterTag.Strong);
            writer.Write("Capture File:");
            writer.RenderEndTag();
            writer.RenderEndTag();
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "info_value");
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            // Only the file name is shown here, without its directory.
            writer.Write(HttpUtility.HtmlEncode(file_name));
            writer.RenderEndTag();
            writer.RenderEndTag();

            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "info_description");
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.RenderBeginTag(HtmlTextWriterTag.Strong);
            writer.Write("Report Generated:");
            writer.RenderEndTag();
            writer.RenderEndTag();
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "info_value");
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            // Long date and long time in the current culture, joined by @. DateTime.Now is read
            // twice, so the two parts come from slightly different instants.
            writer.Write(DateTime.Now.ToLongDateString() + " @ " + DateTime.Now.ToLongTimeString());
            writer.RenderEndTag();
            writer.RenderEndTag();
            // This closes the general information table.
            writer.RenderEndTag();


            writer.RenderBeginTag(HtmlTextWriterTag.H3);
            writer.Write("Additional Information");
            writer.RenderEndTag();

            writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "5");
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "info");
            writer.RenderBeginTag(HtmlTextWriterTag.Table);

            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "info");
            writer.RenderBeginTag(HtmlTextWriterTag.Th);
            writer.Write("Description");
            writer.RenderEndTag();
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "info");
            writer.RenderBeginTag(HtmlTextWriterTag.Th);
            writer.Write("Value");
            writer.RenderEndTag();
            writer.RenderEndTag();
            
            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "info_description");
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.RenderBeginTag(HtmlTextWriterTag.Strong);
            writer.Write("Test Name:");
            writer.RenderEndTag();
            writer.RenderEndTag();
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "info_value");
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            // All TestInfo and DeviceInfo text is HTML-encoded before it is written, so markup
            // characters in names, descriptions or comments show literally.
            writer.Write(HttpUtility.HtmlEncode(_dataset.Settings.TestInfo.Name));
            writer.RenderEndTag();
            writer.RenderEndTag();

            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "info_description");
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.RenderBeginTag(HtmlTextWriterTag.Strong);
            writer.Write("Test Description:");
            writer.RenderEndTag();
            writer.RenderEndTag();
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "info_value");
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.Write(HttpUtility.HtmlEncode(_dataset.Settings.TestInfo.Description));
            writer.RenderEndTag();
            writer.RenderEndTag();

            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "info_description");
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.RenderBeginTag(HtmlTextWriterTag.Strong);
            writer.Write("Test Comment:");
            writer.RenderEndTag();
            writer.RenderEndTag();
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "info_value");
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.Write(HttpUtility.HtmlEncode(_dataset.Settings.TestInfo.Comment));
            writer.RenderEndTag();
            writer.RenderEndTag();
            
            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "info_description");
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.RenderBeginTag(HtmlTextWriterTag.Strong);
            writer.Write("Device Name:");
            writer.RenderEndTag();
            writer.RenderEndTag();
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "info_value");
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.Write(HttpUtility.HtmlEncode(_dataset.Settings.DeviceInfo.Name));
            writer.RenderEndTag();
            writer.RenderEndTag();

            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "info_description");
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.RenderBeginTag(HtmlTextWriterTag.Strong);
            writer.Write("Device Manufacturer:");
            writer.RenderEndTag();
            writer.RenderEndTag();
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "info_value");
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.Write(HttpUtility.HtmlEncode(_dataset.Settings.DeviceInfo.Manufacturer));
            writer.RenderEndTag();
            writer.RenderEndTag();

            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "info_description");
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.RenderBeginTag(HtmlTextWriterTag.Strong);
            writer.Write("Device Description:");
            writer.RenderEndTag();
            writer.RenderEndTag();
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "info_value");
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.Write(HttpUtility.HtmlEncode(_dataset.Settings.DeviceInfo.Description));
            writer.RenderEndTag();
            writer.RenderEndTag();

            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "info_description");
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.RenderBeginTag(HtmlTextWriterTag.Strong);
            writer.Write("Device Model:");
            writer.RenderEndTag();
            writer.RenderEndTag();
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "info_value");
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.Write(HttpUtility.HtmlEncode(_dataset.Settings.DeviceInfo.Model));
            writer.RenderEndTag();
            writer.RenderEndTag();

            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "info_description");
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.RenderBeginTag(HtmlTextWriterTag.Strong);
            writer.Write("Device Serial Number:");
            writer.RenderEndTag();
            writer.RenderEndTag();
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "info_value");
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.Write(HttpUtility.HtmlEncode(_dataset.Settings.DeviceInfo.SerialNumber));
            writer.RenderEndTag();
            writer.RenderEndTag();

            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "info_description");
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.RenderBeginTag(HtmlTextWriterTag.Strong);
            writer.Write("Device Firmware Version:");
            writer.RenderEndTag();
            writer.RenderEndTag();
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "info_value");
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.Write(HttpUtility.HtmlEncode(_dataset.Settings.DeviceInfo.FirmwareVersion));
            writer.RenderEndTag();
            writer.RenderEndTag();

            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "info_description");
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.RenderBeginTag(HtmlTextWriterTag.Strong);
            writer.Write("Device Comment:");
            writer.RenderEndTag();
            writer.RenderEndTag();
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "info_value");
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.Write(HttpUtility.HtmlEncode(_dataset.Settings.DeviceInfo.Comment));
            writer.RenderEndTag();
            writer.RenderEndTag();

            // This closes the additional information table.
            writer.RenderEndTag();
            

            // Add statistics
            writer.RenderBeginTag(HtmlTextWriterTag.H2);
            writer.Write("Results");
            writer.RenderEndTag();

            writer.RenderBeginTag(HtmlTextWriterTag.H3);
            writer.Write("Jitter Statistics");
            writer.RenderEndTag();

            writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "5");
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "results");
            writer.RenderBeginTag(HtmlTextWriterTag.Table);

            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "results");
            writer.RenderBeginTag(HtmlTextWriterTag.Th);
            writer.Write("Statistic");
            writer.RenderEndTag();
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "results");
            writer.RenderBeginTag(HtmlTextWriterTag.Th);
            writer.Write("Value");
            writer.RenderEndTag();
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "results");
            writer.RenderBeginTag(HtmlTextWriterTag.Th);
            writer.Write("Percentage");
            writer.RenderEndTag();
            writer.RenderEndTag();

            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "results_description");
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.RenderBeginTag(HtmlTextWriterTag.Strong);
            writer.Write("Mean:");
            writer.RenderEndTag();
            writer.RenderEndTag();
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "results_value");
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            // The mean is written with default double formatting and no rounding, followed by ms.
            // Its percentage cell holds only a raw non-breaking space so the empty cell still
            // renders.
            string value = _dataset.JitterStats.Mean + " ms";
            writer.Write(value);
            writer.RenderEndTag();
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "results_value");
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.Write("&nbsp;");
            writer.RenderEndTag();
            writer.RenderEndTag();

            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "results_description");
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.RenderBeginTag(HtmlTextWriterTag.Strong);
            writer.Write("Minimum:");
            writer.RenderEndTag();
            writer.RenderEndTag();
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "results_value");
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            value = _dataset.JitterStats.Minimum + " ms";
            writer.Write(value);
            writer.RenderEndTag();
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "results_value");
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            // This is the percent below the mean, rounded to 3 decimals. With mean 20 ms and
            // minimum 18 ms it is (20 - 18) / 20 * 100 = 10%. A mean of zero makes the double
            // division give infinity or NaN, which is then printed as text.
            value = Math.Round((_dataset.JitterStats.Mean - _dataset.JitterStats.Minimum) /
                _dataset.JitterStats.Mean * 100, 3).ToString();
            writer.Write(value + "%");
            writer.RenderEndTag();
            writer.RenderEndTag();

            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "results_description");
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.RenderBeginTag(HtmlTextWriterTag.Strong);
            writer.Write("Maximum:");
            writer.RenderEndTag();
            writer.RenderEndTag();
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "results_value");
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            value = _dataset.JitterStats.Maximum + " ms";
            writer.Write(value);
            writer.RenderEndTag();
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "results_value");
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            // This is the percent above the mean: with maximum 23 ms and mean 20 ms it is (23 -
            // 20) / 20 * 100 = 15%.
            value = Math.Round((_dataset.JitterStats.Maximum - _dataset.JitterStats.Mean) /
                _dataset.JitterStats.Mean * 100, 3).ToString();
            writer.Write(value + "%");
            writer.RenderEndTag();
            writer.RenderEndTag();

            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "results_description");
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.RenderBeginTag(HtmlTextWriterTag.Strong);
            writer.Write("Standard Deviation:");
            writer.RenderEndTag();
            writer.RenderEndTag();
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "results_value");
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.Write(_dataset.JitterStats.StandardDeviation + " ms");
            writer.RenderEndTag();
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "results_value");
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            // Standard deviation as a share of the mean, rounded to 6 decimals; 0.5 ms over 20 ms
            // gives 2.5%.
            value = Math.Round((_dataset.JitterStats.StandardDeviation /
                _dataset.JitterStats.Mean * 100), 6).ToString();
            writer.Write(value + "%");
            writer.RenderEndTag();
            writer.RenderEndTag();

            // This closes the results table.
            writer.RenderEndTag();


            // Add the graph
            writer.RenderBeginTag(HtmlTextWriterTag.H3);
            writer.Write("Jitter Graph");
            writer.RenderEndTag();

            FileInfo image_file = new FileInfo(image_filename);
            // Only the image's file name goes into src, so the page finds the PNG relative to its
            // own folder and the two files must stay together.
            writer.AddAttribute(HtmlTextWriterAttribute.Src, image_file.Name);
            writer.RenderBeginTag(HtmlTextWriterTag.Img);
            writer.RenderEndTag();


            // Add the process log values
            writer.RenderBeginTag(HtmlTextWriterTag.H2);
            writer.Write("Process Log");
            writer.RenderEndTag();

            writer.AddAttribute(HtmlTextWriterAttribute.Class, "log");
            writer.RenderBeginTag(HtmlTextWriterTag.P);
            // The log paragraph takes the monospace p.log rule. Each entry is encoded, written on
            // its own source line and followed by a br, so it also shows on its own line in a
            // browser.
            writer.WriteLine("");

            for (int i = 0; i < _process_log.Count; i++)
            {
                writer.WriteLine(HttpUtility.HtmlEncode(_process_log[i]));
                writer.WriteBreak();
            }

            writer.RenderEndTag();


            // Add the closing page tags
            writer.RenderEndTag();
            // These two end tags close body and html, the last tags still open. Closing the writer
            // afterwards also closes the underlying StreamWriter, which flushes the report to
            // disk.
            writer.RenderEndTag();

            // Close the streams
            writer.Close();

            // Return the path for the file if successful
            return result;
        }
        #endregion



    }
}
