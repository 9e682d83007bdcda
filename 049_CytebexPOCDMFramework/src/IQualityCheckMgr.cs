using System;
using System.ServiceModel;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.TestManagement;
using Cytebex.POC.Common.DataProvider;

namespace Cytebex.POC.DM.Framework
{
    /// <summary>
    /// QualityCheckMgr
    /// auxiliary validation service
    /// </summary>
    public interface IQualityCheckMgr
    {
        #region Label Patch
        /// <summary>
        /// Add label to Reviewed, Printed records
        /// </summary>
		/// <param name="stringIDArray">Array pkid records to update</param>
        /// <param name="labelID">Label ID</param>
		/// <param name="userLoginName">User Name to update by</param>
		[OperationContract]
		LabelUIDO UpdateLabelToRecords (string[] stringIDArray, int labelID, string userLoginName, DataAccessor da);
        #endregion
    }
}
