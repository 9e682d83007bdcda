/*
 * Handles a follow-up request on the certificate panel, driven by Session values. For action
 * "RECERTIFY", it walks a comma-separated list and recertifies or deactivates records. For any
 * other action, it rebuilds the panel for the numeric ID. Either way, it then mounts the panel's
 * header and body, all under a lock on the panel object.
 */
using System;
using System.Web.UI.WebControls;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.UserControlService;

namespace DM.WebSite.UserControls
{
    public partial class CertificateAlertBody : System.Web.UI.UserControl
    {
        #region Controls Events
        protected void Page_Load(object sender, System.EventArgs e)
        {
            string ID = (string)Session["ID"];
            string index = (string)Session["Index"];
            string action = (string)Session["ACT"];
            CertificateMainPanel mainPanel = CertificateMainPanel.GetInstance();

            lock (mainPanel)
            {

            if (action == "RECERTIFY")
            {
                string expirationDateList = (string)Session["ID_ExpirationDateList"];
                string status = (string)Session["STATUS"];
                // A list "7_a,9_b," yields three items: two Recertify calls with ("7","a") and
                // ("9","b"), then a blank last item that calls Deactivate only when status is "N".
                // Each non-blank item must contain "_", since kvPair[1] is read unconditionally.
                string[] recordsInList = expirationDateList.Split(',');

                foreach (string item in recordsInList)
                {
                    if (item.Trim() != "")
                    {
                        string[] kvPair = item.Split('_');
                        mainPanel.Recertify(kvPair[0], kvPair[1], status);
                    }
                    else if (status == "N")
                    {
                        mainPanel.Deactivate(ID, status);
                    }
                }

            }
            else
            {

                // ID must parse as an integer here, or int.Parse throws; no exception wrapper
                // surrounds this method.
                mainPanel.BuildUI(int.Parse(ID), mainPanel.KeyValueDTOList);
            }

            leftHeader.Controls.Add(mainPanel.GetLeftHeader());
            rightBody.Controls.Add(mainPanel.GetRightBody());
            }


        }

        #endregion
    }
}
