namespace Cytebex.POC.DM.LabResultsHistory
{
    using System.Data.Objects;
    using System.Linq;

    using Cytebex.POC.Common.DataProvider;
    using Cytebex.POC.Framework;

    /// <summary>
    /// Writes point-of-care test results against a patient found by medical record number. It also
    /// reads one result back with its order.
    /// </summary>
    public class LabResultsHistoryManager
    {
        /// <summary>
        /// Updates the lab results history.
        /// </summary>
        /// <param name="testrecorddo">The testrecorddo.</param>
        /// <param name="patientAdt">The patient adt.</param>
        /// <param name="patient">The patient.</param>
        public void UpdateLabResultsHistory(
                TestRecordDO testrecorddo, PatientADTDO patientAdt, PatientDO patient)
        {
            DataAccessor.GetInstance();
            PatientDO existingpatient = _FindPatientByMRN(patient.MedicalRecordID);
            // If no patient has this medical record number, nothing is saved: no ADT, no analytes
            // and no test record.
            if (existingpatient != null)
            {
                // Set the patient ID before the ADT lookup, because that query matches on
                // patientAdt.PatientID. Moving this line down would search with the caller's value
                // instead of the stored patient's ID.
                patientAdt.PatientID = existingpatient.ID.ToString();
                _UpdateOrderADT(existingpatient, patientAdt);
                
                var testrecord = testrecorddo;
                testrecord.Patient = existingpatient;

                AnalyteDO analyte;
                foreach (var testitemdo in testrecorddo.TestItems)
                {
                    analyte = testitemdo.Analyte;
                    // Each item that has a stored analyte with the same ReportName is pointed at
                    // that stored analyte, so saving links to the existing test type.
                    _UpdateAnalyte(analyte, testitemdo);
                }

                // The record is marked New so SaveChanges inserts it as a new history entry.
                testrecord.SetState(DOState.New, true);
                _SaveTestResult(testrecord);
            }

            return;
        }
        
        /// <summary>
        /// Updates the analyte.
        /// </summary>
        /// <param name="analyte">The analyte.</param>
        /// <param name="testitemdo">The testitemdo.</param>
        private void _UpdateAnalyte(AnalyteDO analyte, TestItemDO testitemdo)
        {
            var existinganalyte = _FindAnalyte(analyte.ReportName);
            if (existinganalyte != null)
            {
                testitemdo.Analyte = existinganalyte;
                return;
            }

            if (existinganalyte == null)
            {
                var newanalyte = new AnalyteDO();
                newanalyte.ReportName = analyte.ReportName;
                testitemdo.Analyte.SetState(DOState.New, true);
            }

            return;
        }
        
        /// <summary>
        /// Finds the analyte.
        /// </summary>
        /// <param name="analytename">The analytename.</param>
        /// <returns>The analyte</returns>
        private AnalyteDO _FindAnalyte(string analytename)
        {
            var dataAccess = DataAccessor.GetInstance();
            // OverwriteChanges replaces any tracked copy with the values in the store, so the
            // lookup sees saved data.
            var searchResults = (from c in dataAccess.LoadQuery<AnalyteDO>(MergeOption.OverwriteChanges)
                                 where c.ReportName.Equals(analytename)
                                 select c).FirstOrDefault();

            return searchResults;
        }
        
        /// <summary>
        /// Updates the order ADT.
        /// </summary>
        /// <param name="patient">The patient.</param>
        /// <param name="patientAdt">The patient adt.</param>
        private void _UpdateOrderADT(PatientDO patient, PatientADTDO patientAdt)
        {
            var dataAccess = DataAccessor.GetInstance();
            var searchResults = from c in dataAccess.LoadQuery<PatientADTDO>(MergeOption.OverwriteChanges)
                                where c.MedicalRecordID.Equals(patient.MedicalRecordID) 
                                       && c.PatientID.Equals(patientAdt.PatientID)
                                select c;
            
            // The ADT row is saved only when none exists for this medical record number and
            // patient ID, so repeated results for one admission add no duplicate rows.
            if (searchResults.Count() <= 0)
            {
                patientAdt.SetState(DOState.New, true);
                _SaveADT(patientAdt);
            }
        }
        
        /// <summary>
        /// Saves the ADT.
        /// </summary>
        /// <param name="adt">The adt.</param>
        private void _SaveADT(PatientADTDO adt)
        {
            DataAccessor.GetInstance().SaveChanges(adt);
        }
        
        /// <summary>
        /// Saves the test result.
        /// </summary>
        /// <param name="record">The record.</param>
        private void _SaveTestResult(TestRecordDO record)
        {
            DataAccessor.GetInstance().SaveChanges(record);
        }
        
        /// <summary>
        /// Finds the patient by MRN.
        /// </summary>
        /// <param name="mrno">The mrno.</param>
        /// <returns>The patient</returns>
        private PatientDO _FindPatientByMRN(string mrno)
        {
            var dataAccess = DataAccessor.GetInstance();
            var searchResults = (from c in dataAccess.LoadQuery<PatientDO>(MergeOption.OverwriteChanges)
                                where c.MedicalRecordID.Equals(mrno)
                                select c).FirstOrDefault();
            return searchResults;
        }
        
        /// <summary>
        /// Gets the test result.
        /// </summary>
        /// <param name="testresultid">The testresultid.</param>
        /// <param name="orderid">The orderid.</param>
        /// <returns>The test record</returns>
        public TestRecordDO GetTestResult(string testresultid, string orderid)
        {
            var dataAccess = DataAccessor.GetInstance();

            // Convert.ToInt64 throws FormatException for non-numeric text and OverflowException
            // outside the range of a record ID. A null id converts to 0.
            long testresultidint = System.Convert.ToInt64(testresultid);
            var searchResults = (from c in dataAccess.LoadQuery<TestRecordDO>(MergeOption.OverwriteChanges)
                                where c.ID.Equals(testresultidint)
                                select c).FirstOrDefault();
            // The order is matched by accession number, not by its ID. When no order matches, ord
            // is null.
            var ord = (from c in dataAccess.LoadQuery<OrderDO>(MergeOption.OverwriteChanges)
                       where c.AccessionNum.Equals(orderid)
                       select c).FirstOrDefault();
            if (searchResults != null)
            {
                searchResults.Order = ord;
            }

            return searchResults;
        }
    }
}
