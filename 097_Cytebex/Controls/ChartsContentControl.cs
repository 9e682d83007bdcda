/*
 * Renders a chart panel as one div holding an inline SVG string built on the server. Render picks
 * the drawing method from ChartName; each method builds a request from the page's hidden filter
 * fields with _Request, passes it to its data source and lays the returned series onto a fixed 640
 * by 320 canvas. Numbers in the markup go through _Number, and an empty data set yields no SVG at
 * all.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.QCTestResultsServerUIService;
using Cytebex.POC.DM.ReportsServerUIService;

namespace Cytebex.POC.DM.Web.Controls
{
    /// <summary>
    /// The chart panel of ChartViewer.aspx: the chart ChartName names (LeveyJennings or Linearity),
    /// beside the filter fields ChartViewer.aspx fills. The Levey-Jennings chart is drawn on the
    /// server as SVG: the stored QC results the filter fields select (073 LeveyJenningsDataProcessor)
    /// against their mean and 1, 2 and 3 SD lines. The linearity chart likewise: the linearity results
    /// of the kit the filter fields select (075 LinearityDS), at their level, against the line through
    /// each level's expected value, those outside their level's range in red.
    /// </summary>
    public class ChartsContentControl : BaseContentControl
    {
        /// <summary>
        /// Compared case-sensitively in Render; any value other than the two chart names gives an
        /// empty div.
        /// </summary>
        public string ChartName { get; set; }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
            writer.AddAttribute("data-chart", ChartName ?? string.Empty);
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            if (ChartName == "LeveyJennings")
            {
                writer.Write(_LeveyJenningsSvg());
            }
            else if (ChartName == "Linearity")
            {
                writer.Write(_LinearitySvg());
            }
            writer.RenderEndTag();
        }

        // the request the QC screens send for the chart (GetLeveyJenningsDTO, LinearityReport), from ChartViewer's filter fields
        private RequestDO _Request(string requestType, string command)
        {
            RequestDO request = new RequestDO { RequestType = requestType, Command = command, Parameters = new List<CommandParameterDO>() };
            // Each row pairs a parameter name with the ID of the hidden field holding its value;
            // the null ID of UserID means the signed-in user's name is sent instead.
            string[,] parameters = { { "UserID", null }, { "Mode", "hdMode" }, { "DeviceModelPKID", "hdDeviceModel" }, { "DevicePKID", "hdDevicePkid" },
                { "QCLevel", "hdControlLevel" }, { "ControlLot", "hdControlLot" }, { "CartridgeLotPKID", "hdCartridgeLot" }, { "AnalytePKID", "hdAnalytePKID" },
                { "LocationPKID", "hdLocationID" }, { "StartDate", "hdStartDate" }, { "EndDate", "hdEndDate" } };
            for (int i = 0; i < parameters.GetLength(0); i++)
            {
                HiddenField field = parameters[i, 1] == null ? null : Page.FindControl(parameters[i, 1]) as HiddenField;
                // A hidden field that cannot be found gives an empty value, just like an empty
                // field.
                string value = parameters[i, 1] == null ? Page.User.Identity.Name : (field == null ? string.Empty : field.Value);
                // Only StartDate and EndDate are dropped when empty; a blank hdControlLevel, for
                // example, still sends QCLevel with an empty value.
                if (value.Length == 0 && parameters[i, 0].EndsWith("Date"))
                {
                    continue; // no date given: that end of the range stays open
                }
                request.Parameters.Add(new CommandParameterDO { Name = parameters[i, 0], Value = value, DataType = "String" });
            }
            return request;
        }

        private static string _Number(double v)
        {
            // At most two decimals with the invariant culture, so the SVG always gets a dot as
            // decimal separator: 3.14159 gives "3.14", 12.5 gives "12.5", 2.0 gives "2".
            return v.ToString("0.##", CultureInfo.InvariantCulture);
        }

        private string _LeveyJenningsSvg()
        {
            LeveyJenningsDataSeriesDTO series = LeveyJenningsDataProcessor.GetLeveyJenningsDTO(_Request("QCTestResult", "GetLeveyJenningsDTO")).LJDataSeriesList;
            // No series or no points means no chart, so the div renders empty.
            if (series == null || series.LJDataPoints == null || series.LJDataPoints.Count == 0)
            {
                return string.Empty;
            }

            const double width = 640, height = 320, left = 60, top = 20;
            // A 60-unit left margin for the labels, 20 on the right and top, and 40 at the bottom
            // for the summary line leave a plot area of 560 by 260.
            double plotWidth = width - left - 20, plotHeight = height - top - 40;
            double span = series.YMax - series.YMin;
            // Maps YMax to the top edge and YMin to the bottom: with YMin 90 and YMax 110, the
            // value 100 lands at 20 + 10/20*260 = 150; a zero span puts every value on the middle
            // line.
            Func<double, double> y = v => top + (span > 0 ? (series.YMax - v) / span * plotHeight : plotHeight / 2);
            // Spreads the points evenly by index, not by test time: with 5 points, point 2 sits at
            // 60 + 2*560/4 = 340, and a lone point is centred at 340.
            Func<int, double> x = i => left + (series.LJDataPoints.Count > 1 ? i * plotWidth / (series.LJDataPoints.Count - 1) : plotWidth / 2);
            Func<double, string> n = _Number;

            StringBuilder svg = new StringBuilder();
            svg.AppendFormat("<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"{0}\" height=\"{1}\">", width, height);
            // Ordered from -3SD up to +3SD and matched index by index with the names array, so
            // both must keep the same length and order; index 3 is the mean, drawn in black.
            double[] lines = { series.nTarget3SD, series.nTarget2SD, series.nTargetSD, series.ActiveMean, series.TargetSD, series.Target2SD, series.Target3SD };
            string[] names = { "-3SD", "-2SD", "-1SD", "Mean", "+1SD", "+2SD", "+3SD" };
            for (int i = 0; i < lines.Length; i++)
            {
                svg.AppendFormat("<line x1=\"{0}\" y1=\"{1}\" x2=\"{2}\" y2=\"{1}\" stroke=\"{3}\" />", n(left), n(y(lines[i])), n(left + plotWidth), i == 3 ? "black" : "gray");
                svg.AppendFormat("<text x=\"0\" y=\"{0}\">{1} {2}</text>", n(y(lines[i]) + 4), names[i], n(lines[i]));
            }
            StringBuilder points = new StringBuilder();
            for (int i = 0; i < series.LJDataPoints.Count; i++)
            {
                // Each point's value is parsed from its ValueStr text for plotting, while the
                // tooltip shows the text itself.
                double value = double.Parse(series.LJDataPoints[i].ValueStr);
                points.AppendFormat("{0},{1} ", n(x(i)), n(y(value)));
                svg.AppendFormat("<circle cx=\"{0}\" cy=\"{1}\" r=\"3\"><title>{2} {3}</title></circle>", n(x(i)), n(y(value)), series.LJDataPoints[i].strTestTime, series.LJDataPoints[i].ValueStr);
            }
            svg.AppendFormat("<polyline points=\"{0}\" fill=\"none\" stroke=\"blue\" />", points.ToString().Trim());
            // The summary line at the foot of the chart; the analyte name and axis label are
            // HTML-encoded.
            svg.AppendFormat("<text x=\"{0}\" y=\"{1}\">{2} N {3} Mean {4} SD {5} CV {6} {7}</text>", n(left), n(height - 10),
                System.Web.HttpUtility.HtmlEncode(series.AnalyteName), series.N, n(series.Mean), n(series.SD), n(series.CV), System.Web.HttpUtility.HtmlEncode(series.YAxesLabel));
            svg.Append("</svg>");
            return svg.ToString();
        }

        // the expected values (one a level, "L1".."L5") and the results at their level ("1".."5")
        private string _LinearitySvg()
        {
            LinearityDS.LinearityDataSeriesDTO series = new LinearityDS().getLinearityPlot(_Request("Reports", "LinearityReport"));
            // In-range results come first, then out-of-range ones; both lists are needed to place
            // every result and to colour it.
            List<LinearityDS.LinearityDataPointDTO> results = series.InRange.Concat(series.OutofRange).ToList();
            if (series.Expected.Count == 0 || results.Count == 0)
            {
                return string.Empty;
            }

            const double width = 640, height = 320, left = 60, top = 20;
            double plotWidth = width - left - 20, plotHeight = height - top - 40;
            // The scale is widened to include every result, so a result beyond the series' YMin or
            // YMax still lands inside the plot.
            double yMin = Math.Min(series.YMin, results.Min(p => double.Parse(p.ValueStr))), yMax = Math.Max(series.YMax, results.Max(p => double.Parse(p.ValueStr)));
            Func<double, double> y = v => top + (yMax > yMin ? (yMax - v) / (yMax - yMin) * plotHeight : plotHeight / 2);
            // One column per expected level, spaced like the Levey-Jennings points: with 5 levels,
            // level index 4 sits at 60 + 4*560/4 = 620.
            Func<int, double> x = i => left + (series.Expected.Count > 1 ? i * plotWidth / (series.Expected.Count - 1) : plotWidth / 2);

            StringBuilder svg = new StringBuilder();
            svg.AppendFormat("<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"{0}\" height=\"{1}\">", width, height);
            foreach (double v in new[] { yMin, yMax })
            {
                svg.AppendFormat("<text x=\"0\" y=\"{0}\">{1}</text>", _Number(y(v) + 4), _Number(v));
            }
            StringBuilder line = new StringBuilder();
            for (int i = 0; i < series.Expected.Count; i++)
            {
                double expected = double.Parse(series.Expected[i].ValueStr);
                line.AppendFormat("{0},{1} ", _Number(x(i)), _Number(y(expected)));
                // The level name goes under each column, 8 units left of its centre at y 310.
                svg.AppendFormat("<text x=\"{0}\" y=\"{1}\">{2}</text>", _Number(x(i) - 8), _Number(height - 10), series.Expected[i].Level);
            }
            svg.AppendFormat("<polyline points=\"{0}\" fill=\"none\" stroke=\"gray\" />", line.ToString().Trim());
            foreach (LinearityDS.LinearityDataPointDTO point in results)
            {
                // A result's level "3" matches the expected entry "L3", so it is drawn in that
                // level's column.
                int level = series.Expected.FindIndex(e => e.Level == "L" + point.Level);
                svg.AppendFormat("<circle cx=\"{0}\" cy=\"{1}\" r=\"3\" fill=\"{2}\"><title>{3} {4} {5}</title></circle>", _Number(x(level)), _Number(y(double.Parse(point.ValueStr))),
                    series.OutofRange.Contains(point) ? "red" : "blue", point.strTestTime, point.ValueStr, System.Web.HttpUtility.HtmlEncode(point.Unit));
            }
            svg.Append("</svg>");
            return svg.ToString();
        }
    }
}
