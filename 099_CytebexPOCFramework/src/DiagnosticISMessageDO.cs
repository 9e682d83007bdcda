using System;
using System.Collections.Generic;

namespace Cytebex.POC.Framework
{
    /// <summary>
    /// Represents a DM Diagnostic Message Object
    /// </summary>
    public class DiagnosticISMessageDO : BaseISMessageDO
    {

        /// <summary>
        /// Description text
        /// </summary>
        public string Text;

        /// <summary>
        /// key parameters
        /// </summary>
        public List<string> ParmameterList;

        /// <summary>
        /// values for the key parameters
        /// </summary>
        public List<string> ValueList;

        /// <summary>
        /// Constructor
        /// </summary>
        public DiagnosticISMessageDO()
        {
            // The two lists are paired by index, so each parameter name is expected to have its
            // value at the same position in ValueList.
            ParmameterList = new List<string>();
            ValueList = new List<string>();
        }
    }
}
