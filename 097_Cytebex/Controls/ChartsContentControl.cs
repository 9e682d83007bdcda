using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.QCTestResultsServerUIService;

namespace Cytebex.POC.DM.Web.Controls
{
    /// <summary>
    /// The chart panel of ChartViewer.aspx: the chart ChartName names (LeveyJennings or Linearity),
    /// beside the filter fields ChartViewer.aspx fills. The Levey-Jennings chart is drawn on the
    /// server as SVG: the stored QC results the filter fields select (073 LeveyJenningsDataProcessor)
    /// against their mean and 1, 2 and 3 SD lines.
    /// </summary>
    public class ChartsContentControl : BaseContentControl
    {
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
            writer.RenderEndTag();
        }

        // the request the QC screens send for the chart (GetLeveyJenningsDTO), from ChartViewer's filter fields
        private string _LeveyJenningsSvg()
        {
            RequestDO request = new RequestDO { RequestType = "QCTestResult", Command = "GetLeveyJenningsDTO", Parameters = new List<CommandParameterDO>() };
            string[,] parameters = { { "UserID", null }, { "Mode", "hdMode" }, { "DeviceModelPKID", "hdDeviceModel" }, { "DevicePKID", "hdDevicePkid" },
                { "QCLevel", "hdControlLevel" }, { "ControlLot", "hdControlLot" }, { "CartridgeLotPKID", "hdCartridgeLot" }, { "AnalytePKID", "hdAnalytePKID" },
                { "LocationPKID", "hdLocationID" }, { "StartDate", "hdStartDate" }, { "EndDate", "hdEndDate" } };
            for (int i = 0; i < parameters.GetLength(0); i++)
            {
                HiddenField field = parameters[i, 1] == null ? null : Page.FindControl(parameters[i, 1]) as HiddenField;
                string value = parameters[i, 1] == null ? Page.User.Identity.Name : (field == null ? string.Empty : field.Value);
                if (value.Length == 0 && parameters[i, 0].EndsWith("Date"))
                {
                    continue; // no date given: that end of the range stays open
                }
                request.Parameters.Add(new CommandParameterDO { Name = parameters[i, 0], Value = value, DataType = "String" });
            }

            LeveyJenningsDataSeriesDTO series = LeveyJenningsDataProcessor.GetLeveyJenningsDTO(request).LJDataSeriesList;
            if (series == null || series.LJDataPoints == null || series.LJDataPoints.Count == 0)
            {
                return string.Empty;
            }

            const double width = 640, height = 320, left = 60, top = 20;
            double plotWidth = width - left - 20, plotHeight = height - top - 40;
            double span = series.YMax - series.YMin;
            Func<double, double> y = v => top + (span > 0 ? (series.YMax - v) / span * plotHeight : plotHeight / 2);
            Func<int, double> x = i => left + (series.LJDataPoints.Count > 1 ? i * plotWidth / (series.LJDataPoints.Count - 1) : plotWidth / 2);
            Func<double, string> n = v => v.ToString("0.##", CultureInfo.InvariantCulture);

            StringBuilder svg = new StringBuilder();
            svg.AppendFormat("<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"{0}\" height=\"{1}\">", width, height);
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
                double value = double.Parse(series.LJDataPoints[i].ValueStr);
                points.AppendFormat("{0},{1} ", n(x(i)), n(y(value)));
                svg.AppendFormat("<circle cx=\"{0}\" cy=\"{1}\" r=\"3\"><title>{2} {3}</title></circle>", n(x(i)), n(y(value)), series.LJDataPoints[i].strTestTime, series.LJDataPoints[i].ValueStr);
            }
            svg.AppendFormat("<polyline points=\"{0}\" fill=\"none\" stroke=\"blue\" />", points.ToString().Trim());
            svg.AppendFormat("<text x=\"{0}\" y=\"{1}\">{2} N {3} Mean {4} SD {5} CV {6} {7}</text>", n(left), n(height - 10),
                System.Web.HttpUtility.HtmlEncode(series.AnalyteName), series.N, n(series.Mean), n(series.SD), n(series.CV), System.Web.HttpUtility.HtmlEncode(series.YAxesLabel));
            svg.Append("</svg>");
            return svg.ToString();
        }
    }
}
