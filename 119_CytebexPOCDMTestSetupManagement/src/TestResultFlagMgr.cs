/*
 * Keeps test result flags through the base manager. Both adds go through a duplicate-name check,
 * and the name-only add builds the flag with its description copied from the name. Delete works by
 * ID or by name and throws when no flag matches. Update copies a few editable fields onto the
 * stored flag, and LoadAll returns every flag.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Linq;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TestManagement;

namespace Cytebex.POC.DM.TestSetupManagement
{
    /// <summary>
    /// Test result flag management
    /// </summary>
    public class TestResultFlagMgr : BaseMgr, ITestResultFlagMgr
    {

        #region Constructors

        public TestResultFlagMgr()
        {

        }

        #endregion

        #region Public

        #region Implement ITestResultFlagMgr

        [OperationContract]
        public void Add(string deviceModelName, FlagDO testResultFlag)
        {

            // The duplicate check matches on the name, as the error message refers to the name.
            var leverage = from c in LoadQuery<FlagDO>()
                           where c.Name == testResultFlag.Name
                           select c;

            // Holds the first flag with that name, or null when the name is free.
            FlagDO flag = leverage.FirstOrDefault();

            if (flag == null)
            {
                // The caller's object goes to base.Add as it is; no ID or state is set here.
                base.Add(testResultFlag);
            }
            else
            {
                var errMsg = String.Format("The test result flag {0} exists already. Please use a different name.",
                    testResultFlag.Name);
                throw new Exception(errMsg);
            }
        }

        [OperationContract]
        public void Add(string flagName)
        {
            // The new flag's description is its name. It is routed through the other Add, so the
            // duplicate-name check and its exception still apply.
            var flag = new FlagDO();
            flag.Name = flagName;
            flag.Description = flag.Name;
            flag.CreateTime = DateTime.Now;
            Add(string.Empty, flag);
        }

        [OperationContract]
        public void Delete(string deviceModelName, int testResultFlagID)
        {
            // Looks the flag up by ID; when no flag has that ID, the method throws instead of
            // deleting.
            var leverage = from c in LoadQuery<FlagDO>()
                           where c.ID == testResultFlagID
                           select c;

            FlagDO flag = leverage.FirstOrDefault();

            if (flag != null)
            {
                base.Delete(flag);
            }
            else
            {
                var errMsg = string.Format("Unable to find test result flag {0}", testResultFlagID);
                throw new Exception(errMsg);
            }
        }

        [OperationContract]
        public void Delete(string flagName)
        {
            // Looks the flag up through LoadByName(string), so the match is on name.
            FlagDO flag = LoadByName(flagName);
            if (flag != null)
            {
                base.Delete(flag);
            }
            else
            {
                var errMsg = string.Format("Unable to find test result flag {0}", flagName);
                throw new Exception(errMsg);
            }
        }

        [OperationContract]
        public void Update(string deviceModelName, FlagDO testResultFlag)
        {
            // The stored flag comes from the base Find. Only DisplayText, Description and
            // SeverityNumber are copied onto it, so Name and the other fields keep their stored
            // values.
            FlagDO original = (FlagDO)Find(testResultFlag);

            if (original != null)
            {
                original.DisplayText = testResultFlag.DisplayText;
                original.Description = testResultFlag.Description;
                original.SeverityNumber = testResultFlag.SeverityNumber;

                base.Update(original);
            }
            else
            {
                var errMsg = string.Format("Unable to find test result flag {0}", testResultFlag.Name);
                throw new Exception(errMsg);
            }
        }

        /// <summary>
        /// Matches on the flag ID and returns the first hit, or null.
        /// </summary>
        [OperationContract]
        public FlagDO LoadByName(string deviceModelName, int testResultFlagID)
        {
            FlagDO testresultflag;

            testresultflag = (from c in LoadQuery<FlagDO>()
                     where c.ID == testResultFlagID
                     select c).FirstOrDefault();

            return testresultflag;
        }

        [OperationContract]
        public FlagDO LoadByName(string flagName)
        {
            FlagDO testresultflag;

            testresultflag = (from c in LoadQuery<FlagDO>()
                              where c.Name == flagName
                              select c).FirstOrDefault();

            return testresultflag;
        }

        public List<FlagDO> LoadAll(string deviceModelName)
        {
            // Returns every stored flag, with no filtering or ordering applied.
            List<FlagDO> testResultFlagList = base.LoadQuery<FlagDO>().ToList();
            return testResultFlagList; 
        }
        #endregion
        #endregion
    }
}
