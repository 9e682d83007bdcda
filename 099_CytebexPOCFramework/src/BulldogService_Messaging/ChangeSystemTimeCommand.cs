using System;
using System.Runtime.Serialization;

namespace Cytebex.POC.Framework.BulldogService_Messaging
{
    /// <summary>
    /// Command object to change the system time in Bulldog.
    /// </summary>
    [DataContract]
    public class ChangeSystemTimeCommand : BulldogServiceCommand
    {
        /// <summary>
        /// Sets the static values used in this command
        /// </summary>
        public ChangeSystemTimeCommand()
        {
            // The handler path is expanded when the object is built; unset variables stay as
            // literal %name% text in the path.
            this.Handler = Environment.ExpandEnvironmentVariables(@"%FrontendBinDir%\%BuildConfig%\Common.BulldogService.Handlers.dll");
            this.Type = @"Common.BulldogService.Handlers.BulldogServiceHandler";
            this.Method = @"OnCommand";
        }

        /// <summary>
        /// This property also lacks DataMember, so the data contract serializer leaves it out.
        /// </summary>
        public DateTime systemTime { get; set; }
    }
}
