/*
 * Assigns one label to a set of test records given as string IDs. The label is looked up once and
 * returned, or null when labelID matches nothing. Each matching record is marked changed, and all
 * of them are saved in a single SaveChanges call.
 */
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;

namespace Cytebex.POC.DM.PatientTestResultsManagement
{
	public class QualityCheckMgr : IQualityCheckMgr
	{
		public LabelUIDO UpdateLabelToRecords(string[] stringIDArray, int labelID, string userLoginName, DataAccessor da)
		{
			var recordIDs = new List<int>();
			foreach (var stringID in stringIDArray)
			{
				int id = 0;
				bool result = Int32.TryParse(stringID, out id);
				// Unparseable or non-positive IDs are skipped silently, and record IDs that are
				// not found are ignored.
				if (result && id > 0)
				{
					recordIDs.Add(id);
				}
			}
			var resultLabel = da.LoadQuery<LabelUIDO>(MergeOption.OverwriteChanges).Where(c => c.ID == labelID).FirstOrDefault();
			if (recordIDs != null && recordIDs.Count > 0)
			{
				var listOfDOChangeList = new List<BaseDO>();

				foreach (var recordId in recordIDs)
				{
					var record = da.LoadQuery<TestRecordDO>(MergeOption.OverwriteChanges).Where(c => c.ID == recordId).FirstOrDefault();
					if (record != null)
					{
						if (resultLabel != null)
						{
							record.LabelUI = resultLabel;
						}
						else
						{
							// An unknown labelID clears the record's label link instead of keeping
							// the old label.
							record.LabelUIPKID = null;
						}
						record.SetState(DOState.Changed, true);
						listOfDOChangeList.Add(record);
					}
				}
				da.SaveChanges(listOfDOChangeList);
			}
			return resultLabel;

		}
	}
}
