using System.Collections.Generic;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.Utilities;

namespace Cytebex.POC.DM.FileIODataMangement
{
    /// <summary>
    /// The operator fields are kept alongside a list of competency entries, each a name paired with
    /// a value.
    /// </summary>
    public class OperatorCompetencyDTO: BaseDO
    {
        public virtual string FirstName { get; set; }
        public virtual string LastName { get; set; }
        public virtual string OperatorID { get; set; }
        public virtual string DeviceModel { get; set; }
        public virtual string CertPolicyPKID { get;set;}
        public virtual List<CompetencyDefinition> CompetencyDefinitions { get; set; } 

    }
    public class CompetencyDefinition
    {
        /// <summary>
        /// Represents the description of a data value
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Represents the value to be entered into a boolean column
        /// </summary>
        public bool? Value { get; set; }

    }

}
