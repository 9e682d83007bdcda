/*
 * Builds one comment annotation for a note on a single analyte. Name and Code are the analyte
 * name, Value is the note text, and CreateTime is the test time. The fixed fields match the panel
 * notes except that Description is "AnalyteNotes".
 */
using System;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.TestResultsManagement
{
	public class PiccoloTestItemsNotesPersister
	{
        /// <summary>
        /// Nothing is saved here; the caller adds the annotation to a record that is saved later.
        /// </summary>
        public static TestAnnotationDO Save(string name, string value, DateTimeOffset testTime)
        {
            TestAnnotationDO testAnnotationDO = new TestAnnotationDO();
            testAnnotationDO.Name = name;
            testAnnotationDO.Code = name;
            testAnnotationDO.Chartable = true;
            testAnnotationDO.Source = "piccolo xpress";
            testAnnotationDO.Value = value;
            testAnnotationDO.Type = "CMT";
            testAnnotationDO.FromDevice = true;
            testAnnotationDO.FlagForReview = false;
            testAnnotationDO.InputPhase = "PST";
            testAnnotationDO.Description = "AnalyteNotes";
            testAnnotationDO.CreateTime = testTime;

            return testAnnotationDO;
        }
	}
}
