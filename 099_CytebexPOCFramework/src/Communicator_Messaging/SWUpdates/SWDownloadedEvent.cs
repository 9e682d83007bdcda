using System;
using System.Runtime.Serialization;

namespace Cytebex.POC.Framework.Communicator_Messaging.SWUpdates
{
    /// <summary>
    /// Arg for SW Downloaded event
    /// </summary>
    [DataContract]
    public class SWDownloadedEvent : EventMessageDO

    {
        /// <summary>
        /// Gets or sets the distribution ID.
        /// </summary>
        /// <value>The distribution ID.</value>
        public Guid DistributionID { get; set; }

        /// <summary>
        /// Gets or sets the package path.
        /// </summary>
        /// <value>The package path.</value>
        public String PackagePath { get; set; }

        /// <summary>
        /// Gets or sets the name of the package.
        /// </summary>
        /// <value>The name of the package.</value>
        public String PackageName { get; set; }


        /// <summary>
        /// Gets or sets the type of the package.
        /// </summary>
        /// <value>The type of the package.</value>
        public String PackageType { get; set; }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>The description.</value>
        public String Description { get; set; }

        /// <summary>
        /// Gets or sets the installation due date.
        /// </summary>
        /// <value>The installation due date.</value>
        public DateTime InstallationDueDate { get; set; }

        /// <summary>
        /// Gets or sets the package version.
        /// </summary>
        /// <value>The package version.</value>
        public string PackageVersion { get; set; }

        /// <summary>
        /// Gets or sets the package entry point.
        /// </summary>
        /// <value>The package entry point.</value>
        public string PackageEntryPoint { get; set; }
    }
}
