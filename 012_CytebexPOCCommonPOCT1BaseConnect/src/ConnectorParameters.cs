/*
 * Holds a message size limit and per-item size estimates with the defaults shown; every property
 * is virtual so a driver can override values, and DMtoMeterConnector copies the operator, patient,
 * reagent and comment estimates into the session context before running the state machine.
 */
namespace Cytebex.POC.Common.POCT1BaseConnector
{
    /// <summary>
    /// Maximum message size and estimated size of each list item in bytes.
    /// </summary>
    public class ConnectorParameters
    {
        /// <summary>
        /// Maximum message size in bytes; the setters here store any value unchecked, including
        /// zero or negatives.
        /// </summary>
        private int _MsgMaxSize = 10000;
        /// <summary>
        /// Per-item estimates in bytes; with the defaults, the 10000-byte maximum equals ten items
        /// of any one kind.
        /// </summary>
        private int _EstimateSizeOfEachOprInBytes = 1000;
        private int _EstimateSizeOfEachPatientInBytes = 1000;
        private int _EstimateSizeOfEachReagentInBytes = 1000;
        private int _EstimateSizeOfEachCommentInBytes = 1000;
        private int _EstimateSizeOfEachMeterConfigInBytes = 1000;

        /// <summary>
        /// The getter returns the field directly, so a derived override can change the limit
        /// without touching this storage.
        /// </summary>
        public virtual int MessageSizeMax
        {
            get
            {
                return _MsgMaxSize;
            }

            set
            {
                _MsgMaxSize = value;
            }
        }

        public virtual int EstimateSizeOfEachOprInBytes
        {
            get
            {
                return _EstimateSizeOfEachOprInBytes;
            }

            set
            {
                _EstimateSizeOfEachOprInBytes = value;
            }
        }

        public virtual int EstimateSizeOfEachPatientInBytes
        {
            get
            {
                return _EstimateSizeOfEachPatientInBytes;
            }

            set
            {
                _EstimateSizeOfEachPatientInBytes = value;
            }
        }

        public virtual int EstimateSizeOfEachReagentInBytes
        {
            get
            {
                return _EstimateSizeOfEachReagentInBytes;
            }

            set
            {
                _EstimateSizeOfEachReagentInBytes = value;
            }
        }
        public virtual int EstimateSizeOfEachCommentInBytes
        {
            get
            {
                return _EstimateSizeOfEachCommentInBytes;
            }

            set
            {
                _EstimateSizeOfEachCommentInBytes = value;
            }
        }

        /// <summary>
        /// The meter configuration estimate has its own field and default and is set independently
        /// of the others.
        /// </summary>
        public virtual int EstimateSizeOfEachMeterConfigInBytes
        {
            get
            {
                return _EstimateSizeOfEachMeterConfigInBytes;
            }

            set
            {
                _EstimateSizeOfEachMeterConfigInBytes = value;
            }
        }
    }
}
