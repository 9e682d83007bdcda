/*
 * Hands out data-access and search objects that all share one context, which is created from the
 * mapped entity's AssemblyItem on first use and disposed with the pool. GetDAO and GetDataSearch
 * may be called in either order; whichever runs first creates the context.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.DataProvider
{
    /// <summary>
    /// 数据访问对象池
    /// </summary>
    public class DAOPool:IDisposable
    {
        private IDataAccess _DataAccess;
        private object _Context;
         
        /// <summary>
        /// 获取数据访问实例
        /// </summary>
        /// <param name="doTypeName"></param>
        /// <returns></returns>
        public IDataAccess GetDAO(string doTypeName)
        {
            // Unmapped names fall back to the BaseDO entry; KeyNotFoundException follows only when
            // BaseDO is not mapped either.
            EntityItem odItem = ResourceMgr.Instance().CRUDEntityItemLookUp(doTypeName);
            if (_Context == null)
            {
                _Context = odItem.AssemblyItemInstance.CreateContext();
            }
            // Only the first call creates the DAO; later calls return that same object whatever
            // type name they pass.
            if (_DataAccess == null)
            {
                _DataAccess = ResourceMgr.Instance().CreatePersistenceTypeDAO(doTypeName);
                _DataAccess.DAContext = _Context;
            }
            return _DataAccess;
        }


        public void Dispose()
        {
            if (_Context != null)
            {
                // Requires the context to be an ObjectContext; any other type throws
                // InvalidCastException here.
                System.Data.Objects.ObjectContext context = (System.Data.Objects.ObjectContext)_Context;
                context.Dispose();
            }
        }

        /// <summary>
        /// Search objects are cached per type name, unlike the single shared DAO.
        /// </summary>
        private ConcurrentDictionary<string, IDataSearch> _DataSearchMap = new ConcurrentDictionary<string, IDataSearch>();

        public IDataSearch GetDataSearch(string doTypeName)
        {
            EntityItem odItem = ResourceMgr.Instance().CRUDEntityItemLookUp(doTypeName);
            IDataSearch resultDataSearch = null;
            if (_Context == null)
            {
                _Context = odItem.AssemblyItemInstance.CreateContext();
            }
            if (_DataSearchMap.ContainsKey(doTypeName) == false)
            {
                resultDataSearch = ResourceMgr.Instance().CreateSearchTypeDAO(doTypeName);
                resultDataSearch.DAContext = _Context;
                _DataSearchMap.TryAdd(doTypeName, resultDataSearch);
            }
            else
            {
                _DataSearchMap.TryGetValue(doTypeName,out resultDataSearch);
            }
            return resultDataSearch;
        }
    }
}
