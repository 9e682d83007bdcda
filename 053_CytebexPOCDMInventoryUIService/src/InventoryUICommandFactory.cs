using System;

namespace Cytebex.POC.DM.InventoryUIService
{
    /// <summary>
    /// Ties an InventoryUICommand value to the method path of its handler and to the factory that
    /// makes that handler.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    public class CommandAttribute : Attribute
    {
        public CommandAttribute(string methodPath, Type factoryType)
        {
            MethodPath = methodPath;
            FactoryType = factoryType;
        }

        /// <summary>
        /// The full name of the handler method, e.g.
        /// "Cytebex.POC.DM.InventoryUIService.InventoryUIService.LoadAllCartridgeLot".
        /// </summary>
        public string MethodPath { get; private set; }

        /// <summary>
        /// The factory type that makes the handler.
        /// </summary>
        public Type FactoryType { get; private set; }
    }

    /// <summary>
    /// The factory that the inventory commands name in their Command attribute; InventoryCmdHandler
    /// maps each command to its handler.
    /// </summary>
    public class InventoryUICommandFactory
    {
    }
}
