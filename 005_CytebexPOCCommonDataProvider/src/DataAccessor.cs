using System;
using System.Collections.Generic;
using System.Reflection;
using System.Linq;
using Cytebex.POC.Framework;
using System.Data.Objects;

namespace Cytebex.POC.Common.DataProvider
{
    /// <summary>
    /// 数据访问对象类
    /// </summary>
    public class DataAccessor : IDataAccessSearch, IDataAccess
    {
        /// <summary>
        /// Each DataAccessor has its own pool, so it has its own context; disposing the accessor
        /// disposes that context.
        /// </summary>
        private DAOPool _Pool = new DAOPool();

        /// <summary>
        /// 实例化数据访问对象
        /// </summary>
        public DataAccessor()
        {
        }

        /// <summary>
        /// 数据对象容器
        /// </summary>
        public object DAContext { get; set; }

        /// <summary>
        /// 获取数据访问对象
        /// </summary>
        /// <param name="className"></param>
        /// <returns></returns>
        protected IDataAccess GetDAO(string className)
        {
            return _Pool.GetDAO(className);
        }

        private static DataAccessor GetInstance(Assembly assembly, string mappingFile)
        {
            return new DataAccessor();
        }

        public static DataAccessor GetInstance()
        {
            return new DataAccessor();
        }

        private IDataSearch GetDataSearch(string searchClassName)
        {
            string realClassName = GetClassNameFromProxy(searchClassName);
            return _Pool.GetDataSearch(realClassName);
        }

        /// <summary>
        /// Turns an EF proxy name into the domain type name. For example,
        /// "System.Data.Entity.DynamicProxies.Order_AB12" becomes "Cytebex.POC.Framework.Order".
        /// The text after the token and its dot, up to the first '_', is the short name. A proxy
        /// name with no '_' after the token throws.
        /// </summary>
        private string GetClassNameFromProxy(string proxyName)
        {
            string token = "DynamicProxies";

            string result = "";
            if (proxyName.Contains(token) == false)
            {
                return proxyName;
            }
            result = proxyName.Substring(proxyName.IndexOf(token) + token.Count() + 1);
            result = result.Substring(0, result.IndexOf('_'));
            return "Cytebex.POC.Framework" + "." + result;
        }

        /// <summary>
        /// ObjectContext.GetObjectType returns the real entity type behind a proxy, so a proxy and
        /// its entity map to the same DAO.
        /// </summary>
        private string GetClassNameFromProxy(Type doType)
        {
            return ObjectContext.GetObjectType(doType).ToString();
        }

        /// <summary>
        /// 获取数据访问对象
        /// </summary>
        /// <param name="doType">领域类型对象</param>
        /// <returns></returns>
        protected IDataAccess GetDAO(Type doType)
        {
            string className = GetClassNameFromProxy(doType);

            return GetDAO(className);
        }
        /// <summary>
        /// 创建特定接口对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="interfaceDef"></param>
        /// <returns></returns>
        public T Create<T>(T interfaceDef)
            where T : class,new()
        {
            return new T();
        }

        /// <summary>
        /// 释构
        /// </summary>
        public void Dispose()
        {
            _Pool.Dispose();
        }

        /// <summary>
        /// 搜索方法
        /// </summary>
        /// <typeparam name="T">搜索条件类型</typeparam>
        /// <param name="request">请求对象</param>
        /// <returns>数据对象</returns>
        public List<T> Search<T>(DataRequest<T> request) where T : BaseDO, new()
        {
            // typeof(T) is used here, not the runtime type, so the search DAO is chosen by the
            // declared type.
            return GetDataSearch(typeof(T).ToString()).Search<T>(request);
        }
        /// <summary>
        /// 搜索方法
        /// </summary>
        /// <typeparam name="T">数据类型</typeparam>
        /// <param name="parameters">搜索参数</param>
        /// <returns>数据对象</returns>
        public List<T> TextSearch<T>(IDictionary<string, string> parameters) where T : BaseDO, new()
        {
            return GetDataSearch(typeof(T).ToString()).TextSearch<T>(parameters);
        }

        /// <summary>
        /// 搜索方法
        /// </summary>
        /// <typeparam name="T">搜索条件类型</typeparam>
        /// <param name="request">请求对象</param>
        /// <returns>数据对象</returns>
        public List<T> SearchEx<T>(DataRequest<T> request) where T : BaseDO, new()
        {
            return GetDataSearch(typeof(T).ToString()).SearchEx<T>(request);
        }

