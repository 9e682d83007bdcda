/*
 * Links pairs of test records as original and repeat. Load reads each line's first two cells as
 * sequence GUIDs, looks up both TestRecordDO objects, and saves one new RepeatRecordSetDO per
 * line, returning the number saved.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.FileIODataMangement
{
	///<summary>
	/// This class is used to be load Repeat Record Set.
	///</summary>

	public class RepeatRecordSetLoader : BaseDataLoader
	{
		private class RepeatRecordSetRow
		{
			public string OriginalRecordSeq { get; set; }
			public string RepeatRecordSeq { get; set; }
		}

		/// <summary>
		/// Load appends the parsed rows here and then saves every row the list holds.
		/// </summary>
		private List<RepeatRecordSetRow> _InputLocations = new List<RepeatRecordSetRow>();

		public override int Load(FileEntity entity)
		{
			foreach (var eachLine in entity.ContentData)
			{
				string originalRecordSeq = eachLine[0];
				string repeatRecordSeq = eachLine[1];

				var rec = new RepeatRecordSetRow
				{
					OriginalRecordSeq = originalRecordSeq,
					RepeatRecordSeq = repeatRecordSeq
				};

				_InputLocations.Add(rec);
			}

			int numOfEntities = 0;

			DataAccessor da = new DataAccessor();
			foreach (RepeatRecordSetRow r in _InputLocations)
			{
				// Guid.Parse throws FormatException on a malformed cell, which stops the load
				// after the earlier rows were already saved.
				Guid origGuid = Guid.Parse(r.OriginalRecordSeq);
				Guid repeatGuid = Guid.Parse(r.RepeatRecordSeq);
				// A sequence with no match gives null, which leaves that side of the link null.
				var origRecord = da.LoadQuery<TestRecordDO>(MergeOption.OverwriteChanges).
				 Where(c => c.SequenceNum == origGuid).FirstOrDefault();

				var repeatRecord = da.LoadQuery<TestRecordDO>(MergeOption.OverwriteChanges).
				 Where(c => c.SequenceNum == repeatGuid).FirstOrDefault();
				var rsDO = new RepeatRecordSetDO();
				rsDO.OriginalRecord = origRecord;
				rsDO.RepeatRecord = repeatRecord;
				rsDO.SetState(DOState.New, true);
				// Each link is saved on its own, so the returned count equals the number of input
				// lines when no exception occurs.
				da.SaveChanges(rsDO);
				numOfEntities++;
			}
			return numOfEntities;
		}
	}
}
