/*
 * Configures a QC test record search that mirrors the patient record search. The target is
 * SelectedViewName, and the view comes from TestRecordViewRouter under the "QC" key. The columns
 * are the base test-record columns plus QC-specific ones such as QCLevel, Excluded and
 * QCFileDefPKID, together with patient, transfer and label columns. QCRecordIDDDOSearch derives
 * from it to select only ID and TestTime.
 */
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.SQLDataAcess
{
    /// <summary>
    /// Internal, so only this assembly can use it. It overrides only the target, the view lookup
    /// and the column list of ADOTestRecord2Search.
    /// </summary>
    internal class ADOQCRecordDDO2Search : ADOTestRecord2Search
    {
        /// <summary>
        /// As in the patient search, the FROM target is whatever SelectedViewName holds, not a
        /// fixed view name.
        /// </summary>
        protected override string GetSelectedTarget()
        {
            return SelectedViewName;
        }

        /// <summary>
        /// Uses the same router as the patient search, but the "QC" key makes it pick the view for
        /// QC records from the same request.
        /// </summary>
        protected override string _FindView<T>(DataRequest<T> request)
        {
            return TestRecordViewRouter.Instance().GetViewName(request, "QC");
        }

        protected override SelectCmd[] GetSelectedColDef()
        {
            // Copies the base column list so the QC columns are appended after the base ones
            // without altering the base array.
            var selectedCol = (from c in base.GetSelectedColDef() select c).ToList();
            var tmpList = new List<SelectCmd>()
            {
                new SelectCmd()
                {
                    // Unlike the patient search, this list adds QCLevel and Excluded and puts its
                    // only DataFiller on QCFileDefPKID. It also selects LabelUIID with no filler,
                    // where the patient search uses LabelUIPKID with FillLabelUIData.
                    ColName = "Status",
                    ColType = ColTypeDef.ST
                },
                new SelectCmd()
                {
                    ColName = "HasAlert",
                    ColType = ColTypeDef.BL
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
                    ColName = "QCLevel",
                    ColType = ColTypeDef.ST
                },
                new SelectCmd()
                {
                    ColName = "Excluded",
                    ColType = ColTypeDef.BL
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
                },
                new SelectCmd()
                {
                    ColName = "QCFileDefPKID",
                    ColType = ColTypeDef.BIGINT,
                    DataFiller = InCacheValueSearch.FillQCFileData
                },
                new SelectCmd()
                {
                    ColName = "PatientID",
                    ColType = ColTypeDef.ST
                },
                new SelectCmd()
                {
                    ColName = "PatientName",
                    ColType = ColTypeDef.ST
                },
                new SelectCmd()
                {
                    ColName = "PatientDataInputType",
                    ColType = ColTypeDef.ST
                },
                new SelectCmd()
                {
                    ColName = "PatientDOB",
                    ColType = ColTypeDef.DT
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
                    ColName = "OrderNumber",
                    ColType = ColTypeDef.ST
                },
                new SelectCmd()
                {
                    ColName = "TransferStatus",
                    ColType = ColTypeDef.ST
                },
                new SelectCmd()
                { ColName = "TransferMsg", ColType = ColTypeDef.ST },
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
                    ColName = "LabelUIID",
                    ColType = ColTypeDef.BIGINT
                }
            };

            // Appends the QC columns after the base ones; AddRange does not remove a name that
            // also occurs in the base list.
            selectedCol.AddRange(tmpList);
            return selectedCol.ToArray();
        }
    }
}
