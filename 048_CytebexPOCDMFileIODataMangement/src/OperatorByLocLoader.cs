/*
 * Links operators to locations from file rows that hold a location GUID and an operator GUID. Rows
 * are first copied into _InputDate, then each is looked up against stored operators and locations.
 * Each link records the ID of the given location's parent, not of the location itself. The count
 * returned is the number of links saved.
 */
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cytebex.POC.DM.FileIODataMangement
{
    public class OperatorByLocationLoader : BaseDataLoader
    {
        /// <summary>
        /// Collects parsed rows, which Load then walks.
        /// </summary>
        List<OperatorByLocationDataRow> _InputDate = new List<OperatorByLocationDataRow>(); 

        public override int Load(FileEntity entity)
        {
            
            int count = 0;
            DataAccessor da = new DataAccessor();
            _FillInputData(entity.ContentData);

            foreach (OperatorByLocationDataRow row in _InputDate)
            {
                count += _LoadRow(row, da);
            }


            return count;
        }

        private int _LoadRow(OperatorByLocationDataRow row, DataAccessor da)
        {
            // Guid.Parse throws on empty or malformed text in either column.
            Guid oprSeq = Guid.Parse(row.OperatorSequenceNum);
            Guid locSeq = Guid.Parse(row.LocationSequenceNum);
            OperatorDO operatorDO = da.LoadQuery<OperatorDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.SequenceNum == oprSeq).FirstOrDefault();
            LocationDO locationDO = da.LoadQuery<LocationDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.SequenceNum == locSeq).FirstOrDefault();
            // Rows whose location is unknown or has no parent are skipped and add 0 to the count.
            if (locationDO == null || locationDO.LocationParent == null)
            {
                return 0;
            }
            OperatorByLocationDO obld = (OperatorByLocationDO)_CreateDO(operatorDO, locationDO);
            da.SaveChanges(obld);
            
            return 1;
        }

        private BaseDO _CreateDO(OperatorDO operatorDO, LocationDO locationDO)
        { 
        
            return new OperatorByLocationDO
            {
                Operator = operatorDO,
                FacilityLocPKID = locationDO.LocationParent.ID
            };


        }
        private void _FillInputData(List<List<string>> data)
        {
            OperatorByLocationDataRow tmp;
            
            foreach (List<string> row in data)
            {
                tmp = new OperatorByLocationDataRow();
                // Column 0 is the location GUID and column 1 the operator GUID, so each row needs
                // at least two columns.
                tmp.LocationSequenceNum = row[0];
                tmp.OperatorSequenceNum = row[1];

                _InputDate.Add(tmp);
            }
        }
    }


    class OperatorByLocationDataRow
    {
        public string OperatorSequenceNum
        {
            get;
            set;
        }
        public string LocationSequenceNum
        {
            get;
            set;
        }
    }
}
