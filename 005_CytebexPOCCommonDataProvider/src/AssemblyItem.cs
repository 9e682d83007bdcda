/*
 * Describes one AssemblyEntry read from Platform.xml and turns it into live objects. The
 * data-access assembly is loaded lazily and cached, while each CreateContext call loads the
 * mapping assembly again and builds a new context from it.
 */
using System.Reflection;

namespace Cytebex.POC.Common.DataProvider
{
    /// <summary>
    /// 程序集项
    /// </summary>
    public class AssemblyItem
    {
        /// <summary>
        /// 数据访问程序集
        /// </summary>
        public string DAAssemblyName { get; set; }

        /// <summary>
        /// 数据访问程序集类型
        /// </summary>
        public string DAAssemblyType { get; set; }

        /// <summary>
        /// 映射配置文件的存储路径
        /// </summary>
        public string MappingPath { get; set; }

        /// <summary>
        /// 映射程序集类型名称
        /// </summary>
        public string MappingAssemblyType { get; set; }

        /// <summary>
        /// 数据对象容器类型名称
        /// </summary>
        public string ObjectContextType { get; set; }

        /// <summary>
        /// 是否作为默认的数据访问提供程序
        /// </summary>
        public bool IsDefault { get; set; }

        /// <summary>
        /// Cache behind DAAssemblyInstance; stays null until the first read, or until a value is
        /// set.
        /// </summary>
        private Assembly _DAAssemblyInstance;
        /// <summary>
        /// 数据访问程序集实例
        /// </summary>
        public Assembly DAAssemblyInstance
        {
            get
            {
                if (_DAAssemblyInstance == null)
                {
                    // Loads by the DAAssemblyType string, not DAAssemblyName; DAAssemblyName is
                    // only the key that mapping entries match against.
                    _DAAssemblyInstance = Assembly.Load(DAAssemblyType);
                }
                return _DAAssemblyInstance;
            }
            set { _DAAssemblyInstance = value; }
        }

        /// <summary>
        /// 映射程序集实例
        /// </summary>
        public Assembly MappingAssemblyInstance { get; set; }

        /// <summary>
        /// 创建数据对象容器实例
        /// </summary>
        /// <returns></returns>
        public object CreateContext()
        {
            // Reloads the mapping assembly on each call and overwrites MappingAssemblyInstance, so
            // each call returns a separate context; CreateInstance yields null when
            // ObjectContextType is not in that assembly.
            MappingAssemblyInstance = Assembly.Load(MappingAssemblyType);
            return MappingAssemblyInstance.CreateInstance(ObjectContextType);
        }

    }
}
