using System;

namespace Cytebex.POC.Framework.Configuration
{
    /// <summary>
    /// Represents a configuration changed event.  This gets sent when any service running
    /// on an instrument, receives a notification from the ConfigurationManager service that
    /// AcuteTec3.Framework.CacheDb in the AcuteTec Database has been updated.
    /// </summary>
    public class ConfigurationChangedEvent
    {
        /// <summary>
        /// The ID of the sending service, so that the sending service does not also receive the 
        /// configuration changed event as well.
        /// </summary>
        public Guid SenderID { get; set; }

        /// <summary>
        /// Each instrument has a unique Hardware serial ID used to identify the instrument.
        /// </summary>
        public string SerialID { get; set; }

        /// <summary>
        /// The KeyNames associated with the updated ConfigurationProperty values in the database.  This
        /// determines which properties need to be updated in the running service.
        /// </summary>
        public string[] KeyNames { get; set; }

        /// <summary>
        /// The name of the Module that hosts the updated ConfigurationProperty associated with the
        /// KeyName(s) array.
        /// </summary>
        public string ModuleName { get; set; }

        /// <summary>
        /// ToString
        /// </summary>
        public override string ToString()
        {
            // Each key is followed by a space, so the list keeps a trailing space.
            string keys = string.Empty;
            // A null KeyNames array makes this loop throw a NullReferenceException, so senders
            // must always set it, even to an empty array.
            foreach (string key in KeyNames)
            {
                keys += key + " ";
            }
            return string.Format("KeyNames: {0}, ModuleName: {1}", keys, ModuleName);
        }
    }
}
