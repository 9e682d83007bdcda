/*
 * Base for test record detail views: it turns the record held in _DDO into DataElement entries,
 * each with a label, a display value, a display order and the number of the group it belongs to.
 * Group headers such as QC, device, operator, QCC and patient test are elements too, and item
 * elements copy a header's DisplayOrder into their GroupNum. Subclasses assign _DDO in their
 * constructor, supply group counts and test-specific elements, and GetDataElements appends those
 * elements after the common ones. A static, lazily loaded QCC lookup table maps codes to cause and
 * type labels.
 */
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.Framework;
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.TestResultsServerUIService
{
    /// <summary>
    /// This is the superclass of dataelements lists used by view classes
    /// </summary>
    public abstract class CommonRecordDetailView<T> where T : CommonTestRecordDDO
    {
        /// <summary>
        /// The record being shown. Subclass constructors assign it, and every element getter
        /// dereferences it, so it must be set before any element is read.
        /// </summary>
        protected T _DDO;
        /// <summary>
        /// Static fields of a generic class exist once per closed type T, so the lookup flag and
        /// the table are loaded separately for each record type the view is built with.
        /// </summary>
        private static bool _QCCLookupLoaded;
        private static List<QCCLookupDO> _QCCLookupElements;

        #region abstract methods

        /// <summary>
        /// Returns the elements specific to one test type, which are appended after the common
        /// ones; a null return means there are none.
        /// </summary>
        protected abstract List<DataElement> GetTestTypeElements();
        /// <summary>
        /// In each subclass shown, these counts are constants that do not depend on the record.
        /// </summary>
        public abstract int GetGroupCount();

        public abstract int GetQCCGroupCount();

        public abstract int GetExtraGroupCount();

        #endregion

        /// <summary>
        /// Returns the headers in this order, with DisplayOrder 1, 2, 3 and 1.
        /// </summary>
        public virtual List<DataElement> GroupList
        {
            get
            {
                return new List<DataElement> { QCGroup, DeviceGroup, OperatorGroup, QCCGroup };
            }
            set
            {
                //nothing to be done
            }

        }

        /// <summary>
        /// Header for device elements. Its DisplayOrder of 2 is the GroupNum that the location,
        /// device, serial and cartridge elements copy.
        /// </summary>
        protected DataElement DeviceGroup
        {
            get
            {
                var testGroup = new DataElement
                {
                    ID = "2",
                    Label = DMAppConstants.TestRecord_DetailGroup_Device,
                    DisplayOrder = 2

                };

                return testGroup;

            }
            set
            {
                //nothing to be done
            }
        }

        /// <summary>
        /// Operator header. The operator ID, name, certification and input-type elements use its
        /// DisplayOrder of 3 as their GroupNum.
        /// </summary>
        public DataElement OperatorGroup
        {
            get
            {
                var opGrp = new DataElement
                {
                    ID = "3",
                    DisplayOrder =3,
                    Label = DMAppConstants.TestRecord_DetailGroup_Operator
                };
                return opGrp;
            }

            set
            {
                //nothing to be done
            }
        }

        /// <summary>
        /// Header for the QC code tab. The three QCC elements take GroupNum 1 from it.
        /// </summary>
        public DataElement QCCGroup
        {
            get
            {
                var qccGrp = new DataElement
                {
                    ID = "1",
                    DisplayOrder = 1,
                    Label = DMAppConstants.TestRecord_DetailGroup_QCC
                };
                return qccGrp;
            }

            set
            {
                //nothing to be done
            }
        }

        /// <summary>
        /// QC header. Its DisplayOrder of 1 is the GroupNum for the QC type, alert, failed-QC alert
        /// and control lot elements.
        /// </summary>
        public DataElement QCGroup
        {
            get
            {
                var qcGrp = new DataElement
                {
                    ID = "1",
                    DisplayOrder = 1,
                    Label = DMAppConstants.TestRecord_DetailGroup_QC
                };
                return qcGrp;
            }

            set
            {
                //nothing to be done
            }
        }

        /// <summary>
        /// Patient test header with DisplayOrder 1. The QC level, report-exclusion and
        /// scanned-subject elements use it as their GroupNum.
        /// </summary>
        public DataElement PatientTestGroup
        {
            get
            {
                return new DataElement
                {
                    ID = "1",
                    DisplayOrder = 1,
                    Label = DMAppConstants.TestRecord_DetailGroup_PatientTest
                };
            }

            set
            {
                //nothing to be done
            }
        }

        #region subclasses methods



        /// <summary>
        /// Returns abstract group 1 elements.
        /// </summary>
        /// <returns></returns>
        public virtual DataElement[] GetDataElements()
        {
            // The common elements come first, in a fixed order. An override can replace the whole
            // list, as the QC view does to put the type first.
            var ddar = new List<DataElement> {

                                          TestTime,
                                          TestLocation,
                                          TransmissionLocation,
                                          OperatorID,
                                          OperatorName,
                                          Certified,
                                          DeviceModel,
                                          SerialNum,
                                          CartridgeType,
                                          Alerted
                                      };

            // The null check is needed because List.AddRange throws on a null collection.
            var testElements = GetTestTypeElements();
            if (testElements != null)
            {
                ddar.AddRange(testElements);
            }

            return ddar.ToArray();
        }

        /// <summary>
        /// Returns abstract group 3 elements.
        /// </summary>
        /// <returns></returns>
        public virtual DataElement[] GetQCCDataElements()
        {
            // Elements for the QC code tab, with display orders 1 to 3.
            var ddar = new List<DataElement>
                                                {
                                                    QCCCode,
                                                    QCCCodeType,
                                                    QCCDescription
                                                };

            return ddar.ToArray();
        }

        #endregion

        #region data elements

        #region Group1 (general test info) elements

        public DataElement TestTime
        {
            get
            {
                // Key gives the element an identifier alongside its label, and ValueType marks the
                // value as a date. GroupNum is the literal 1 here rather than a value read from a
                // header.
                var item = new DataElement
                {
                    Key = "testTime",
                    Label = TestRecordLabelConstants.TestTime,
                    DisplayOrder = 1,
                    ValueType = "DateTime",
                    Value = _DDO.TestTime.ConvertToDateTimeString(),
                    GroupNum = 1
                };

                return item;

            }
            set
            {
                //nothing to be done
            }
        }

        public DataElement TestLocation
        {
            get
            {
                // The location goes through CommonLabelConstants.OutputLocationDisplay, while
                // TransmissionLocation below shows the raw PhysicalLocation.
                return new DataElement
                {
                    Label = TestRecordLabelConstants.Location,
                    Value = CommonLabelConstants.OutputLocationDisplay(_DDO.Location),
                    DisplayOrder = 2,
                    GroupNum = DeviceGroup.DisplayOrder
                };
            }
            set
            {
                //nothing to be done
            }
        }

        public DataElement TransmissionLocation
        {
            get
            {
                return new DataElement
                {
                    Label = TestRecordLabelConstants.TransmissionLocation,
                    Value = _DDO.PhysicalLocation,
                    DisplayOrder = 3,
                    GroupNum = DeviceGroup.DisplayOrder
                };
            }
            set
            {
                //nothing to be done
            }
        }

        public DataElement Alerted
        {
            get
            {
                var hasAlert = _DDO.HasAlert;
                // The element is built hidden whatever the alert state; only its value and style
                // change.
                var item = new DataElement
                {
                    ID = "Alert",
                    Label = TestRecordLabelConstants.Alert,
                    DisplayOrder = 5,
                    GroupNum = QCGroup.DisplayOrder,
                    Visible = false
                };
                // With an alert, the value is Yes in bold red; otherwise it is a plain No.
                if (hasAlert)
                {
                    item.Style = "style='color: red; font-weight: bold'";
                    item.Value = CommonLabelConstants.Yes;
                }
                else
                {
                    item.Value = CommonLabelConstants.No;
                }

                return item;

            }
            set
            {
                //nothing to be done
            }
        }

        #endregion

        #region Group3 (QC code tab elements)
        public DataElement QCCCode
        {
            get
            {
                // The three QCC elements show the record's stored code, code-type label and
                // description as they are, without going through the lookup table.
                return new DataElement
                {
                    Label = TestRecordLabelConstants.QualityCode,
                    Value = _DDO.QCCCode,
                    DisplayOrder = 1,
                    GroupNum = QCCGroup.DisplayOrder
                };
            }
            set
            {
                //nothing to be done
            }
        }

        public DataElement QCCCodeType
        {
            get
            {
                return new DataElement
                {
                    Label = TestRecordLabelConstants.CauseAction,
                    Value = _DDO.QCCCodeTypeLabel,
                    DisplayOrder = 2,
                    GroupNum = QCCGroup.DisplayOrder
                };
            }
            set
            {
                //nothing to be done
            }
        }

        public DataElement QCCDescription
        {
            get
            {
                return new DataElement
                {
                    Label = TestRecordLabelConstants.Description,
                    Value = _DDO.QCCDescription,
                    DisplayOrder = 3,
                    GroupNum = QCCGroup.DisplayOrder
                };
            }
            set
            {
                //nothing to be done
            }
        }


        #endregion

        #region Group2 (Opertor elements)

        public DataElement OperatorID
        {
            get
            {
                // Operator ID and name go through HTMLTagEncoder.Encode before display. The other
                // text values in this class are used as read.
                var item = new DataElement
                {
                    Label = TestRecordLabelConstants.OperatorID,
                    Value = HTMLTagEncoder.Encode(_DDO.OperatorID),
                    DisplayOrder = 1,
                    GroupNum = OperatorGroup.DisplayOrder
                };

                return item;
            }
            set
            {
                //nothing to be done
            }
        }

        public DataElement OperatorName
        {
            get
            {
                var item = new DataElement
                {
                    Key = "operatorName",
                    Label = TestRecordLabelConstants.OperatorName,
                    Value = HTMLTagEncoder.Encode(_DDO.OperatorName),
                    DisplayOrder = 2,
                    GroupNum = OperatorGroup.DisplayOrder
                };

                return item;
            }
            set
            {
                //nothing to be done
            }
        }

        public DataElement Certified
        {
            get
            {
                var item = new DataElement
                {
                    Label = OperatorLabelConst.Certifed,
                    DisplayOrder = 3,
                    GroupNum = OperatorGroup.DisplayOrder
                };

                // A missing certification is shown exactly like false, as No in bold red. Only an
                // explicit true gives a plain Yes.
                if (_DDO.OperatorCertified == null)
                {
                   
                    item.Value = CommonLabelConstants.No;
                    item.Style = "style='color: red; font-weight: bold'";
                }
                else
                {

                    if (_DDO.OperatorCertified.Value)
                    {
                        item.Value = CommonLabelConstants.Yes;
                    }
                    else
                    {
                        item.Value = CommonLabelConstants.No;
                        item.Style = "style='color: red; font-weight: bold'";
                    }
                }

                return item;
            }
            set
            {
                //nothing to be done
            }
        }

        #endregion

        #region Group3 (Device elements)

        public DataElement DeviceModel
        {
            get
            {
                return new DataElement
                {
                    Label = TestRecordLabelConstants.Device,
                    Value = _DDO.DeviceModelDescription,
                    DisplayOrder = 1,
                    GroupNum = DeviceGroup.DisplayOrder
                };
            }
            set
            {
                //nothing to be done
            }
        }

        public DataElement SerialNum
        {
            get
            {
                return new DataElement
                {
                    Label = DeviceLabelConst.DeviceSerialNo,
                    Value = _DDO.SerialID,
                    DisplayOrder = 2,
                    GroupNum = DeviceGroup.DisplayOrder
                };
            }
            set
            {
                //nothing to be done
            }
        }

        /// <summary>
        /// Virtual so that a subclass can change how the cartridge element is labelled or filled.
        /// </summary>
        public virtual DataElement CartridgeType
        {
            get
            {
                // The label switches to the reagent wording when the device model name equals one
                // of two fixed names; the comparison is case-sensitive, and any other name or null
                // gets the cartridge wording. The value is passed through LabelMgr only when
                // CartridgeTypeNameLocalizeable is true; false or null shows the stored name
                // directly.
                return new DataElement
                {
                    Label = (_DDO.DeviceModelName == "Pegasus" || _DDO.DeviceModelName == "Gemini") ?
                                TestRecordLabelConstants.ReagentType : TestRecordLabelConstants.CartridgeType,

                    Value = ((_DDO.CartridgeTypeNameLocalizeable.GetValueOrDefault() && _DDO.CartridgeTypeNameLocalizeable.HasValue) ?
                            LabelMgr.GetRuntimeLabel(_DDO.CartridgeTypeName) : _DDO.CartridgeTypeName),

                    DisplayOrder = 3,
                    GroupNum = DeviceGroup.DisplayOrder
                };
            }
            set
            {
                //nothing to be done
            }
        }

        public DataElement CartridgeLot
        {
            get
            {
                // Uses the same two-model check as CartridgeType to choose between the strip-lot
                // label and the cartridge-lot label.
                return new DataElement
                {
                    Label = ((_DDO.DeviceModelName == "Pegasus" || _DDO.DeviceModelName == "Gemini")) ?
                             TestRecordLabelConstants.StripLotNo : TestRecordLabelConstants.CartridgeLot,
                    Value = _DDO.CartridgeLotNum,
                    DisplayOrder = 4,
                    GroupNum = DeviceGroup.DisplayOrder
                };
            }
            set
            {
                //nothing to be done
            }
        }

        public DataElement CartridgeExpiredDate
        {
            get
            {
                // Hidden by default. DisplayOrder 5 places it after the cartridge lot at 4.
                var item = new DataElement
                {
                    Label = TestRecordLabelConstants.CartridgeExpiration,
                    DisplayOrder = 5,
                    Visible = false,
                    GroupNum = DeviceGroup.DisplayOrder
                };

                item.ValueType = "DateTime";
                DateTime? tempdt = null;
                if (_DDO.CartridgeExpiredDate != null)
                {
                    tempdt = _DDO.CartridgeExpiredDate.Value;
                }
                // Formatting a null DateTime? with {0:g} gives an empty string, so a missing
                // expiry shows as blank. A present value uses the current culture's general short
                // date and time pattern.
                string dtformat = string.Format("{0:g}", tempdt);
                item.Value = dtformat;

                return item;
            }
            set
            {
                //nothing to be done
            }
        }

        #region Alerts

        protected DataElement FailedQCAlert
        {
            get
            {
                // Visibility and value are decided by _ProcessAlertItem from the QCFAILED flag.
                var item = new DataElement
                {
                    Label = TestRecordConstants.FlagName_QCFailed_Label,
                    DisplayOrder = 20,
                    GroupNum = QCGroup.DisplayOrder
                };

                return _ProcessAlertItem(item, "QCFAILED");
            }
            set
            {
                //nothing to be done
            }
        }

        /// <summary>
        /// Finds the first flag whose FlagName exactly equals alertKey. Only an unacknowledged flag
        /// makes the item visible with Yes in bold red. A null flag list, no match or an
        /// acknowledged flag hides the item and leaves Value as passed in. The instance passed in
        /// is modified and returned.
        /// </summary>
        protected virtual DataElement _ProcessAlertItem(DataElement inputItem, string alertKey)
        {

            if (_DDO.TestRecordFlags!=null)
            {
                var alertItem = _DDO.TestRecordFlags.Where(c => c.FlagName == alertKey).FirstOrDefault();

                if (alertItem != null && (alertItem.Acknowledged == false))
                {
                    inputItem.Value = CommonLabelConstants.Yes;
                    inputItem.Style = "style='color: red; font-weight: bold'";
                    inputItem.Visible = true;
                    return inputItem;
                }

            }
            inputItem.Visible = false;
            return inputItem;
        }

        #endregion

        #region test record code elements

        /// <summary>
        /// Loads the QCC lookup rows once per closed type through a DataAccessor.
        /// </summary>
        private static void _LoadQCCLookupData()
        {
            if (!_QCCLookupLoaded)
            {
                var dataAccessor = new DataAccessor();
                _QCCLookupElements = dataAccessor.Load(new QCCLookupDO());
                dataAccessor.Dispose();
            }
            // The flag is set only after the load finishes. If Load throws, the flag stays false
            // and the next call tries again.
            _QCCLookupLoaded = true;
        }

        private static string _LookupQCCShortDescription(string code)
        {
            // A null code maps to an empty string. A code with no matching row is returned
            // unchanged, not in its consolidated form.
            if (code == null) return "";

            var consolidatedCode = _GetConsolidatedQCCCode(code);
            // If several rows share the consolidated code, the first one wins.
            var selectedQccLookup = _QCCLookupElements.Where(c => c.QCCCode == consolidatedCode).FirstOrDefault();

            if (selectedQccLookup == null)
            {
                return code;
            }


            // The row's Cause is itself a label key and is resolved at runtime.
            var label = LabelMgr.GetRuntimeLabel(selectedQccLookup.Cause);
            return label;
        }

        private static string _LookupQCCErrorType(string code)
        {

            if (code == null) return "";


            var consolidatedCode = _GetConsolidatedQCCCode(code);
            var selectedQccLookup = _QCCLookupElements.Where(c => c.QCCCode == consolidatedCode).FirstOrDefault();

            if (selectedQccLookup == null)
            {
                return code;
            }

            // Works the same way as the short-description lookup, but returns the runtime label of
            // the row's Type instead of its Cause.
            var enumType = LabelMgr.GetRuntimeLabel(selectedQccLookup.Type);
            return enumType;
        }

        /// <summary>
        /// Normalises a code for lookup and triggers the lazy load, so both lookup methods find
        /// _QCCLookupElements filled before they query it.
        /// </summary>
        private static string _GetConsolidatedQCCCode(string inputCode)
        {

            if (inputCode == null) return inputCode;

            _LoadQCCLookupData();
            var returnString = inputCode;


            // Codes are split on dots and hyphens, and any separator collapses the code to its
            // leading part prefixed with CODE. For example, 12.3 or 12-3 becomes CODE 12, 12. also
            // becomes CODE 12, and 12 or an empty string comes back unchanged.
            var inputStringParts = inputCode.Split('.', '-');

            if (inputStringParts.Count() > 1)
            {
                returnString = "CODE " + inputStringParts[0];
            }

            return returnString;
        }

        #endregion

        #endregion
    }
    #endregion

}
