/*
 * Imports locations from a file's rows in two passes. First each row is copied into a
 * LocationDataRow, then each row whose sequence GUID is not yet stored is saved with its location
 * type and parent. A parent that is not stored is found among the same file's rows and saved first
 * by recursion. Rows may therefore come in any order, as long as each referenced parent is in the
 * file or already stored. The count returned is the number of rows the main loop passed to
 * LoadRow.
 */
using Cytebex.POC.Framework;
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Common.DataProvider;

namespace Cytebex.POC.DM.FileIODataMangement
{
	public class LocationLoader : BaseDataLoader
	{
		/// <summary>
		/// Rows parsed from the file. LoadRow searches this list for parent rows that are not yet
		/// stored.
		/// </summary>
		List<LocationDataRow> _InputLocations = new List<LocationDataRow>();

		public override int Load(FileEntity entity)
		{
			foreach (List<string> row in entity.ContentData)
			{
				// Column order: name, description, sequence GUID, location type name and parent
				// sequence GUID, then the optional info, delete flag and ADT name.
				string locName = row[0];
				string locDescription = row[1];
				string locSequenceNumber = row[2];
				string locType = row[3];
				string parentSeq = row[4];
				string info = "";
				var adtLocationName = string.Empty;
				// Columns 6, 7 and 8 are optional, so every row needs at least five columns.
				if (row.Count() >= 8)
				{
					adtLocationName = row[7];
				}
				if (row.Count >= 6)
				{
					info = row[5];
				}
				// Only "0" disables deletion; any other value, including empty or absent, allows it.
				bool allowDelete = (row.Count >= 7 && row[6] == "0") ? false : true;
				LocationDataRow rowData = new LocationDataRow
				{
					Name = locName,
					Description = locDescription,
					SequenceString = locSequenceNumber,
					LocationTypeName = locType,
					ParentSequenceString = parentSeq,
					Info = info,
					AllowDelete = allowDelete,
					ADTLocationName = adtLocationName
				};
				_InputLocations.Add(rowData);
			}

			int rowCount = 0;
			var context = new DataAccessor();
			// Location types are loaded once for the whole file. A type name with no match makes
			// First throw.
			var locationTypes = context.LoadQuery<LocationTypeDO>(System.Data.Objects.MergeOption.OverwriteChanges);
			List<BaseDO> existed = new List<BaseDO>();

			foreach (LocationDataRow row in _InputLocations)
			{
				// Guid.Parse throws on an empty or malformed sequence string.
				Guid inGuid = Guid.Parse(row.SequenceString);
				// Stored locations are queried again for every row. This way, parents already
				// saved by recursion count as existing and are not saved twice.
				var existedLocations=context.LoadQuery<LocationDO>(System.Data.Objects.MergeOption.OverwriteChanges);

				LocationDO existedLocation = existedLocations.Where(c => c.SequenceNum == inGuid).FirstOrDefault();
				if (existedLocation == null)
				{
					LocationTypeDO locType = locationTypes.Where(c => c.Name == row.LocationTypeName).First();
					LoadRow(row, locType, context);
					rowCount++;
				}
			}
			return rowCount;
		}


		/// <summary>
		/// Saves one row. A row with an empty parent sequence becomes a location with no parent.
		/// </summary>
		private int LoadRow(LocationDataRow row, LocationTypeDO locType, DataAccessor da)
		{
			LocationDO newLoc =null;

			newLoc = new LocationDO
			{
				Name = row.Name,
				Description = row.Description,
				SequenceNum = Guid.Parse(row.SequenceString),
				LocationType = locType,
				Info = row.Info,
				AllowDelete = row.AllowDelete,
				ADTLocationName = row.ADTLocationName
			};

			if (string.IsNullOrEmpty(row.ParentSequenceString))
			{
				da.SaveChanges(newLoc);
				return 1;
			}

			var guidParent = Guid.Parse(row.ParentSequenceString);
			LocationDO parentOfLoc = da.LoadQuery<LocationDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.SequenceNum == guidParent).FirstOrDefault();

			// When the parent is absent, the parent row is saved first and then this row.
			if (parentOfLoc == null)
			{
				// First throws if the parent GUID is neither stored nor in the file. The recursion
				// climbs the parent chain until it reaches a stored location or one with no
				// parent.
				LocationDataRow parentRow = _InputLocations.Where(c => c.SequenceString == row.ParentSequenceString).First();
				LocationTypeDO parentLocType = da.LoadQuery<LocationTypeDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.Name == parentRow.LocationTypeName).First();

				LoadRow(parentRow, parentLocType, da);
				// Reads the just-saved parent back from the store so it can be attached to this
				// row.
				parentOfLoc = da.LoadQuery<LocationDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.SequenceNum == guidParent).FirstOrDefault();
			}


			newLoc.LocationParent = parentOfLoc;
			LocationTypeDO newLocType = da.LoadQuery<LocationTypeDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.Name == row.LocationTypeName).First();
			da.SaveChanges(newLoc);

			return 1;
		}

		private class LocationDataRow
		{
			public string Name
			{
				set;
				get;
			}

			public string Description
			{
				set;
				get;
			}

			public string SequenceString
			{
				set;
				get;
			}
			/// <summary>
			/// the location type  of this location
			/// </summary>
			public string LocationTypeName
			{
				get;
				set;
			}

			/// <summary>
			/// Location parent
			/// </summary>
			public string ParentSequenceString { get; set; }

			public string Info { get; set; }

			/// <summary>
			///True if delete is allowed on this location
			/// </summary>
			public bool AllowDelete { get; set; }

			public string ADTLocationName { get; set; }
		}
	}
}
