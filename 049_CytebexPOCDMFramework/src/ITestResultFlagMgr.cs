/*
 * Declares a test result flag contract with two overload families. One is scoped by device model
 * name and works with a FlagDO or an integer flag ID; the other is addressed only by flag name.
 */
using System.ServiceModel;
using Cytebex.POC.Framework;
using System.Collections.Generic;

namespace Cytebex.POC.DM.Framework
{
    /// <summary>
    /// uc:UC-Flag-Config-000.docx
    /// cc:Class Diagrams/Flag Manager.jpg
    /// Core Manager interface start with Manager
    /// </summary>
    public interface ITestResultFlagMgr
    {
        [OperationContract]
        void Add(string deviceModelName, FlagDO testResultFlag);

        [OperationContract]
        void Add(string flagName);

        [OperationContract]
        void Delete(string deviceModelName, int testResultFlagID);

        [OperationContract]
        void Delete(string flagName);

        [OperationContract]
        void Update(string deviceModelName, FlagDO testResultFlag);

        /// <summary>
        /// Despite its name, this overload takes a device model name and an integer flag ID, not a
        /// flag name.
        /// </summary>
        [OperationContract]
        FlagDO LoadByName(string deviceModelName, int testResultFlagID);

        [OperationContract]
        FlagDO LoadByName(string flagName);

        [OperationContract]
        List<FlagDO> LoadAll(string deviceModelName);
    }
}
