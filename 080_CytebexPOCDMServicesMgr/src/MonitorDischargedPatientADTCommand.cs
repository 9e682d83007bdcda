/*
 * Removes discharged ADT patient records once the discharge date is older than the configured
 * "ADTAge" number of days. Execute runs the static MonitorDischargedPatientADT through
 * DMExceptionMgr.Process and logs completion on success. A static flag, set inside that method and
 * cleared by Execute after Process returns, skips overlapping runs. The method loads every patient
 * with a discharge date and marks each expired one, along with its physician and address, as
 * DELETED. It saves the physician and address per patient, then saves all marked patients in one
 * batch.
 */
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.LogManagement;
using Cytebex.POC.Framework;
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;

namespace Cytebex.POC.DM.ServicesMgr
{
    class MonitorDischargedPatientADTCommand : ICommand, ICommandFactory
    {
        private static bool _isCurrentlyRunning = false;

        #region ICommand Members

        public void Execute()
        {
            if (_isCurrentlyRunning)
            {
                return;
            }

            ExceptionStatusDO exceptionStatus = new ExceptionStatusDO();

            DMExceptionMgr.Process(MonitorDischargedPatientADT, "ErrUnableMonitorDischargedPatientADT", exceptionStatus);

            if (exceptionStatus.Success)
            {
                LogMgr.Instance.LogInfo(string.Format("{0} completed.", CommandName));
            }

            // The flag is cleared here rather than in the method, so the early returns for a bad
            // or non-positive ADTAge also reset it.
            _isCurrentlyRunning = false;
        }

        public string CommandName
        {
            get
            {
                return this.GetType().Name;
            }
        }

        public string Description
        {
            get
            {
                return "Checks for ADT patients that have been dischaged. If the the discharge date of the patient is older than the ADT Age days, that person will be expunged from the system.";
            }
        }

        public int IntervalMinutes
        {
            get
            {
                return 5;
            }
        }

        public int IntervalSeconds
        {
            get
            {
                return 0;
            }
        }

        public bool IsExecuteOnStartup
        {
            get
            {
                return true;
            }
        }

        #endregion ICommand Members

        /// <summary>
        /// Ctor
        /// </summary>
        public MonitorDischargedPatientADTCommand()
        {
            
        }

        private static void MonitorDischargedPatientADT()
        {
            // This is checked again because the method runs through Process after Execute's own
            // check.
            if (_isCurrentlyRunning)
            {
                return;
            }
            _isCurrentlyRunning = true;

            string adtAgeConfig = DBUtility.GetSysConfigValue("ADTAge");

            int adtAge = 0;
            // An empty or non-numeric ADTAge makes TryParse fail, and the method exits with
            // nothing deleted and no error dispatched.
            if (!int.TryParse(adtAgeConfig, out adtAge))
            {
                return;
            }

            // A zero or negative age turns expunging off.
            if (adtAge <= 0)
            {
                return;
            }

            List<BaseDO> objectList = new List<BaseDO>();
            using (DataAccessor accsr = DataAccessor.GetInstance())
            {
                // The time is captured once, so every record is compared against the same instant.
                DateTimeOffset currentTime = DateTimeOffset.Now;
                // OverwriteChanges makes the loaded values replace any values already cached in
                // the context for these entities.
                List<PatientADTDO> dischargedPatientADTDOList = accsr.LoadQuery<PatientADTDO>(MergeOption.OverwriteChanges).Where(p => p.DischargeDate != null).ToList();
                foreach (PatientADTDO patientADTDO in dischargedPatientADTDOList)
                {
                    // Example with ADTAge 30: a patient discharged 31 days ago is deleted, one
                    // discharged 29 days ago is kept, and one discharged exactly 30 days ago is
                    // deleted because the test is <=.
                    if (patientADTDO.DischargeDate.Value.AddDays(adtAge) <= currentTime)
                    {
                        patientADTDO.SetState(DOState.DELETED);

                        if (patientADTDO.Physician != null)
                        {
                            patientADTDO.Physician.SetState(DOState.DELETED);
                            // Physician and address are each saved right away, before the single
                            // batch save of patients at the end.
                            accsr.SaveChanges(patientADTDO.Physician);
                        }

                        if (patientADTDO.Address != null)
                        {
                            patientADTDO.Address.SetState(DOState.DELETED);
                            accsr.SaveChanges(patientADTDO.Address);
                        }

                        objectList.Add(patientADTDO);
                    }
                }
                // All expired patients collected above are saved in one call.
                accsr.SaveChanges(objectList);
            }
        }
    }
}
