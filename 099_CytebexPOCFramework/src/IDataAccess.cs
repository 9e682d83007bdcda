/*
 * Splits data access into a contract for loading and saving and a contract for searching. Both
 * share the context object exposed as DAContext.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Objects;

namespace Cytebex.POC.Framework
{
    public interface IDataAccessBase
    {
        object DAContext { get; set; }
    }

    public interface IDataAccess : IDataAccessBase
    {
        IQueryable<T> LoadQuery<T>(MergeOption mergeOption = MergeOption.OverwriteChanges) where T : BaseDO;
        /// <summary>
        /// Runs the same query as the overload above, but with an explicit command timeout and no
        /// default merge option.
        /// </summary>
        IQueryable<T> LoadQuery<T>(MergeOption mergeOption, int commandTimeOut) where T : BaseDO;
        List<BaseDO> LoadObjectSetByDOType(Type type);
        List<T> Load<T>(T loadType) where T : BaseDO;
        /// <summary>
        /// Each Find overload takes an instance of T, so the compiler infers T from that argument.
        /// </summary>
        T Find<T>(T baseDO) where T : BaseDO;
        T Find<T>(T findingType, long id) where T : BaseDO;
        T Find<T>(T findingType, string name) where T : BaseDO;
        void SaveChanges(List<BaseDO> obList);
        void SaveChanges(BaseDO baseDO);
        string[] GetTableColumns(string tableName);
        void ExecFunction(string funcName);
    }

    public interface IDataSearch : IDataAccessBase
    {
        /// <summary>
        /// All search methods take the same DataRequest type, so one request object can be passed
        /// both to fetch matches and to count them with SearchCount. The new() constraint requires
        /// T to have a public parameterless constructor.
        /// </summary>
        List<T> Search<T>(DataRequest<T> request) where T : BaseDO, new();
        List<T> TextSearch<T>(IDictionary<string, string> parameters) where T : BaseDO, new();
        List<T> SearchEx<T>(DataRequest<T> request) where T : BaseDO, new();
        int SearchCount<T>(DataRequest<T> request) where T : BaseDO, new();
    }
}
