using System;
using System.Runtime.Serialization;

namespace Cytebex.POC.Framework.Communicator_Messaging.SWUpdates
{
    /// <summary>
    /// Event Raised after a Software update is processed
    /// </summary>
    [DataContract]
    public class SWUpdateProcessedEvent : EventMessageDO
    {

        /// <summary>
        /// Gets or sets the distribution ID.
        /// </summary>
        /// <value>The distribution ID.</value>
        public Guid DistributionID { get; set; }

        /// <summary>
        /// Gets or sets the update date.
        /// </summary>
        /// <value>The update date.</value>
        public DateTime UpdateDate { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is update sucessfull.
        /// </summary>
        /// <value><c>true</c> if this instance is update sucessfull; otherwise, <c>false</c>.</value>
        public bool IsUpdateSucessfull { get; set; }

        /// <summary>
        /// Gets or sets the new software version.
        /// </summary>
        /// <value>The new software version.</value>
        public string NewSoftwareVersion { get; set; }
    }
}
