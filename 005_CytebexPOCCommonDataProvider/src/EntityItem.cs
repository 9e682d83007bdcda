/*
 * Holds one mapping entry from mappings.xml and builds its handler by reflection from the
 * data-access assembly of its AssemblyItem.
 */
using Cytebex.POC.Framework;
using System.Reflection;

namespace Cytebex.POC.Common.DataProvider
{
    /// <summary>
    /// 实体项，映射对应的实体数据访问类与实体数据类
    /// </summary>
    public class EntityItem
    {
        /// <summary>
        /// 数据对象的实体类型名称
        /// </summary>
        public string DOName { get; set; }

        /// <summary>
        /// 数据访问对象的实体类型名称，实现CRUD
        /// </summary>
        public string DAOName { get; set; }

        /// <summary>
        /// 基础类型名称，目前是WinForm推荐类型
        /// </summary>
        public string NativeType { get; set; }
        /// <summary>
        /// 数据访问对象的实体类型来自的程序集风字，通同AssemblyEntry选项的DAAssemblyName一致
        /// </summary>
        public string AssemblyName { get; set; }

        /// <summary>
        /// 程序集项
        /// </summary>
        public AssemblyItem AssemblyItemInstance { get; set; }

        public IDataAccess CreateDAOInstance()
        {
            // Returns null when DAOName is not in the assembly, throws InvalidCastException when
            // the type lacks IDataAccess, and NullReferenceException when no AssemblyItem matched
            // the entry.
            IDataAccess resultIDataSource = (IDataAccess)AssemblyItemInstance.DAAssemblyInstance.CreateInstance(DAOName);
            return resultIDataSource;
        }

        public IDataSearch CreateSearchDAOInstance()
        {
            // Uses the same DAOName; the map the entry came from decides whether it acts as a
            // search handler.
            IDataSearch resultIDataSource = (IDataSearch)AssemblyItemInstance.DAAssemblyInstance.CreateInstance(DAOName);
            return resultIDataSource;
        }
    }
}
