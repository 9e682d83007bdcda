/*
 * Cache contract: fetch a cached item by numeric ID or string key, and set a limit.
 */
namespace Cytebex.POC.DM.AppCacheMgmt
{
    using System.Collections.Concurrent;
    using Cytebex.POC.DM.Framework;

    internal interface IDataCache
    {
        CachedItemDTO GetItemByID(long id);
        CachedItemDTO GetItemByKey(string key);
        void SetLimit(int limit);
    }
}
