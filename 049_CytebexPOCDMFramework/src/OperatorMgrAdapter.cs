/*
 * Implements IOperatorMgr by returning fixed values without reading its arguments. List and object
 * loaders return null, the validity and certification checks return false, the two certificate
 * counts return 0, Recertify returns -1, and SaveOperationLocations does nothing.
 */
using System;
using System.Collections.Generic;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.Framework
{
    public class OperatorMgrAdapter : IOperatorMgr
    {
        /// <summary>
        /// Returns false for every operator, so every validity check made through this adapter
        /// fails.
        /// </summary>
        public bool IsValidOperator(OperatorDO operatorDO)
        {
            return false;
        }

        public List<OperatorDO> LoadOperators(RequestDO request)
        {
            return null;
        }

        public List<OperatorCertificate> LoadOperatorCertifcation4DE()
        {
            return null;
        }

        public List<LocationDO> LoadAllOperatorHomeLocations()
        {
            return null;
        }

        public List<OperatorCompetencyItem> ReadOperatorCompetencyItems(DeviceDO device)
        {
            return null;
        }

        public List<OperatorDO> OperatorSearch(IDictionary<String, String> parameters)
        {
            return null;
        }

        public List<CertificationDO> GetCertificates(DeviceDO device)
        {
            return null;
        }

        /// <summary>
        /// The time-window overload returns null, just as the single-argument overload does.
        /// </summary>
        public List<CertificationDO> GetCertificates(DeviceDO device, DateTime startTime, DateTime endTime)
        {
            return null;
        }

        public List<CertificationDO> LoadCertificatesByOperatorID(long opID)
        {
            return null;
        }

        public List<OperatorDO> GetOperatorList()
        {
            return null;
        }

        public List<CertificationDO> CertifyByGroup(List<CertificateDTO> certs, string comment, string userId)
        {
            return null;
        }

        public List<CertificationDO> RecertifyByGroup(List<CertificateDTO> certs, string comment, string userId)
        {
            return null;
        }

        public List<TestRecordDO> LoadTestRecordsByOperatorIds(long[] operatorIds)
        {
            return null;
        }

        public void SaveOperationLocations(string operatorObjectID, List<long> locationIDList)
        {
        }

        /// <summary>
        /// Returns -1, a value that no count of renewed certificates can equal.
        /// </summary>
        public int Recertify(List<CertificationDO> certs)
        {
            return -1;
        }

        /// <summary>
        /// Reports 0 for granted certificates, as CertificateAwaitingCount does for awaiting ones.
        /// </summary>
        public int CertificateGrantedCount()
        {
            return 0;
        }

        public int CertificateAwaitingCount()
        {
            return 0;
        }

        /// <summary>
        /// Returns false for any operator and device.
        /// </summary>
        public bool IsCertified(String operatorID, DeviceDO dev)
        {
            return false;
        }

        public bool IsValidOperator(String operatorID)
        {
            return false;
        }

        public List<LocationDO> LoadBaseLocations()
        {
            return null;
        }

        /// <summary>
        /// Returns null and writes nothing to the records or through the data accessor.
        /// </summary>
        public LabelUIDO UpdateLabelToRecords(string[] stringIDArray, int labelID, string userLoginName, Cytebex.POC.Common.DataProvider.DataAccessor da)
        {
            return null;
        }
    }
}
