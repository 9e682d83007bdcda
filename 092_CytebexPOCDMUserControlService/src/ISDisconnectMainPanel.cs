/*
 * Holds one shared instance that builds and caches the left header and right body panels for a
 * single connectivity record at a time. BuildUI looks up the record by index through the data
 * source, builds both panels and stores them. GetLeftHeader and GetRightBody return whatever the
 * last BuildUI produced, and null before the first call. Build instead fetches the current
 * connectivity and adds both panels straight to a caller's panel without caching them.
 */
using System;
using System.Collections.Generic;
using Cytebex.POC.DM.TemplateService;
using System.Web.UI.WebControls;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Utilities;
using System.Web.UI.HtmlControls;

namespace Cytebex.POC.DM.UserControlService
{
    public class ISDisconnectMainPanel
    {
        /// <summary>
        /// BuildUI replaces both fields together, and callers read them afterwards through the
        /// getters.
        /// </summary>
        private  Panel _LeftHeaderPanel = null;
        private  Panel _RightBodyPanel = null;

        public Panel GetLeftHeader()
        {
            return _LeftHeaderPanel;
        }

        public Panel GetRightBody()
        {
            return _RightBodyPanel;
        }
		
        /// <summary>
        /// Created on the first GetInstance call and reused afterwards, so cached panels persist
        /// across calls in the same process.
        /// </summary>
        private static ISDisconnectMainPanel _mainPanel; 
        public static ISDisconnectMainPanel GetInstance()
        {
            if(_mainPanel == null)
            {
                _mainPanel = new ISDisconnectMainPanel();
            }

            return _mainPanel;
        }
		
        /// <summary>
        /// Data source shared by BuildUI and CreateTopHeaderList. Initialize recreates it only when
        /// it is null.
        /// </summary>
        ISDisconnectDS _isDisconnectDS = new ISDisconnectDS();

        #region Functions for History Panel

        private ISDisconnectMainPanel()
        {
        }

        /// <summary>
        /// Loads the entry with index "0" into the cached panels.
        /// </summary>
        public void BuildFirstOne()
        {
            BuildUI("0");
        }

        /// <summary>
        /// This is the top header list to display the information system services
        /// </summary>
        public Panel CreateTopHeaderList()
        {
            var panelHeaderList = new Panel();

            panelHeaderList.CssClass = "floatLeft";

            //Put an Icon for colored Dot
            var colorIcon = new Panel();
            colorIcon.CssClass = "OFR";
            panelHeaderList.Controls.Add(colorIcon);

            //Add Label for Text Number
            var labelText = new Label();
            labelText.Text = UserControlLabelConstants.InformationSystemServices + UserControlLabelConstants.UIColumnSeparator;
            labelText.Font.Size = 14;
            panelHeaderList.Controls.Add(labelText);

            //Add Combox for Alert List

            var dropdownlist = new DropDownList();
            dropdownlist.ID = ControlIDs.AlertItemsID;
            // Each alert header becomes a list item whose value is the entry's key and whose text
            // is its value, in the order the data source returns them.
            List<KeyValueInfoDTO> alertHeaders = _isDisconnectDS.GetAlertHeaderList();

            foreach (var item in alertHeaders)
            {
                dropdownlist.Items.Add(new ListItem()
                {
                    Value = item.Key,
                    Text = item.Value,
                });
            }
            panelHeaderList.Controls.Add(dropdownlist);

            return panelHeaderList;

        }

        /// <summary>
        /// Uses a fresh data source and its current connectivity rather than the shared one, and
        /// appends the header and then the body to inputPanel.
        /// </summary>
        public void Build(Panel inputPanel, long recordID)
        {
            ISDisconnectDS res = new ISDisconnectDS();
            ConnectivityConfigDO infoSystem = res.GetCurrentConnectivity();

            var headerDetailPanel = new ISDisconnectHeaderDetailPanel(infoSystem);


            var contentPanel = new ISDisconnectContentPanel(infoSystem);

            inputPanel.Controls.Add(headerDetailPanel.Build());
            inputPanel.Controls.Add(contentPanel.Build());
        }

        public void BuildUI(string index)
        {
            ConnectivityConfigDO informationSystem = _isDisconnectDS.GetConnectivity(index);

            var headerDetailPanel = new ISDisconnectHeaderDetailPanel(informationSystem);
            var contentPanel = new ISDisconnectContentPanel(informationSystem);

            _LeftHeaderPanel = headerDetailPanel.Build();
            _RightBodyPanel = contentPanel.Build();
        }

        public void Initialize()
        {
            try
            {
                if (_isDisconnectDS == null)
                {
                    _isDisconnectDS = new ISDisconnectDS();
                }
            }
            catch (Cytebex.POC.Framework.ConnectivityException)
            {
                throw;
            }
            catch (Exception)
            {
                throw;
            }
        }
    #endregion
    }
}
