/*
 * Builds the left header for one operator's certificate: a Details title with an image, then the
 * panel from CertificateSinglePanel for the operator. It ends with an "OprRecordInfo" panel whose
 * attributes carry the current index, next index, previous index, the current entry's key and the
 * list count, for paging through keyValueList.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.WebControls;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.UserControlService
{
    public class CertificateDetailPanel
    {
        private OperatorDO _Operator;

        public CertificateDetailPanel(OperatorDO opr)
        {
            this._Operator = opr;
        }

        public Panel Build(int index, List<KeyValueInfoDTO> keyValueList)
        {
            Panel mainPanel = new Panel();
            mainPanel.CssClass = "contentLeftHeader4certificate";
            Panel detailTextPanel = new Panel();
            detailTextPanel.CssClass = "detailsBG";
            detailTextPanel.Controls.Add(new Label() { Text = UserControlLabelConstants.Details });
            Panel imgPanel = new Panel();
            imgPanel.CssClass = "detailsBGImg";
            Label imgLabel = new Label();
            imgLabel.Text = SharedImages.GetImageSrc(SharedImages.paitentLabelImage);
            imgPanel.Controls.Add(imgLabel);
            detailTextPanel.Controls.Add(imgPanel);
            mainPanel.Controls.Add(detailTextPanel);
            CertificateSinglePanel certificatePanel = new CertificateSinglePanel(this._Operator);

            Panel singlePanel = certificatePanel.Build();

            mainPanel.Controls.Add(singlePanel);
            Panel recordInfoPanel = new Panel();
            recordInfoPanel.ID = "OprRecordInfo";
            int curIndex = index;
            recordInfoPanel.Attributes.Add("currentindex", curIndex.ToString());
            // "-1" marks that no neighbour exists at that end. With Count 3 and index 2, nextindex
            // is "-1" and previndex is "1"; with index 0, previndex is "-1".
            string nextIndex = "-1";
            if (curIndex < keyValueList.Count - 1)
            {
                nextIndex = (curIndex + 1).ToString();
            }
            recordInfoPanel.Attributes.Add("nextindex", nextIndex);
            string previousIndex = "-1";
            if (curIndex >= 1)
            {
                previousIndex = (curIndex - 1).ToString();
            }
            recordInfoPanel.Attributes.Add("previndex", previousIndex);
            // index must be within 0..Count-1, or ElementAt throws ArgumentOutOfRangeException. A
            // null entry leaves out the "oprid" attribute.
            KeyValueInfoDTO curKeyInfo = keyValueList.ElementAt(curIndex);
            if (curKeyInfo != null)
            {
                recordInfoPanel.Attributes.Add("oprid", curKeyInfo.Key);
            }
            recordInfoPanel.Attributes.Add("count", keyValueList.Count().ToString());
            mainPanel.Controls.Add(recordInfoPanel);
            return mainPanel;
        }
    }
}
