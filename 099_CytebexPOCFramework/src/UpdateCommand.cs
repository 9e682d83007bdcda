using System.Runtime.Serialization;

namespace Cytebex.POC.Framework
{
    /// <summary>
    /// The update command
    /// </summary>
    [DataContract()]
    public class UpdateCommand
    {
        /// <summary>
        /// The type of update command to execute
        /// </summary>
        [DataMember()]     
        public UpdateCommandType CommandType { get; set; }               
    }
}
