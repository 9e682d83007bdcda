using System;
using System.Web.UI;

namespace Cytebex.POC.DM.Web.Controls
{
    /// <summary>
    /// The chart panel of ChartViewer.aspx: the place on the page of the chart ChartName names
    /// (LeveyJennings or Linearity), beside the filter fields ChartViewer.aspx fills.
    /// </summary>
    public class ChartsContentControl : BaseContentControl
    {
        public string ChartName { get; set; }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
            writer.AddAttribute("data-chart", ChartName ?? string.Empty);
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            writer.RenderEndTag();
        }
    }
}
