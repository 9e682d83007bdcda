/*
 * Builds an annotation in memory for one test item note and does not save it. The name is also
 * used as the code, the type is "Other", and the annotation is marked as chartable, from the
 * device and not flagged for review. It is stamped with the test time.
 */
using System;

using Cytebex.POC.DM.Framework;

using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.TestResultsManagement
{
    public class AccuChekTestItemsNotesPersister
    {
        public static TestAnnotationDO Save(string name, string value, DateTimeOffset testTime)
        {
            TestAnnotationDO taDO = new TestAnnotationDO();

            taDO.Name = name;
            taDO.Code = name;
            taDO.Chartable = true;
            taDO.Source = "ACCU-CHEK2";
            taDO.Value = value;
            taDO.Type = "Other";
            taDO.FromDevice = true;
            taDO.FlagForReview = false;
            taDO.InputPhase = "PST";
            taDO.Description = value;
            taDO.CreateTime = testTime;

            return taDO;
        }
    }
}
