/*
 * Detail view for EVVETIALinearity records. It adds only a kit number, the QC level, the
 * report-exclusion checkbox and the cartridge lot to the common QC elements, and it uses the same
 * fixed group counts as the other QC views.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using System.Collections.Generic;

namespace Cytebex.POC.DM.TestResultsServerUIService
{
    /// <summary>
    /// This is the "EVVETIALinearity" test detatail view class.
    /// </summary>
    public class EVVETIALinearityDetailView <T> : CommonQCRecordDetailView<T> where T : CommonTestRecordDDO
    {
        public EVVETIALinearityDetailView(T ddo)
        {
            _DDO = ddo;
        }

        public override int GetGroupCount()
        {
            return 3;
        }

        public override int GetQCCGroupCount()
        {
            return 1;
        }

        public override int GetExtraGroupCount()
        {
              return 3;
        }
        protected override List<DataElement> GetTestTypeElements()
        {
            // No alert elements are added, and the QC base list omits Alerted, so this view has no
            // alert or failed-QC entry.
            var testtypeElements = new List<DataElement>
                           {
                               CalVerKitNum,
                               QCLevel,
                               ExcludedFromReports,
                               CartridgeLot
                           };

            return testtypeElements;
        }

        #region unique test record element lists

        public DataElement CalVerKitNum
        {
            get
            {
                // The kit number comes from the record's SampleID and is shown second in the QC
                // group.
                var item = new DataElement
                    {
                        Label = TestRecordConstants.CalVerKitNum_Label,
                        Value = _DDO.SampleID,
                        DisplayOrder = 2,
                        GroupNum = QCGroup.DisplayOrder
                    };

                return item;
            }
            set
            {
                //do nothing
            }
        }

        #endregion
    }
}
