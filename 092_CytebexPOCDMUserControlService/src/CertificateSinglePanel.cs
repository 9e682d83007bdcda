/*
 * Operator section of the certificate alert screen: supplies the Operator title, icon and CSS
 * classes, and fills the table with the name, code, home location, work phone and an
 * Active/Inactive radio pair.
 */
using System.Collections.Generic;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.Utilities;

namespace Cytebex.POC.DM.UserControlService
{
    public class CertificateSinglePanel : CertificateSectionPanel
    {
        public CertificateSinglePanel()
        {
        }

        public CertificateSinglePanel(OperatorDO opr)
            : base(opr)
        {
        }
        protected override string GetTitle()
        {
            return UserControlLabelConstants.Operator;
        }
        protected override string GetImagePath()
        {
            return "images/dmicons/operator.png";
        }
        protected override string GetCurrentPanelCss()
        {
            return "detailPatientPos4certificate";
        }
        protected override string GetCurrentPanelLogoCss()
        {
            return "detailOperatorImgPos";
        }

        /// <summary>
        /// A null operator gives an empty list, so the table has no rows instead of the base
        /// class's no-info row.
        /// </summary>
        protected override List<KeyValueInfoDTO> GetDetailInfo(OperatorDO opr)
        {
            List<KeyValueInfoDTO> detailInfo = new List<KeyValueInfoDTO>();

            if (opr != null)
            {
                // A null or empty code shows as "-". The code is encoded before it is placed
                // inside the fixed ctl01_operatorid div.
                string optID= string.IsNullOrEmpty(opr.Code) ? "-" : opr.Code;
                optID = HTMLTagEncoder.Encode(optID);

                // The name joins its three parts with single spaces, so a missing middle name
                // leaves two spaces between the first and last names.
                detailInfo.Add(new KeyValueInfoDTO() {
                    Key = UserControlLabelConstants.Name +UserControlLabelConstants.UIColumnSeparator,
                    Value = HTMLTagEncoder.Encode(opr.FirstName +" "+ opr.MiddleName  + " " +opr.LastName)
                });
                detailInfo.Add(new KeyValueInfoDTO() { Key = UserControlLabelConstants.ID + UserControlLabelConstants.UIColumnSeparator, Value = "<div id=\"ctl01_operatorid\" class=\"show\">" + optID + "</div>" });
                // The home location name is HTML encoded here, like the other values.
                detailInfo.Add(new KeyValueInfoDTO() { Key = UserControlLabelConstants.HomeLocation + UserControlLabelConstants.UIColumnSeparator, Value = HTMLTagEncoder.Encode(CommonLabelConstants.OutputLocationDisplay(opr.HomeLocation.Name)) });
                // A null work phone becomes an empty value before encoding.
                detailInfo.Add(new KeyValueInfoDTO() { Key = UserControlLabelConstants.WorkPhone + UserControlLabelConstants.UIColumnSeparator, Value = HTMLTagEncoder.Encode(opr.WorkPhone ?? string.Empty) });
                // The status cell is raw HTML: two radios in the group activeGroup, with Active
                // (value 1) always checked and Inactive (value 0), whatever the operator's actual
                // state.
                detailInfo.Add(new KeyValueInfoDTO() { Key = UserControlLabelConstants.OperatorStatus + UserControlLabelConstants.UIColumnSeparator, Value = "<div class=\"LabeldRadio\"><label><input id=\"OperatorStatus\" type=\"radio\" name=\"activeGroup\" class=\"orangeinput\" checked value=\"1\" /><span class=\"wrappable\">" + UserControlLabelConstants.Active + "</span></label></div><div class=\"LabeldRadio\"><label><input type=\"radio\" name=\"activeGroup\" class=\"orangeinput\" value=\"0\" /><span class=\"wrappable\">" + UserControlLabelConstants.Inactive + "</span></label></div>" });
                

            }

            return detailInfo;
        }
    }
}
