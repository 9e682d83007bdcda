namespace Cytebex.POC.Framework
{
    /// <summary>
    /// Command to update an operator
    /// </summary>
    public class OperatorUpdateCommand
    {
        /// <summary>
        /// Name of the command
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The operator update data
        /// </summary>
        public Cytebex.POC.Framework.DMLMessage.OperatorUpdateDMLDO OperatorUpdateDML { get; set; }
    }
}
