/*
 * Converts panel-level note strings into comment annotations in list order, naming them Note1,
 * Note2 and so on. Each one is stamped with the test time.
 */
using System;
using System.Collections.Generic;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;


namespace Cytebex.POC.DM.TestResultsManagement
{
	public class PiccoloServiceNotesPersister
	{
		public static List<TestAnnotationDO> Save(List<string> notes,DateTimeOffset testTime)
		{
			List<TestAnnotationDO> testAnnotations = new List<TestAnnotationDO>();
			// The counter is incremented before use, so numbering starts at 1. Three notes give
			// Note1, Note2 and Note3, and an empty list gives an empty result.
			int i = 0;

			// A null list would throw here, so callers such as PiccoloQCPersister check for null
			// first.
			foreach (string note in notes)
			{
				i++;
				TestAnnotationDO testAnnotationDO = new TestAnnotationDO();
				
				testAnnotationDO.Name = "Note" + i;
				testAnnotationDO.Code = "Note" + i;
				testAnnotationDO.Chartable = true;
				testAnnotationDO.Source = "piccolo xpress";
				testAnnotationDO.Value = note;
				testAnnotationDO.Type = "CMT";
				testAnnotationDO.FromDevice = true;
				testAnnotationDO.FlagForReview = false;
				testAnnotationDO.InputPhase = "PST";
				testAnnotationDO.Description = "PanelNotes";
				testAnnotationDO.CreateTime = testTime;
				testAnnotations.Add(testAnnotationDO);
			}

			return testAnnotations;

		}
		

	}
}
