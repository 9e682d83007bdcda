/*
 * Builds HTML markup for labels and converts label data objects into label DTOs. A label's color
 * comes from the first attached label style whose type is "Color". Text and color are HTML-encoded
 * and placed into a container div that holds an arrow-triangle div and a rectangle div. LoadLabels
 * and the ID-based ComposeSVGLabel load labels through a data accessor and pass each one through
 * the conversion methods. Those conversion methods in turn call the text-and-color
 * ComposeSVGLabel.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.CommonLogicMgmt
{
    public class SvgMgr
    {
        #region static methods for convertion

        /// <summary>
        /// Returns null for a null label; when no "Color" style is attached the color stays empty,
        /// while LabelUIDO2LabelDTO falls back to a fixed default instead.
        /// </summary>
        public static string LabelUIDO2SVGLabel(LabelUIDO labelDO)
        {
            string rtString = null;
            if (labelDO != null)
            {
                string Text = DMSysLabelConstants.OutputLabelText(labelDO.Text);
                string Color = "";
                LabelUIByLabelStyleDO labelUIByLabelStyle = labelDO.LabelUIByLabelStyles.Where(c => c.LabelStyle.Type == "Color").FirstOrDefault<LabelUIByLabelStyleDO>();
                if (labelUIByLabelStyle != null)
                {
                    Color = labelUIByLabelStyle.LabelStyle.Content;
                }
                rtString = ComposeSVGLabel(labelDO.ID, Text, Color);
            }
            return rtString;
        }

        public static string ComposeSVGLabel(long labelID, string labelText, string labelColor)
        {
            string rtString = "";
            // Every caller's text and color are encoded here before concatenation; the color is
            // written right after a '#', so it is expected as a hex value without one.
            labelText = HttpUtility.HtmlEncode(labelText);
            labelColor = HttpUtility.HtmlAttributeEncode(labelColor);
            rtString += "<div class=\"LabelContainer\">";
            // Both inner divs get the same id, the label ID.
            rtString += "<div id=\"" + labelID + "\" class=\"LabelCSSArrowTriangle\" style=\"border-right: 10px solid #" + labelColor + ";\"></div>";
            rtString += "<div id=\"" + labelID + "\" class=\"LabelCSSRectangle\" style=\"background-color:#" + labelColor + ";\">" + labelText + "</div>";
            rtString += "</div>";
            return rtString;
        }

        /// <summary>
        /// Returns "-" when the ID is 0 or no label with that ID exists, so callers get a
        /// placeholder instead of null.
        /// </summary>
        public static string ComposeSVGLabel(long labelID)
        {
            string rtString = "-";

            if (labelID != 0)
            {
                DataAccessor da = new DataAccessor();
                LabelUIDO labelDO = da.LoadQuery<LabelUIDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.ID == labelID).FirstOrDefault<LabelUIDO>();
                if (labelDO != null)
                {
                    rtString = LabelUIDO2SVGLabel(labelDO);
                }
                // Disposal comes after the conversion, which reads the label's style collection
                // from the loaded entity.
                da.Dispose();
            }
            return rtString;
        }

        public static LabelDTO LabelUIDO2LabelDTO(LabelUIDO labelDO)
        {
            LabelDTO label = null;
            if (labelDO != null)
            {
                label = new LabelDTO();
                label.ID = (int)labelDO.ID;
                label.Text = DMSysLabelConstants.OutputLabelText(labelDO.Text);
                // Default color, kept only when the label has no "Color" style.
                label.Color = "AD1400";

                //read Color
                LabelUIByLabelStyleDO labelUIByLabelStyle = labelDO.LabelUIByLabelStyles.Where(c => c.LabelStyle.Type == "Color").FirstOrDefault<LabelUIByLabelStyleDO>();
                if (labelUIByLabelStyle != null)
                {
                    label.Color = labelUIByLabelStyle.LabelStyle.Content;
                }
                // The markup is built from the already-processed text and the chosen color, so it
                // matches the DTO's Text and Color.
                label.SvgTag = ComposeSVGLabel(label.ID, label.Text, label.Color);
            }
            return label;
        }

        public static List<LabelDTO> LoadLabels()
        {
            // Keyed by the int label ID; Dictionary.Add throws ArgumentException if the same key
            // is added twice.
            Dictionary<int, LabelDTO> dictLabel = new Dictionary<int, LabelDTO>();

            DataAccessor da = new DataAccessor();
            IQueryable<LabelUIDO> labelList = da.LoadQuery<LabelUIDO>(System.Data.Objects.MergeOption.OverwriteChanges);
            // Count() runs its own query, and the loop then enumerates the set again.
            if (labelList != null && labelList.Count() > 0)
            {
                LabelDTO label;
                foreach (LabelUIDO labelDO in labelList)
                {
                    label = LabelUIDO2LabelDTO(labelDO);

                    if (label != null)
                    {
                        dictLabel.Add(label.ID, label);
                    }
                }
            }
            da.Dispose();
            return dictLabel.Values.ToList();
        }

        #endregion
    }
}
