using System;

namespace Cytebex.POC.DM.Framework
{
    /// <summary>
    /// Operator Reference data transfer object
    /// </summary>
    public class OperatorRefDTO
    {
        /// <summary>
        /// Operator ID on HOST
        /// <example>MM001</example>
        /// </summary>
        public String OperatorID { get; set; }

        /// <summary>
        /// Operator name
        /// </summary>
        public String OperatorName { get; set; }

        /// <summary>
        /// Location reference data transfer 
        /// </summary>
        public ReferenceDataDTO HomeDepartment { get; set; }
    }
}
