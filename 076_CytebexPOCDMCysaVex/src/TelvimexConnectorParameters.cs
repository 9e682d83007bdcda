using System.Xml.Serialization;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.POCT1BaseConnector;

namespace Cytebex.POC.DM.CysaVex
{
    /// <summary>
    /// Connector connection parameters.
    /// </summary>
    public class TelvimexConnectorParameters : ConnectorParameters
    {
        #region Properties

        /// <summary>
        /// Estimate size of each opreator in bytes.
        /// </summary>
        public override int EstimateSizeOfEachOprInBytes
        {
            // Each per-item size is a plain overridable value with no validation. Zero or negative
            // values are accepted as they are.
            get { return _EstimateSizeOfEachOprInBytes; }
            set { _EstimateSizeOfEachOprInBytes = value; }
        }

        /// <summary>
        /// Estimate size of each patient in bytes.
        /// </summary>
        public override int EstimateSizeOfEachPatientInBytes
        {
            get { return _EstimateSizeOfEachPatientInBytes; }
            set { _EstimateSizeOfEachPatientInBytes = value; }
        }

        /// <summary>
        /// Estimate size of each reagent in bytes.
        /// </summary>
        public override int EstimateSizeOfEachReagentInBytes
        {
            get { return _EstimateSizeOfEachReagentInBytes; }
            set { _EstimateSizeOfEachReagentInBytes = value; }
        }

        /// <summary>
        /// Estimate size of each comment in bytes.
        /// </summary>
        public override int EstimateSizeOfEachCommentInBytes
        {
            get { return _EstimateSizeOfEachCommentInBytes; }
            set { _EstimateSizeOfEachCommentInBytes = value; }
        }

        /// <summary>
        /// Estimate size of each meter config in bytes.
        /// </summary>
        public override int EstimateSizeOfEachMeterConfigInBytes
        {
            get { return _EstimateSizeOfEachMeterConfigInBytes; }
            set { _EstimateSizeOfEachMeterConfigInBytes = value; }
        }

        #endregion

        #region Private members

        /// <summary>
        /// Default per-item byte estimates, used when nothing else is set. For example, 10 reagents
        /// at 800 bytes each estimate 8000 bytes, and 10 comments at 950 bytes each estimate 9500
        /// bytes.
        /// </summary>
        private int _EstimateSizeOfEachOprInBytes = 950;
        private int _EstimateSizeOfEachPatientInBytes = 800;
        private int _EstimateSizeOfEachReagentInBytes = 800;
        private int _EstimateSizeOfEachCommentInBytes = 950;
        private int _EstimateSizeOfEachMeterConfigInBytes = 950;

        #endregion
    }

}
