/*
 * Holds order details: panel display name, order ID and clinician name are fixed at construction
 * and read-only. OrderProviderID is the only settable value; the constructor doesn't set it, so it
 * stays null until assigned.
 */
namespace Cytebex.POC.Framework
{
    public class OrderInputDTO
    {
        #region private members
        private string _PanelDisplayName;
        private string _OrderID;
        private string _OrderClinicianFullName;
        #endregion

        public OrderInputDTO(string panelDisplayName, string orderID, string orderClinicianFullName)
        {
            _PanelDisplayName = panelDisplayName;
            _OrderID = orderID;
            _OrderClinicianFullName = orderClinicianFullName;
        }

        #region Properties
        public string PanelDisplayName
        {
            get { return _PanelDisplayName; }
        }

        public string OrderID
        {
            get { return _OrderID; }
        }
        public string OrderClinicianFullName
        {
            get { return _OrderClinicianFullName; }
        }
        public string OrderProviderID{ get; set; }

        #endregion
    }
}
