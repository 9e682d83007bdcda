using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;
using System.Collections.Generic;

namespace Cytebex.POC.DM.Framework
{
    /// <summary>
    /// Filter Manager 
    /// </summary>
    public interface IFilterMgr
    {
        //S#3 Interface New Request
        /// <summary>
        /// Load the Current filter Set 
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="useID">user ID </param>
        /// <param name="type">function type</param>
        /// <returns></returns>
        T LoadFilterConfig<T>(string useID, string type, bool isAlert = false) where T : ComboFilterConfigDO, new();

        /// <summary>
        /// Save the current filter set  //ComboFilterConfigDO baseFilterDef
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="userId">User ID</param>
        /// <param name="functionType">function Tpye</param>
        /// <param name="config">filter config DO</param>
        /// <param name="isAlert">Alert Filter -- import recrod filter</param>
		void SaveFilterConfig<T> (string userId, string functionType, T config, bool isAlert) where T : ComboFilterConfigDO;

        /// <summary>
        ///  load the Configed filter Set filterChildID, currentView.SelectedIndexChanged
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="viewName">view name</param>
        /// <param name="userId">User ID</param>
        /// <param name="functionType">function Tpye</param>
        /// <param name="config">filter config DO</param>
        /// <param name="isAlert">Alert Filter -- import recrod filter</param>
        void SaveMyView<T>(string viewName, string userId, string functionType, T config, bool isAlert) where T : ComboFilterConfigDO;


        /// <summary>
        /// Load the big filter outbound data for filter details
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        FilterDO LoadChildFilterOutboundData(FilterDO filter);

        //S#3 Combo box selection event handler
        /// <summary>
        /// Apply the selected or added filter to the UI request
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="filterName">Applied Filter Name</param>
        /// <returns></returns>
		T ApplySavedFilter<T> (string filterName) where T : BaseDO, new();

        /// <summary>
        /// Add New created filter child DO to request Object, so the Dao know how to build the query string
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="request">Data Request</param>
        /// <returns></returns>
		T ApplyCurrentFilter<T> (DataRequest<T> request) where T : BaseDO, new();

        /// <summary>
        /// Load View Header
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        MyViewHeader[] LoadViewHeaders(string userID, string type);

        /// <summary>
        /// When user select MyView and load current filter
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="viewHeader"></param>
        /// <returns></returns>
        T LoadMyViewConfigDO<T>(MyViewHeader viewHeader) where T : ComboFilterConfigDO,new();
        
        /// <summary>
        /// Deletes the given MyView.
        /// </summary>
        void DeleteMyView(string name, string userID, string type);

        /// <summary>
        /// Returns void, so results can only come back by changing the FilterDO objects in the list
        /// passed in.
        /// </summary>
        void LoadFilterOutboundData(List<FilterDO> filterList);
    }
}
