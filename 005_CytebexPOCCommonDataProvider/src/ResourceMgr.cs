/*
 * Loads Platform.xml and mappings.xml once into a process-wide instance and answers type-name
 * lookups from them. Construction reads the assembly entries first, then the persistent and search
 * mappings, which link to those entries by assembly name. Lookups strip EF proxy names down to
 * domain names. CRUD lookups fall back to the BaseDO entry, while search lookups have no fallback
 * and report DALErr_9000. A missing config file surfaces as an exception from the first Instance
 * call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Xml;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.DataProvider
{
    /// <summary>
    /// 资源管理员，主要负责装载映射信息
    /// </summary>
    public class ResourceMgr
    {
        /// <summary>
        /// Created on the first Instance call; later calls return the same object and never reload
        /// the files.
        /// </summary>
        private static ResourceMgr _ResourceMgr;
        /// <summary>
        /// 创建一个资源管理器
        /// </summary>
        /// <returns>资源管理器类型</returns>
        public static ResourceMgr Instance()
        {
            if (_ResourceMgr == null)
            {
                _ResourceMgr = new ResourceMgr();
            }
            return _ResourceMgr;
        }

        /// <summary>
        /// Persistent-type entries keyed by DOName; LoadEntityItems replaces the whole dictionary.
        /// </summary>
        private Dictionary<String, EntityItem> _CRUDHandlerMap
                                                = new Dictionary<String, EntityItem>();
        private Dictionary<String, EntityItem> _SearchHandlerMap
                                                = new Dictionary<String, EntityItem>();
        private Dictionary<String, String> _Interface2ImplMap
                                                = new Dictionary<String, String>();
        /// <summary>
        /// Key used when a CRUD lookup finds no entry for the requested type; the mappings must
        /// hold a PersistentType for it, or the fallback itself throws KeyNotFoundException.
        /// </summary>
        private String _DefaultDOType = "Cytebex.POC.Framework.BaseDO";
        /// <summary>
        /// Assembly entries from Platform.xml that mapping entries point to by DAAssemblyName.
        /// </summary>
        private List<AssemblyItem> _Assemblies = new List<AssemblyItem>();
        private Dictionary<String, EntityItem> _EntityItemMap = new Dictionary<String, EntityItem>();
        private static string _DefaultConfigPath = "";
        private ResourceMgr()
        {
            Initialize();
        }

        /// <summary>
        /// CRUD 实体项查找
        /// </summary>
        /// <param name="doTypeName">领域类型名称</param>
        /// <returns>实体类型名称</returns>
        public EntityItem CRUDEntityItemLookUp(string doTypeName)
        {
            // Example: with only BaseDO mapped, "Cytebex.POC.Framework.Invoice" misses and gets
            // the BaseDO entry, so every unmapped type shares that handler and its AssemblyItem.
            string className = GetClassNameFromProxy(doTypeName);
            if (_CRUDHandlerMap.ContainsKey(className) == false)
            {
                className = _DefaultDOType;
            }
            return _CRUDHandlerMap[className];
        }

        /// <summary>
        /// 搜索实体项查找
        /// </summary>
        /// <param name="doTypeName">领域类型名称</param>
        /// <returns>实体类型名称</returns>
        public EntityItem SearchEntityItemLookup(string doTypeName)
        {
            // Unlike the other lookups, the name is used as given without proxy stripping, and a
            // miss returns null instead of falling back.
            if (_SearchHandlerMap.ContainsKey(doTypeName))
            {
                return _SearchHandlerMap[doTypeName];
            }
            return null;
        }

        /// <summary>
        /// 创建数据库访问接口类型
        /// </summary>
        /// <param name="doType">领域对象类型</param>
        /// <returns>对应的数据库访问接口</returns>
        public IDataAccess CreatePersistenceTypeDAO(String doType)
        {
            // Resolves the name the same way as CRUDEntityItemLookUp, but builds a new DAO
            // instance on each call.
            string className = GetClassNameFromProxy(doType);
            if (_CRUDHandlerMap.ContainsKey(className) == false)
            {
                className = _DefaultDOType;
            }
            EntityItem odItem = _CRUDHandlerMap[className];
            return odItem.CreateDAOInstance();
        }

        /// <summary>
        /// 创建搜索数据接口类型
        /// </summary>
        /// <param name="doType">领域对象类型(搜索条件)</param>
        /// <returns>对应的数据库访问接口</returns>
        public IDataSearch CreateSearchTypeDAO(String doType)
        {
            string className = GetClassNameFromProxy(doType);
            // When the name is missing, the indexer after this block throws KeyNotFoundException
            // unless Handle leaves the method first.
            if (_SearchHandlerMap.ContainsKey(className) == false)
            {
                var handler = new CommonDataExceptionHandler();
                var extraInfo = new ExtraExceptionErrorInfo() { WhereThrown = className, DiagnosticInfo = string.Format("Search Type {0} is not found in Search type block in Mapping.xml", className) };
                handler.Handle("DALErr_9000", extraInfo);
            }
            EntityItem odItem = _SearchHandlerMap[className];
            if (odItem != null)
            {
                return _SearchHandlerMap[className].CreateSearchDAOInstance();
            }
            return null;
        }

        /// <summary>
        /// 缺省的配置文件路径
        /// </summary>
        internal static string DefaultConfigPath
        {
            get
            {
                // Refilled from ConfigurationPath.Path whenever it is empty; this cache is
                // separate from PlatformController's, so setting one does not change the other.
                if (string.IsNullOrEmpty(_DefaultConfigPath))
                {
                    _DefaultConfigPath = ConfigurationPath.Path;
                }

                return _DefaultConfigPath;
            }
            set { _DefaultConfigPath = value; }
        }

        private static List<AssemblyItem> LoadPlatformInfo()
        {
            List<AssemblyItem> resultAssemblyList = new List<AssemblyItem>();
            System.Xml.XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            var platformFileName = DefaultConfigPath + @"\Platform.xml";
            doc.Load(platformFileName);
            XmlNodeList entryNodeList = doc.SelectNodes("Platform/AssemblyEntry");
            String isDefault = "";
            AssemblyItem assemblyItem;
            XmlNode childNode;
            foreach (XmlNode entryNode in entryNodeList)
            {
                assemblyItem = new AssemblyItem();

                // Fields are read by position, not by element name: name, assembly type, mapping
                // assembly type, context type, mapping path, default flag. ChildNodes also counts
                // comment nodes, so a comment inside an entry shifts every later field. A missing
                // trailing child reads as null and leaves that property unset.
                childNode = entryNode.ChildNodes[0];
                if (childNode != null)
                {
                    assemblyItem.DAAssemblyName = childNode.InnerText.Trim();
                }
                childNode = entryNode.ChildNodes[1];
                if (childNode != null)
                {
                    assemblyItem.DAAssemblyType = childNode.InnerText.Trim();
                }
                childNode = entryNode.ChildNodes[2];
                if (childNode != null)
                {
                    assemblyItem.MappingAssemblyType = childNode.InnerText.Trim();
                }
                childNode = entryNode.ChildNodes[3];
                if (childNode != null)
                {
                    assemblyItem.ObjectContextType = childNode.InnerText.Trim();
                }
                childNode = entryNode.ChildNodes[4];
                if (childNode != null)
                {
                    assemblyItem.MappingPath = childNode.InnerText.Trim();
                }
                childNode = entryNode.ChildNodes[5];
                if (childNode != null)
                {
                    isDefault = childNode.InnerText.Trim();
                    // Only the exact lowercase text "true" sets the flag; "True" or "1" read as
                    // false.
                    assemblyItem.IsDefault = isDefault.Equals("true") ? true : false;
                }

                resultAssemblyList.Add(assemblyItem);
            }

            return resultAssemblyList;
        }


        private void LoadEntityItems()
        {
            // Mapping entries resolve their AssemblyItem from _Assemblies, so this must run after
            // LoadPlatformInfo.
            string objectMapping = DefaultConfigPath + @"\mappings.xml";

            XmlDocument doc = null;
            doc = new System.Xml.XmlDocument();
            doc.XmlResolver = null;
            doc.Load(objectMapping);
            // Assigning the returned dictionaries discards the maps built by the field
            // initializers.
            XmlNodeList xnList = doc.SelectNodes("DataAccessMappings/PersistentType");
            _CRUDHandlerMap = LoadNodeList(xnList);

            xnList = doc.SelectNodes("DataAccessMappings/SearchType");
            _SearchHandlerMap = LoadNodeList(xnList);
        }


        private Dictionary<String, EntityItem> LoadNodeList(XmlNodeList xnList)
        {
            Dictionary<String, EntityItem> resultDic = new Dictionary<string, EntityItem>();
            EntityItem odItem = null;
            XmlNode childNode;
            foreach (XmlNode node in xnList)
            {
                odItem = new EntityItem();
                // Positions are domain type name, handler type name, native type and assembly
                // name; as with the platform entries, comment nodes also count as positions.
                childNode = node.ChildNodes[0];
                if (childNode != null)
                {
                    odItem.DOName = childNode.InnerText.Trim();
                }
                childNode = node.ChildNodes[1];
                if (childNode != null)
                {
                    odItem.DAOName = childNode.InnerText.Trim();
                }
                childNode = node.ChildNodes[2];
                if (childNode != null)
                {
                    odItem.NativeType = childNode.InnerText.Trim();
                }
                childNode = node.ChildNodes[3];
                if (childNode != null)
                {
                    string assemblyName = childNode.InnerText.Trim();
                    // Takes the first AssemblyItem whose DAAssemblyName equals the text. With no
                    // match, AssemblyItemInstance stays null, and creating the handler later
                    // throws NullReferenceException.
                    odItem.AssemblyItemInstance = _Assemblies.Where(c => c.DAAssemblyName == assemblyName).FirstOrDefault();
                }
                // On a duplicate DOName the first entry wins and later ones are dropped; an entry
                // with no first child has a null DOName, and ContainsKey then throws
                // ArgumentNullException.
                if (resultDic.ContainsKey(odItem.DOName) == false)
                {
                    resultDic.Add(odItem.DOName, odItem);
                }
            }

            return resultDic;
        }


        private Assembly GetAssemblyInstanceByName(string name)
        {
            // Returns null when no entry carries that name; otherwise the assembly is loaded on
            // first access through DAAssemblyInstance.
            AssemblyItem ai = _Assemblies.Where(c => c.DAAssemblyName == name).FirstOrDefault();
            if (ai != null)
            {
                return ai.DAAssemblyInstance;
            }
            return null;
        }
        private string GetClassNameFromProxy(string proxyName)
        {
            string token = "DynamicProxies";

            string result = "";
            // Contains is an ordinal, case-sensitive match, so non-proxy names pass through
            // unchanged.
            if (proxyName.Contains(token) == false)
            {
                return proxyName;
            }
            // Example: "System.Data.Entity.DynamicProxies.Customer_9F3" skips the 14-character
            // token plus its dot, leaving "Customer_9F3", then cuts at the first '_' to give
            // "Cytebex.POC.Framework.Customer". A short name with its own underscore, such as
            // Order_Line, is cut to Order. With no '_' left, IndexOf returns -1 and Substring
            // throws ArgumentOutOfRangeException.
            result = proxyName.Substring(proxyName.IndexOf(token) + token.Count() + 1);
            result = result.Substring(0, result.IndexOf('_'));
            return "Cytebex.POC.Framework" + "." + result;
        }


        private void Initialize()
        {
            // An exception from either loader escapes the constructor, so Instance throws and
            // _ResourceMgr stays null, and a later call tries again.
            _Assemblies = LoadPlatformInfo();
            LoadEntityItems();
        }
    }
}
