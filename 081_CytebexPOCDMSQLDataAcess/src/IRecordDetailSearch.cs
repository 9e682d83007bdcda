using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.SQLDataAcess
{
    /// <summary>
    /// Search method with single parameter
    /// </summary>
    interface IRecordDetailSearch
    {
        /// <summary>
        /// Fills testRecord in place with the detail data that the request selects.
        /// </summary>
        void FillDetail<T>(DataRequest<T> request,T testRecord) where T : BaseDO, new();
    }
}
