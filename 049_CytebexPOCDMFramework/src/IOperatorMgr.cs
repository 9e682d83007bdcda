using System;
using System.Collections.Generic;
using System.ServiceModel;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;
using System.Collections;

namespace Cytebex.POC.DM.Framework
{
    /// <summary>
    /// Module Name: Operator Management
    /// </summary>
    public interface IOperatorMgr
    {
        //S#3 GET the value by the login name and password
        bool IsValidOperator(OperatorDO operatorDO);

        //S#3 Loads request operator,not support page request
        List<OperatorDO> LoadOperators(RequestDO request);

        /// <summary>
        /// Returns the home locations of all operators.
        /// </summary>
        List<LocationDO> LoadAllOperatorHomeLocations();
        

        //For Algorithm, cannot separate to CRS view
        List<OperatorDO> OperatorSearch(IDictionary<string, string> parameters);

        /// <summary>
        /// This overload takes no time range; the next one limits results to startTime through
        /// endTime.
        /// </summary>
        List<CertificationDO> GetCertificates(DeviceDO device);

        List<CertificationDO> GetCertificates(DeviceDO device, DateTime startTime, DateTime endTime);

        List<CertificationDO> LoadCertificatesByOperatorID(long opID);

        //For Operations View
        List<OperatorDO> GetOperatorList();

        /// <summary>
        /// Applies the same comment and userId to every certificate in the batch.
        /// </summary>
        List<CertificationDO> CertifyByGroup(List<CertificateDTO> certs, string comment, string userId);

        /// <summary>
        /// Applies the same comment and userId to every certificate in the batch.
        /// </summary>
        List<CertificationDO> RecertifyByGroup(List<CertificateDTO> certs, string comment, string userId);

        /// <summary>
        /// The operator is identified by a string object ID; locations are identified by long IDs.
        /// </summary>
        void SaveOperationLocations(string operatorObjectID, List<long> locationIDList);

        /// <summary>
        /// Returns a count of certificates that are awaiting action.
        /// </summary>
        int CertificateAwaitingCount();

        /// <summary>
        /// Takes an array, so records for several operators can be loaded in one call.
        /// </summary>
        List<TestRecordDO> LoadTestRecordsByOperatorIds(long[] operatorIds);


        /// <summary>
        /// Checks certification for the given device, with the operator identified by a string ID.
        /// </summary>
        bool IsCertified(string operatorID, DeviceDO dev);

        /// <summary>
        /// Overload that validates by string ID instead of by OperatorDO.
        /// </summary>
        bool IsValidOperator(string operatorID);

        /// <summary>
        /// Loads base locations of operators not the regist center.
        /// </summary>
        /// <returns>Returns base locations.</returns>
        List<LocationDO> LoadBaseLocations();

        /// <summary>
        /// Gets certified items for an operator for a given device.
        /// </summary>
        /// <returns>A list of certified items.</returns>
        List<OperatorCompetencyItem> ReadOperatorCompetencyItems(DeviceDO device);


        // UI for Device Events
        /// <summary>
        /// Loads the operators with certifications for Device Event UI.
        /// </summary>
        /// <returns>Returns list of operators if any, otherwise an empty list.</returns>
		List<OperatorCertificate> LoadOperatorCertifcation4DE();

        #region Label Patch
        /// <summary>
        ///  Set Label to OperatorDO
        /// </summary>
		/// <param name="stringIDArray" > Critera to get records, PKID is Table PKID which stand for records</param>
        /// <param name="labelID">Label ID</param>
        /// <returns>Label DO</returns>
        LabelUIDO UpdateLabelToRecords(string[] stringIDArray, int labelID, string userLoginName,DataAccessor da);
        #endregion
    }
}
