/*
 * Builds a single non-chartable "Other" annotation from a name and value pair, time-stamped with
 * the test time.
 */
using Cytebex.POC.Framework;
using System;

namespace Cytebex.POC.DM.TestResultsManagement
{
    public class TestItemsNotesPersister
    {
        public static TestAnnotationDO Save(string name, string value, DateTimeOffset testTime)
        {
            TestAnnotationDO ra = new TestAnnotationDO();
            ra.Name = name;
            // The name also serves as the Code, and the value is copied into Description as well.
            ra.Code = name;
            ra.Chartable = false;
            ra.Source = "i-STAT500";
            ra.Value = value;
            ra.Type = "Other";
            ra.FromDevice = true;
            ra.FlagForReview = false;
            ra.InputPhase = "PST";
            ra.Description = value;
            ra.CreateTime = testTime;
            return ra;
        }
    }
}
