/*
 * Rewrites a FilterDO in place so that it filters on primary keys instead of the text a user
 * typed, such as operator or patient names, operator codes, lot numbers and QC level descriptions.
 * Each public method fits the Transform delegate. Most of them query through a new DataAccessor
 * with OverwriteChanges; one reads the application's cached operator list instead. They then set
 * Name to a key column and DataType to Integer. The keys go either into SetValueItems as a long
 * array or into ItemValues as a "~"-joined string, and several use "-1" so that an empty match
 * still filters to nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.AppCacheMgmt;

namespace Cytebex.POC.DM.SQLDataAcess
{
    public class FilterTransformer
    {
        //transform the filter item.
        public delegate void Transform(FilterDO filter);

        /// <summary>
        /// Operator names are matched by exact equality. For "Ann Lee", NameContent reports a full
        /// name, so both FirstName "Ann" and LastName "Lee" must match. For "Lee", a match in
        /// either column is enough.
        /// </summary>
        public static void TransformOperatorNameFilter(FilterDO filter)
        {
            string filterValue = filter.ItemValues;
            filter.Name = "OperatorPKID";

            // On null or empty input only Name has changed; ItemValues and DataType are left as
            // they were.
            if (string.IsNullOrEmpty(filterValue))
                return;

            NameContent nameContent = new NameContent(filterValue);

            DataAccessor da = new DataAccessor();

            //the full name will be split into first name & last name
            IQueryable<OperatorDO> oprs = null;
            if (nameContent.IsFullName)
            {
                //the result of SQuery<OperatorDO>() is: [Where First=“first” and Last=“last”]
                oprs = da.LoadQuery<OperatorDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => (c.FirstName == nameContent.FirstName) && (c.LastName == nameContent.LastName));
            }
            else
            {
                //the result of SQuery<OperatorDO>() is: [Where First=“name” Or Last=“name"]
                oprs = da.LoadQuery<OperatorDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => (c.FirstName == filterValue) || (c.LastName == filterValue));
            }

            List<long> list = new List<long>();
            foreach (OperatorDO opr in oprs)
            {
                list.Add(opr.ID);
            }

            // An empty match list is passed on as it is; no -1 placeholder is added here.
            filter.DataType = FilterDataType.Integer;
            filter.SetValueItems(list.ToArray());
            da.Dispose();
        }

        /// <summary>
        /// Matches a substring of the cached FullName without regard to case. For example, "ann"
        /// matches "Ann Lee" (ID 4) and "Joanne Roe" (ID 9), so ItemValues becomes "4~9".
        /// </summary>
        public static void TransformOprFullName2PKID(FilterDO filter)
        {
            //full name = firstname + ' ' + lastname
            //search filter (operator full name contatins filter.itemvalues)
            //override itemvalues
            string oprFullName = filter.ItemValues;
            filter.Name = "OperatorPKID";
            filter.DataType = FilterDataType.Integer;

            IEnumerable<CachedOperatorDTO> oprDTOList = AppCacheMgr.GetInstance().GetCachedOperatorDTOList().Where(c => c.FullName.ToUpper().Contains(oprFullName.ToUpper()));

            //override filter.ItemValues with operator PKID List.
            string operid = "";

            if (oprDTOList.FirstOrDefault() != null)
            {
                int count = 0;
                foreach (CachedOperatorDTO dto in oprDTOList)
                {
                    // count++ > 0 is false only for the first ID, so "~" goes between IDs and
                    // never before the first one.
                    if (count++ > 0)
                    {
                        operid += "~";
                    }
                    operid += dto.ID;
                }
            }//end of if

            // An empty ItemValues could widen the filter, so an ID that matches no row is used
            // instead.
            if (string.IsNullOrEmpty(operid))
            {
                operid = "-1"; //this will result in nothing found
            }
            filter.ItemValues = operid;
        }

        /// <summary>
        /// Selects operators whose first name and last name are both null or empty.
        /// </summary>
        public static void TransformOprBlankNameFilter(FilterDO filter)
        {
            DataAccessor da = new DataAccessor();
            filter.Name = "OperatorPKID";

            IQueryable<OperatorDO> oprs = null;
            DataAccessor dataAccessor = new DataAccessor();
            oprs = dataAccessor.LoadQuery<OperatorDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => string.IsNullOrEmpty(c.FirstName) && string.IsNullOrEmpty(c.LastName));

            List<long> list = new List<long>();
            foreach (OperatorDO opr in oprs)
            {
                list.Add(opr.ID);
            }

            // When no such operator exists, -1 becomes the only value, so the filter still matches
            // nothing.
            if (list.Count == 0)
            {
                list.Add(-1);
            }

            filter.DataType = FilterDataType.Integer;
            filter.SetValueItems(list.ToArray());
            dataAccessor.Dispose();
        }

        public static void TransformOperatorIDFilter(FilterDO filter)
        {
            DataAccessor da = new DataAccessor();
            filter.Name = "OperatorPKID";

            IQueryable<OperatorDO> oprs = null;
            // A substring match on the operator Code against the raw ItemValues; an empty result
            // is passed on without a -1 placeholder.
            oprs = da.LoadQuery<OperatorDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.Code.Contains(filter.ItemValues));

            //the list contains the PKIDs of the operator being filtered
            List<long> list = new List<long>();
            foreach (OperatorDO opr in oprs)
            {
                list.Add(opr.ID);
            }

            filter.DataType = FilterDataType.Integer;
            filter.SetValueItems(list.ToArray());
            
        }

        public static void TransformQCStatusFilter(FilterDO filter)
        {
        }

        /// <summary>
        /// Maps lot numbers that contain the text to lot keys, joined by "~", and switches Name to
        /// CartridgeLotPKID.
        /// </summary>
        public static void TransformCartridgeLotNum(FilterDO filter)
        {
            DataAccessor da = new DataAccessor();
            IQueryable<CartridgeLotDO> cartridgeLots = da.LoadQuery<CartridgeLotDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.LotNum.Contains(filter.ItemValues));
            CartridgeLotDO tmp = cartridgeLots.FirstOrDefault();
            if (tmp == null)
            {
                filter.ItemValues = "-1"; //means nothing is found.
            }

            string PKIDs = String.Empty;
            foreach (CartridgeLotDO cl in cartridgeLots)
            {
                // The first ID is written alone and the loop moves on; each later ID gets a "~"
                // before it. For lots 3 and 8 this gives "3~8".
                if (PKIDs == String.Empty)
                {
                    PKIDs = cl.ID.ToString();
                    continue;
                }
                PKIDs += "~" + cl.ID;
            }
            // When no lot matched, the final value is "-1".
            if (PKIDs == String.Empty)
            {
                PKIDs = "-1"; //means nothing is found.
            }
            filter.ItemValues = PKIDs;
            filter.Name = "CartridgeLotPKID";
            filter.DataType = FilterDataType.Integer;
        }

        /// <summary>
        /// Needs an exact match of the QC level description of each file definition; the matching
        /// keys are joined with "~" and Name becomes QCFileDefPKID.
        /// </summary>
        public static void TransformQCLevelDescription(FilterDO filter)
        {
            DataAccessor da = new DataAccessor();
            IQueryable<QCFileDefDO> fileDefs = da.LoadQuery<QCFileDefDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.QCLevelRef.Description == filter.ItemValues);
            if (fileDefs == null)
            {
                filter.ItemValues = "";//result in nothing found
                return;
            }

            filter.Name = "QCFileDefPKID";
            // ToList runs the query once, before the join loop.
            IEnumerable<long> PKIDs = fileDefs.Select(c => c.ID).ToList();
            string PKID = "";
            int count = 0;
            foreach (long pkid in PKIDs)
            {
                if (count++ > 0)
                {
                    PKID += "~" + pkid;
                }
                else
                {
                    PKID += pkid;
                }
            }

            // No matching definition leaves PKID empty, and it becomes "-1".
            if (string.IsNullOrEmpty(PKID))
            {
                PKID = "-1";
            }

            filter.DataType = FilterDataType.Integer;
            filter.ItemValues = PKID;
        }

        /// <summary>
        /// Every file definition whose lot number contains the text is used; Name is not changed
        /// here.
        /// </summary>
        public static void TransformQCFileLotNum(FilterDO filter)//it is actually supposed to be called TransformQCFileDefLotNum
        {
            DataAccessor dataAccessor = new DataAccessor();
            // Keeps only the IDs from the query, so the count check and the join both work on an
            // in-memory list.
            List<long> fileDefIDs = dataAccessor.LoadQuery<QCFileDefDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.LotNum.Contains(filter.ItemValues)).Select(c => c.ID).ToList();
            if (fileDefIDs.Count == 0)
            {
                filter.ItemValues = "-1";
            }
            else
            {
                // string.Join puts "~" only between keys, so [12, 15] gives "12~15".
                filter.ItemValues = string.Join("~", fileDefIDs.Select(id => id.ToString()).ToArray());
            }
            filter.DataType = FilterDataType.Integer;
        }

        //transform the FullName to PatientPKIDs
        public static void TransformPatientName(FilterDO filter)
        {
            // Handles names the same way as TransformOperatorNameFilter, but against patients, and
            // gives PatientPKID values.
            string filterValue = filter.ItemValues;
            filter.Name = "PatientPKID";

            if (string.IsNullOrEmpty(filterValue))
                return;
            
            NameContent nameContent = new NameContent(filterValue);

            DataAccessor da = new DataAccessor();

            //the full name will be split into first name & last name
            IQueryable<PatientDO> oprs = null;
            if (nameContent.IsFullName)
            {
                //the result of SQuery<PatientDO>() is: [Where First=“first” and Last=“last”]
                oprs = da.LoadQuery<PatientDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => (c.FirstName == nameContent.FirstName) && (c.LastName == nameContent.LastName));
            }
            else
            {
                //the result of SQuery<PatientDO>() is: [Where First=“name” Or Last=“name"]
                oprs = da.LoadQuery<PatientDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => (c.FirstName == filterValue) || (c.LastName == filterValue));
            }

            //the list contains the PKIDs of the patients being filtered
            List<long> list = new List<long>();
            foreach (PatientDO opr in oprs)
            {
                list.Add(opr.ID);
            }
            // An empty patient match list is passed on without a -1 placeholder.
            filter.DataType = FilterDataType.Integer;
            filter.SetValueItems(list.ToArray());
        }
    }
}
