/*
 * Configures a patient test record search. The query target is SelectedViewName, and the view is
 * chosen through TestRecordViewRouter under the "PatientTests" key. The column list is the base
 * test-record columns followed by patient, transfer, demographic, location and status columns.
 * Only LabelUIPKID carries a DataFiller. PatientTestRecordIDDDOSearch derives from this class,
 * keeping the view routing but replacing the column list.
 */
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.SQLDataAcess
{
    /// <summary>
    /// Overrides only the target, the view lookup and the column list of ADOTestRecord2Search;
    /// everything else is inherited.
    /// </summary>
    public class ADOPatientRecordDDO2Search : ADOTestRecord2Search
    {
        /// <summary>
        /// The target is SelectedViewName rather than a literal view name, so it follows whatever
        /// value that member holds when the query is built.
        /// </summary>
        protected override string GetSelectedTarget()
        {
            return SelectedViewName;
        }

        /// <summary>
        /// Asks the TestRecordViewRouter singleton for the view matching this request under the
        /// "PatientTests" key. The QC search passes "QC" to the same router, so this key is what
        /// separates the two record kinds.
        /// </summary>
        protected override string _FindView<T>(DataRequest<T> request)
        {
            return TestRecordViewRouter.Instance().GetViewName(request, "PatientTests");
        }

        protected override SelectCmd[] GetSelectedColDef()
        {
            // Starts from a copy of the base column list. The columns below are appended after it,
            // so the base columns keep the leading positions.
            var selectedCol = (from c in base.GetSelectedColDef() select c).ToList();
            // Both PatientID and OriginalPatientID are selected; PIDUpdatedFilterRule compares
            // these same two columns to find records where they differ.
            var tmpList = new List<SelectCmd>()
            {
                new SelectCmd
                {
                    // LabelUIPKID is the one column in this list given a DataFiller
                    // (InCacheValueSearch.FillLabelUIData); the rest are plain columns.
                    ColName = "LabelUIPKID",
                    ColType = ColTypeDef.BIGINT,
                    DataFiller = InCacheValueSearch.FillLabelUIData
                },
                new SelectCmd()
                {
                    ColName = "PatientID",
                    ColType = ColTypeDef.ST
                },
                   new SelectCmd()
                {
                    ColName = "OriginalPatientID",
                    ColType = ColTypeDef.ST
                },
                new SelectCmd
                {
                    ColName = "PatientName",
                    ColType = ColTypeDef.ST
                },
                new SelectCmd
                {
                    ColName = "TestTime",
                    ColType = ColTypeDef.DTOFFSET
                },
                new SelectCmd
                {
                    ColName = "PanelName",
                    ColType = ColTypeDef.ST
                },
                  new SelectCmd()
                {
                    ColName = "TransferStatus",
                    ColType = ColTypeDef.ST
                },
                new SelectCmd()
                {
                    ColName = "TransferMsg",
                    ColType = ColTypeDef.ST
                },
                new SelectCmd()
                {
                    ColName = "LISID",
                    ColType = ColTypeDef.ST
                },
                new SelectCmd()
                {
                    ColName = "TransferTime",
                    ColType = ColTypeDef.DTOFFSET
                },
                new SelectCmd()
                {
                    ColName = "LISAckTime",
                    ColType = ColTypeDef.DTOFFSET
                },
                new SelectCmd()
                {
                    ColName = "PatientDataInputType",
                    ColType = ColTypeDef.ST
                },
                  new SelectCmd()
                {
                    ColName = "OrderNumber",
                    ColType = ColTypeDef.ST
                },
                new SelectCmd()
                {
                    ColName = "PatientDOB",
                    ColType = ColTypeDef.DT
                },
                new SelectCmd()
                {
                    ColName = "FacilityPKID",
                    ColType = ColTypeDef.BIGINT
                },
                new SelectCmd()
                {
                    ColName = "DeptPKID",
                    ColType = ColTypeDef.BIGINT
                },
                new SelectCmd()
                {
                    ColName = "HasAlert",
                    ColType = ColTypeDef.BL
                },
                new SelectCmd()
                {
                    ColName = "Status",
                    ColType = ColTypeDef.ST
                },
                new SelectCmd()
                {
                    ColName = "PatientGender",
                    ColType = ColTypeDef.ST
                },
                new SelectCmd()
                {
                    ColName = "PatientSex",
                    ColType = ColTypeDef.ST
                },
                new SelectCmd()
                {
                    ColName = "Age",
                    ColType = ColTypeDef.SMALLINT
                },
                new SelectCmd()
                {
                    ColName = "AgeUnit",
                    ColType = ColTypeDef.ST
                },
                new SelectCmd()
                {
                    ColName = "Weight",
                    ColType = ColTypeDef.ST
                },
                new SelectCmd()
                {
                    ColName = "WeightUnit",
                    ColType = ColTypeDef.ST
                },
                new SelectCmd()
                {
                    ColName = "Height",
                    ColType = ColTypeDef.ST
                },
                new SelectCmd()
                {
                    ColName = "HeightUnit",
                    ColType = ColTypeDef.ST
                },
                new SelectCmd()
                {
                    ColName = "PatientLocation",
                    ColType = ColTypeDef.ST
                },
                new SelectCmd()
                {
                    ColName = "Comment",
                    ColType = ColTypeDef.ST
                },
                new SelectCmd()
                {
                    ColName = "RecordKey",
                    ColType = ColTypeDef.ST
                }
            };

            // AddRange does no de-duplication, so a name that repeats one from the base list would
            // appear twice in the result.
            selectedCol.AddRange(tmpList);
            return selectedCol.ToArray();
        }
    }
}
