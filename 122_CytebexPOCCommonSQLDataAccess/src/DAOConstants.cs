namespace Cytebex.POC.Common.SQLDataAccess
{
    /// <summary>
    /// Names used when building Entity SQL commands.
    /// </summary>
    public class DAOConstants
    {
        /// <summary>
        /// The name of Entity Context instance.
        /// </summary>
        public static string ENTITY_CONTEXT_INSTANCE_NAME = "EntityContext";
    }
}
