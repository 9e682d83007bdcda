using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.Framework
{
    /// <summary>
    /// PatientTestRecord Bussiness logic
    /// uc : UC-TestResults-000.docx
    /// uc : UC-PatientTestResults.docx
    /// uc : UC-Alert-210.docx
    /// cc : Class Diagrams/TestManagementComponents.jpg
    /// </summary>
    public interface IPatientTestRecordBO
    {
        /// <summary>
        /// Receives both the original and the updated record and returns a bool.
        /// </summary>
        bool Update(TestRecordDO originalRecord, TestRecordDO updateRecord);
    }
}
