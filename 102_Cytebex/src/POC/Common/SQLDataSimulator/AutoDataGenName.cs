using System;

namespace Cytebex.POC.Common.SQLDataSimulator
{
    /// <summary>
    ///  The names required by PCC.
    ///  
    /// Name Components:  (more may be added.)
    /// 
    /// Name: first, middle, last
    /// 
    /// </summary>
    public class AutoDataGenName
    {
        public AutoDataGenName()
        {
        }

        /// <summary>
        /// Each part starts as an empty string, not null, so a name can be formatted without null
        /// checks.
        /// </summary>
        public String First = String.Empty;
        public String Middle = String.Empty;
        public String Last = String.Empty;
    }
}
