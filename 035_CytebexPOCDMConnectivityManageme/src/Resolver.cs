/*
 * Maps short names to types found by reflection in the executing assembly. Interface names map to
 * ConnectivityConfigDO subclasses, and connector names map to fresh IConnectorConfig instances.
 * ConnectivityConfigMgr uses both maps to turn database records into interface configuration
 * objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.iStatDEConnectivity;
using Cytebex.POC.DM.SystemConfigManagement;
using Cytebex.POC.Common.ProtocolConnectors.ASTMProtocolConnector;
using Cytebex.POC.DM.PatientManagement;
using Cytebex.POC.DM.OperatorManagement;
using Cytebex.POC.DM.DeviceManagement;
using Cytebex.POC.Common.ProtocolConnectors.HL7ProtocolConnector;
using Cytebex.POC.Common.POCT1Connectors;

namespace Cytebex.POC.DM.ConnectivityManagement
{
    internal class Resolver
    {
        /// <summary>
        /// Filled once, when the single instance is built, and read-only after that.
        /// </summary>
        private static Dictionary<string, string> _map
           = new Dictionary<string, string>();

        private Resolver()
        {
            _Init();
        }

        private static void _Init()
        {
            IEnumerable<Type> assemblyTypes = Assembly.GetExecutingAssembly().GetTypes().Where((t) => typeof(ConnectivityConfigDO).IsAssignableFrom(t) && t.IsClass);
            foreach (var type in assemblyTypes.ToList())
            {
                // The key is the class name up to "InterfaceConfig", so LISAckInterfaceConfig
                // becomes "LISAck". Two classes giving the same key make Add throw while the
                // instance is built.
                var index = type.Name.IndexOf("InterfaceConfig");
                if (index >= 0)
                {
                    var interfaceName = type.Name.Substring(0, index);
                    _map.Add(interfaceName, type.AssemblyQualifiedName);
                }
            }
        }

        public string FindInterfaceConfig(string key)
        {
            string interfaceConfig = string.Empty;
            // For an unknown key, TryGetValue sets the result to null, replacing the empty-string
            // default.
            _map.TryGetValue(key, out interfaceConfig);
            return interfaceConfig;
        }

      /// <summary>
      /// Load all connector configuration, bridging the relationship of configuration to actual class
      /// file is implemented
      /// </summary>
      /// <returns>Dictionary with key as short name of connectors e.g. POCT1, POCT1Device
      /// and value is actual class implementing IConnectorConfig</returns>
      public static Dictionary<string, IConnectorConfig> LoadConnectorConfig()
      {
         Dictionary<string, IConnectorConfig> configs = new Dictionary<string, IConnectorConfig>();
         IEnumerable<Type> assemblyTypes = Assembly.GetExecutingAssembly().GetTypes().Where((t) => typeof(IConnectorConfig).IsAssignableFrom(t) && t.IsClass);
         
         foreach(var type in assemblyTypes.ToList())
         {
            // Every matching class is created through its parameterless constructor, even one
            // whose name lacks "ConnectorConfig" and is then discarded.
            IConnectorConfig instance =  Activator.CreateInstance(Type.GetType(type.AssemblyQualifiedName)) as IConnectorConfig;
            var index = type.Name.IndexOf("ConnectorConfig");
            if (index >= 0)
            {
                // POCT1DeviceConnectorConfig gives the key "POCT1Device"; database Protocol values
                // are matched against these keys without regard to case.
                var connectorName = type.Name.Substring(0, index);
                configs.Add(connectorName, instance);
            }
        }
         return configs;
      }

      #region Private
      /// <summary>
      /// Declared after _map, and static initializers run in declaration order, so _map already
      /// exists when this constructor calls _Init.
      /// </summary>
      private static Resolver _instance = new Resolver();
      #endregion

      public static Resolver Instance
      {
         get { return _instance; }
      }
   }
}
