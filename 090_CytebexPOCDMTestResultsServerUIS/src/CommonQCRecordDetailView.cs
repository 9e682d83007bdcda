/*
 * Builds the display elements for the detail view of a single QC test record, on top of the shared
 * record view. GetDataElements puts the QC type first, then the common time, location, operator
 * and device elements, and then whatever the concrete subclass returns from GetTestTypeElements. A
 * null result from that method adds nothing. QCLevel and ExcludedFromReports read the extra fields
 * only when the record is a QCTestRecordDDO; for other records they give an unset value or an
 * unchecked box. Each getter builds a new element from _DDO on every read, and the setters ignore
 * any assignment.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.Framework;
using System.Collections.Generic;
using System.Linq;
namespace Cytebex.POC.DM.TestResultsServerUIService
{
    /// <summary>
    /// This class is the superclass for all test result detail view of single tests
    /// </summary>
    public abstract class CommonQCRecordDetailView<T> : CommonRecordDetailView<T> where T : CommonTestRecordDDO
    {

        /// <summary>
        /// Returns group 1 elements.
        /// </summary>
        /// <returns></returns>
        public override DataElement[] GetDataElements()
        {

            // Unlike the base list, this one starts with QCType and leaves out Alerted, so a
            // subclass that wants the alert element must add it in GetTestTypeElements.
            var ddar = new List<DataElement> {
                                          QCType,
                                          TestTime,
                                          TestLocation,
                                          TransmissionLocation,
                                          OperatorID,
                                          OperatorName,
                                          Certified,
                                          DeviceModel,
                                          SerialNum,
                                          CartridgeType
                                      };
            var testElements = GetTestTypeElements();
            if (testElements != null)
            {
                ddar.AddRange(testElements);
            }

            return ddar.ToArray();
        }

        #region data elements

      

        /// <summary>
        /// GroupNum comes from QCGroup.DisplayOrder, which is 1, so the type is placed in the first
        /// group. The value is the runtime label looked up from the record's TestTypeLabel key.
        /// </summary>
        public DataElement QCType
        {
            get
            {
                return new DataElement
                {

                    Label = TestRecordLabelConstants.QCType,
                    Value = LabelMgr.GetRuntimeLabel(_DDO.TestTypeLabel),
                    DisplayOrder = 1,
                    GroupNum = QCGroup.DisplayOrder
                };
            }
            set
            {
                //nothing to be done
            }
        }

        /// <summary>
        /// GroupNum is PatientTestGroup.DisplayOrder, which is also 1.
        /// </summary>
        public DataElement QCLevel
        {
            get
            {
                var item = new DataElement
                {
                    Label = TestRecordLabelConstants.ControlLevel,
                    DisplayOrder = 1,
                    GroupNum = PatientTestGroup.DisplayOrder
                };

                // For any other record type, Value is left unset rather than filled with a
                // placeholder.
                if (_DDO is QCTestRecordDDO)
                {
                    var ddo = _DDO as QCTestRecordDDO;
                    item.Value = ddo.QCLevel;
                }
                return item;
            }
            set
            {
                //nothing to be done
            }
        }
        public DataElement ExcludedFromReports
        {
            get
            {
                string value=string.Empty;
                string temp = string.Empty;
                QCTestRecordDDO tempDDO = null;
                if (_DDO is QCTestRecordDDO)
                {
                    tempDDO = _DDO as QCTestRecordDDO;
                }
                
                var item = new DataElement
                           {
                               Label = TestRecordConstants.ExcludeFromReports_Label,
                               DisplayOrder = 3,
                               GroupNum = PatientTestGroup.DisplayOrder


                           };
                item.Type = "checkbox";
                if (tempDDO != null)
                {
                    // Excluded is nullable and null counts as not excluded, so the checked
                    // attribute is added only when the flag is explicitly true.
                    temp = tempDDO.Excluded??false ? "checked = 'checked'" : "";

                }
                
                // The markup is a raw checkbox whose click calls QCResultEditCtrl.OnClickExclude.
                // With Excluded true it ends in id='chkExclude' checked = 'checked'>. In every
                // other case, including non-QC records, the box renders unchecked.
                value = "<input type='checkbox' onclick='QCResultEditCtrl.OnClickExclude()' id='chkExclude' " + temp + ">";
                item.Markup = value;

                return item;
            }
            set
            {
                //nothing to be done
            }
        }

        #endregion
    }
}