        /// <summary>
        /// 搜索方法
        /// </summary>
        /// <typeparam name="T">搜索条件类型</typeparam>
        /// <param name="request">请求对象</param>
        /// <returns>数据对象</returns>
        public int SearchCount<T>(DataRequest<T> request) where T : BaseDO, new()
        {
            return GetDataSearch(typeof(T).ToString()).SearchCount<T>(request);
        }

        /// <summary>
        /// 读取对象
        /// </summary>
        /// <typeparam name="T">数据类型</typeparam>
        /// <param name="loadType">读取类型</param>
        /// <returns>数据对象</returns>
        public List<T> Load<T>(T loadType) where T : BaseDO
        {
            // The runtime type of the argument picks the DAO, so passing a derived type can select
            // a different mapping than T would.
            return GetDAO(loadType.GetType()).Load<T>(loadType);
        }

        /// <summary>
        /// 读取对象
        /// </summary>
        /// <typeparam name="T">数据类型</typeparam>
        /// <returns></returns>
        public IQueryable<T> LoadQuery<T>(MergeOption mergeOption = MergeOption.OverwriteChanges) where T : BaseDO
        {
            return GetDAO(typeof(T)).LoadQuery<T>(mergeOption);
        }

        /// <summary>
        /// 读取对象
        /// </summary>
        /// <typeparam name="T">数据类型</typeparam>
        /// <returns></returns>
        public IQueryable<T> LoadQuery<T>(MergeOption mergeOption, int commandTimeout) where T : BaseDO
        {
            return GetDAO(typeof(T)).LoadQuery<T>(mergeOption, commandTimeout);
        }

        /// <summary>
        /// 查找值对象
        /// </summary>
        /// <typeparam name="T">值对象类型</typeparam>
        /// <param name="valueDO">查找值对象</param>
        /// <returns>值对象</returns>
        public T Find<T>(T valueDO) where T : BaseDO
        {
            return GetDAO(valueDO.GetType()).Find<T>(valueDO);
        }
        /// <summary>
        /// 查找值对象
        /// </summary>
        /// <typeparam name="T">值对象类型</typeparam>
        /// <param name="valueDO">查找值对象</param>
        /// <returns>值对象</returns>
        public T Find<T>(T valueDO, string name) where T : BaseDO
        {
            return GetDAO(valueDO.GetType()).Find<T>(valueDO, name);
        }
        /// <summary>
        /// 查找值对象
        /// </summary>
        /// <typeparam name="T">值对象类型</typeparam>
        /// <param name="findingType">查找类型</param>
        /// <param name="id">Id</param>
        /// <returns>值对象</returns>
        public T Find<T>(T findingType, long id) where T : BaseDO
        {
            return GetDAO(findingType.GetType()).Find<T>(findingType, id);
        }

        /// <summary>
        /// 保存列表
        /// </summary>
        /// <param name="obList">值对象列表</param>
        public void SaveChanges(List<BaseDO> obList)
        {
            // A null or empty list is a no-op.
            if (obList == null || obList.Count == 0)
            {
                return;
            }
            // Only the first item's type picks the DAO, and the whole list is saved through it,
            // even if it holds mixed types.
            GetDAO(obList.First().GetType()).SaveChanges(obList);
        }

        public void SaveChanges(BaseDO baseDO)
        {
            GetDAO(baseDO.GetType()).SaveChanges(baseDO);
        }

        /// <summary>
        /// 查询返回对应类型的对象
        /// </summary>
        /// <param name="type">对象类型</param>
        /// <returns>对象集合</returns>
        public List<BaseDO> LoadObjectSetByDOType(Type type)
        {
            // BaseDO is not expected to have its own entry, so this falls back to the default
            // BaseDO mapping entry.
            return GetDAO(typeof(BaseDO).FullName).LoadObjectSetByDOType(type);
        }

        /// <summary>
        /// 获取DataSet中对应表的全部字段
        /// </summary>
        /// <returns></returns>
        public string[] GetTableColumns(string tableName)
        {
            return GetDAO(typeof(BaseDO).ToString()).GetTableColumns(tableName);
        }

        public void ExecFunction(string funcName)
        {
            GetDAO(typeof(BaseDO)).ExecFunction(funcName);
        }
    }
}
