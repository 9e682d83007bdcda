/*
 * Turns plain-text notes into "ResultID" annotations whose value is the second space-separated
 * word of each note. A null list gives an empty list.
 */
using System;
using System.Collections.Generic;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.TestResultsManagement
{
    public class Service2AnnotationNotesPersister
    {
        public static List<TestAnnotationDO> Save(List<string> annotationNotes)
        {
            List<TestAnnotationDO> datalist = new List<TestAnnotationDO>();
            if (annotationNotes != null)
            {
                foreach (string rdto in annotationNotes)
                {
                    string[] splitstr = { " " };
                    // Runs of spaces are collapsed, so "abc   xyz" splits into "abc" and "xyz" and
                    // Value becomes "xyz".
                    string[] strarr = rdto.Split(splitstr, StringSplitOptions.RemoveEmptyEntries);

                    TestAnnotationDO ra = new TestAnnotationDO();
                    ra.Type = "Other";
                    ra.Name = "ResultID";
                    // A note with fewer than two words still adds an annotation, with Value left
                    // unset.
                    if (strarr.Length > 1)
                    {
                        ra.Value = strarr[1];
                    }
                    ra.Code = "APOCID";
                    ra.FromDevice = true;
                    ra.Source = "i-STAT500";
                    // Unlike the other annotation builders, the time stamp is the current time,
                    // not the test time.
                    ra.CreateTime = DateTime.Now;
                    datalist.Add(ra);
                }
            }

            return datalist;
        }
    }
}
