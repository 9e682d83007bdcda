/*
 * One flag raised on a test record, with its name and description and whether it has been
 * acknowledged and corrected.
 */
using Cytebex.POC.Framework;
using System;

namespace Cytebex.POC.DM.Framework 
{
    /// <summary>
    /// Acknowledged and Corrected are independent bools that default to false. Nothing here
    /// requires acknowledgement before correction.
    /// </summary>
    public class TestRecordFlagDDO : BaseDO
    {
        ///<summary>
        /// The primary key of the test test record.
        ///</summary>
        public virtual Int64 TestRecordPKID { get; set; }
        ///<summary>
        /// The name of the Flag.
        ///</summary>
        public virtual String FlagName { get; set; }
        /// <summary>
        /// The description of the Flag.
        /// </summary>
        public virtual String FlagDescription { get; set; }
        ///<summary>
        /// Indicates if the Flag has been acknowledged.
        ///</summary>
        public virtual bool Acknowledged { get; set; }
        /// <summary>
        /// Indicates if the flag has been corrected.
        /// </summary>
        public virtual bool Corrected { get; set; }

	}
}
