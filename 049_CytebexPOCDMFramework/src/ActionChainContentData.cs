/*
 * A serializable envelope that pairs a ValidationResult with a result of any type T. Both members
 * are required, so DataContractSerializer rejects input that lacks either element.
 */
using System;
using System.Runtime.Serialization;

namespace Cytebex.POC.DM.Framework
{
    [DataContractAttribute()]
    [Serializable]
    public class ActionChainContentData<T>
    {
        /// <summary>
        /// validation result
        /// </summary>
        [DataMemberAttribute(Name = "ValidationResult", IsRequired = true)]
        public ValidationResult ValidationResult { get; set; }

        [DataMemberAttribute(Name = "ResultData", IsRequired = true)]
        public T ResultData { get; set; }
    }
}
