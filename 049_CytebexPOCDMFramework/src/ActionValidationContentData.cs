using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cytebex.POC.DM.Framework
{
    /// <summary>
    /// A validation result with its grid rows for a data contract; both members are required.
    /// </summary>
    [DataContractAttribute()]
    [Serializable]
    public class ActionValidationContentData<T>
    {
        /// <summary>
        /// validation result
        /// </summary>
        [DataMemberAttribute(Name = "ValidationResult", IsRequired = true)]
        public ValidationResult ValidationResult { get; set; }

        /// <summary>
        /// the memory object of name is gridData 
        /// the value is the POCTDataProcessEntryDTO collection,
        /// because of the actionContent ExtendedProperties can not be stored in the object.
        /// </summary>
        [DataMemberAttribute(Name = "GridData", IsRequired = true)]
        public IList<T> GridData { get; set; }
    }
}
