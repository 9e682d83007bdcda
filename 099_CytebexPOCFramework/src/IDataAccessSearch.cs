using System;

namespace Cytebex.POC.Framework
{
    /// <summary>
    /// What a data accessor offers its callers: the loads and saves of IDataAccess and the searches
    /// of IDataSearch over one context, released by Dispose.
    /// </summary>
    public interface IDataAccessSearch : IDataAccess, IDataSearch, IDisposable
    {
    }
}
