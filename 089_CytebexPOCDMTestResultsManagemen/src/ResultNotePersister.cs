/*
 * Turns a list of device result notes into "ResultNote" annotations. Each annotation keeps the
 * note's label, value and ID, is marked chartable and from the device, and is time-stamped with
 * the test time. A null list gives an empty list.
 */
using System;
using System.Collections.Generic;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.TestResultsManagement
{
    public class ResultNotePersister
    {
        public static List<TestAnnotationDO> Save(List<ResultNoteInputDTO> resultNotes, DateTimeOffset testTime)
        {
            List<TestAnnotationDO> datalist = new List<TestAnnotationDO>();
            if (resultNotes != null)
            {
                foreach (ResultNoteInputDTO rdto in resultNotes)
                {
                    TestAnnotationDO ra = new TestAnnotationDO();
                    ra.Type = "ResultNote";
                    ra.Name = rdto.InputLabel;
                    ra.Value = rdto.InputValue;
                    ra.Code = rdto.TorrelixID;
                    ra.Chartable = true;
                    // Notes without an input phase default to "PST".
                    if (!String.IsNullOrEmpty(rdto.InputPhase))
                    {
                        ra.InputPhase = rdto.InputPhase;
                    }
                    else
                    {
                        ra.InputPhase = "PST";
                    }
                    ra.FromDevice = true;
                    ra.Source = "i-STAT500";
                    // The test time is used, not the current time, so the annotations line up with
                    // the test.
                    ra.CreateTime = testTime;
                    datalist.Add(ra);
                }
            }

            return datalist;
        }
    }
}
