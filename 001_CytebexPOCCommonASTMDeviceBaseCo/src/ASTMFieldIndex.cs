using System;

namespace Cytebex.POC.Common.ASTMDeviceBaseConnector
{
    /// <summary>
    /// Astm Field Index
    /// </summary>
    public static class ASTMFieldIndex
    {
        /// <summary>
        /// Record Type Index
        /// </summary>
        public const int RECORD_TYPE_INDEX = 0;

        /// <summary>
        /// FILED_DELIMITER_INDEX
        /// </summary>
        public const int FILED_DELIMITER_INDEX = 1;

        /// <summary>
        /// Repeater Index
        /// </summary>
        public const int REPEATER_INDEX = 2;


        /// <summary>
        /// Component Delimiter Index
        /// </summary>
        public const int COMPONENT_DELIMITER_INDEX = 3;

        /// <summary>
        /// ESCAP_DELIMITER_INDEX
        /// </summary>
        public const int ESCAP_DELIMITER_INDEX = 4;
    }
}
