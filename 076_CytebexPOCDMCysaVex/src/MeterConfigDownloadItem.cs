using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Cytebex.POC.Common.HL7V3DataTypes;

namespace Cytebex.POC.DM.CysaVex
{
    /// <summary>
    /// Meter Configuration Download Item.
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "",
    IsNullable = false)]
    public class MeterConfigDownloadItem
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public MeterConfigDownloadItem()
        {
            // The three lists are created here. An empty list writes no elements of that kind,
            // while several items write repeated sibling elements.
            MeterConfigGeneralList = new List<MeterConfigGeneralDownloadItem>();
            MeterConfigWLANList = new List<MeterConfigWLANDownloadItem>();
            MeterConfigEAPList = new List<MeterConfigEAPDownloadItem>();
        }

        #region General CFG properties

        /// <summary>
        /// General CFG List.
        /// M.
        /// <see cref="MeterConfigGeneralDownloadItem"/>.
        /// </summary>
        [XmlElement("GEN_CFG")]
        public List<MeterConfigGeneralDownloadItem> MeterConfigGeneralList { get; set; }
        #endregion

        #region RF CFG properties

        /// <summary>
        /// WLAN CFG List.
        /// M.
        /// <see cref="MeterConfigWLANDownloadItem"/>.
        /// </summary>
        [XmlElement("RF_CFG")]
        public List<MeterConfigWLANDownloadItem> MeterConfigWLANList { get; set; }

        #endregion

        #region EAP CFG properties

        /// <summary>
        /// EAP CFG List.
        /// M.
        /// <see cref="MeterConfigEAPDownloadItem"/>.
        /// </summary>
        [XmlElement("EAP_CFG")]
        public List<MeterConfigEAPDownloadItem> MeterConfigEAPList { get; set; }

        #endregion
    }
}
