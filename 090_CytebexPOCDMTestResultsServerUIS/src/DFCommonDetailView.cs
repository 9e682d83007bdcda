/*
 * Supplies the rows that every test-record detail view shares, plus the template that assembles
 * them. GetDataElements lists the time, operator, device and cartridge rows in a fixed order, then
 * appends whatever the subclass's GetTestTypeElements returns. A subclass must therefore set _DDO
 * before any getter is read. Each getter builds a fresh DataElement from _DDO, and location names
 * come from the shared AppCacheMgr instance. The operator and cartridge section headers append an
 * icon label chosen from a validation code on the record. _ProcessAlertItem lets subclasses show
 * an item only while a matching unacknowledged flag exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.SQLDataAcess;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.TestResultsServerUIService
{
    /// <summary>
    /// Subclasses set _DDO in their constructor and implement GetTestTypeElements and
    /// GetGroupCount.
    /// </summary>
    public abstract class DFCommonDetailView<T>  where T:CommonTestRecordDDO
    {
        /// <summary>
        /// The record that every getter reads. It is assigned by the subclass, because this class
        /// never sets it.
        /// </summary>
        protected T _DDO;

        protected abstract List<DataElement> GetTestTypeElements();

        /// <summary>
        /// Rows come back in list order, and the group, category and display-order numbers on each
        /// element carry the layout. GetTestTypeElements is called twice, once for the null check
        /// and once for the add, so a subclass builds its list twice.
        /// </summary>
        public virtual DataElement[] GetDataElements()
        {
            List<DataElement> ret = new List<DataElement>()
            {
                this.TestTime,
                this.UploadTime,
                this.OperatorID,
                this.OperatorIDEntryMethod,
                this.OperatorName,
                this.OperatorHomeDepartment,
                this.Certified,
                this.DeviceModel,
                this.SerialNum,
                this.TestLocation,
                this.TransmissionIPAddress,
                this.CartridgeType,

            };

            if (GetTestTypeElements() != null)
            {
                ret.AddRange(GetTestTypeElements());
            }


            return ret.ToArray();
        }

        public abstract int GetGroupCount();

        #region Alert Group        
        public DataElement TestTime
        {
            get 
            {
                // TestTime and UploadTime use display orders 8 and 9 in the Alert category, so
                // alert rows added by a subclass with lower orders come first.
                DataElement testTime = new DataElement
                {
                    Key = "testTime",
                    Label = TestRecordLabelConstants.TestTime,
                    DisplayOrder = 8,
                    ValueType = "DateTime",
                    Value = DateUtilities.ConvertToDateTimeString(this._DDO.TestTime),
                    GroupNum = 1,
                    Category = "Alert",
                    CategoryDisplayOrder = 1,
                };
                return testTime;
            }
            set { }
        }

        public DataElement UploadTime
        {
            get 
            {
                // The upload time shown is the record's CreateTime.
                DataElement uploadTime = new DataElement
                {
                    Key = "UploadTime",
                    Label = TestRecordLabelConstants.UploadTime,
                    DisplayOrder = 9,
                    ValueType = "DateTime",
                    Value = DateUtilities.ConvertToDateTimeString(this._DDO.CreateTime),
                    GroupNum = 1,
                    Category = "Alert",
                    CategoryDisplayOrder = 1,
                };
                return uploadTime;
            }
            set { }
        }


        /// <summary>
        /// Renders an HTML checkbox whose checked state follows the QC record's Excluded flag. For
        /// records that are not QC records the box is rendered unchecked.
        /// </summary>
        public DataElement ExcludedFromReports
        {
            get 
            {
                string markuptext = string.Empty;
                string checkedstr = string.Empty;
                QCTestRecordDDO qcRecordDDO = null;
                if (this._DDO is QCTestRecordDDO)
                {
                    // The cast goes through object for the same reason as in the subclass: the
                    // generic T cannot be cast straight to the concrete type.
                    qcRecordDDO = ((QCTestRecordDDO)(object)this._DDO);
                }
                DataElement excludeFromReports = new DataElement
                {
                    Label = TestRecordConstants.ExcludeFromReports_Label,
                    DisplayOrder = 6,
                    GroupNum = 1,
                    Category = "QCType",
                    CategoryDisplayOrder = 3,
                    CategoryLabel = TestRecordLabelConstants.LiquidControl, 
                };
                excludeFromReports.Type = "checkbox";
                if (qcRecordDDO != null)
                {
                    // This produces the literal attribute text that is inserted into the input
                    // tag.
                    checkedstr = ((bool)qcRecordDDO.Excluded) ? "checked = 'checked'" : "";
                }
                // The whole control is carried in Markup, including the client-side click handler
                // and the chkExclude id.
                markuptext = "<input type='checkbox' onclick='QCResultEditCtrl.OnClickExclude()' id='chkExclude' " + checkedstr + ">";
                excludeFromReports.Markup = markuptext;

                return excludeFromReports;
            }
            set { }
        }
        #endregion

        #region Operator
        /// <summary>
        /// Base text for the operator section header. Most operator getters append the validation
        /// icon label to it.
        /// </summary>
        private string _operatorDefaultHeader = TestRecordLabelConstants.Operator;
        /// <summary>
        /// Maps the operator validation code: 1 gives the fail icon, 0 the pass icon, null the
        /// not-applicable icon, and any other number an empty string. Example: InvalidOperator 1
        /// makes the header the operator text followed by the fail icon label.
        /// </summary>
        private string _getOprValidationCodeIcon(int? value)
        {
            string iconStr = string.Empty;
            if (value == 1 && value != null)
            {
                iconStr = TestRecordLabelConstants.ValidationCode_Fail;
            }
            else if (value == 0 && value != null)
            {
                iconStr = TestRecordLabelConstants.ValidationCode_Pass;
            }
            else if (value == null)
            {
                iconStr = TestRecordLabelConstants.ValidationCode_NotApplicable;
            }
            return iconStr;
        }

        public DataElement OperatorID
        {
            get 
            {
                // The operator ID and operator name are HTML-encoded here. Most other values in
                // this class are passed through as they are.
                DataElement operatorID = new DataElement
                {
                    Label = TestRecordLabelConstants.OperatorID,
                    Value = HTMLTagEncoder.Encode(_DDO.OperatorID),
                    DisplayOrder = 1,
                    GroupNum = 2,
                    Category = "Operator",
                    CategoryDisplayOrder = 1,
                    CategoryLabel = _operatorDefaultHeader+_getOprValidationCodeIcon(_DDO.InvalidOperator),
                };
                return operatorID;
            }
            set { }
        }

        protected DataElement OperatorIDEntryMethod
        {
            get 
            {
                string inputMethod = string.Empty;
                // The codes SCN and MAN become the scanned and manual labels. Any other code,
                // including null or empty, is passed to TestCommonUtils.DashNullOrEmpty. This
                // row's header is the plain operator text with no icon.
                if ( this._DDO.OperatorDataInputType == "SCN" )
                {
                    inputMethod = FilterLabelConstant.Scanned_Label;
                }
                else if (this._DDO.OperatorDataInputType == "MAN")
                {
                    inputMethod = FilterLabelConstant.Manual_Label;
                }
                else
                {
                    inputMethod = TestCommonUtils.DashNullOrEmpty(this._DDO.OperatorDataInputType);
                }

                DataElement operatorIDEntryMethod = new DataElement
                {
                    Label = FilterLabelConstant.OperatorIDEntryMethod_Label,
                    Value = inputMethod,
                    DisplayOrder = 2,
                    GroupNum = 2,
                    Category = "Operator",
                    CategoryDisplayOrder = 1,
                    CategoryLabel = TestRecordLabelConstants.Operator,
                };
                return operatorIDEntryMethod;
            }
            set { }
        }

        public DataElement OperatorName
        {
            get
            {
                DataElement operatorName = new DataElement
                {
                    Key = "operatorName",
                    Label = TestRecordLabelConstants.OperatorName,
                    Value = HTMLTagEncoder.Encode(_DDO.OperatorName),
                    DisplayOrder = 3,
                    GroupNum = 2,
                    Category = "Operator",
                    CategoryDisplayOrder = 1,
                    CategoryLabel = _operatorDefaultHeader + _getOprValidationCodeIcon(_DDO.InvalidOperator),
                };
                return operatorName;
            }
            set { }
        }

        public DataElement OperatorHomeDepartment
        {
            get 
            {
                // Stays "-" when the operator has no home location key, and in that case it is not
                // passed through OutputLocationDisplay.
                string operatorHomeDepartment = "-";
                CachedLocationDTO locDTO, parDTO;

                if (_DDO.OperatorHomeLocationPKID != null)
                {
                    locDTO = AppCacheMgr.GetInstance().GetCachedLocation(Convert.ToInt64(_DDO.OperatorHomeLocationPKID));
                    // Dept and Facility locations give their own name. A Ward gives its parent's
                    // name, found by a second cache lookup. Any other type keeps "-". Example: a
                    // Ward under a Dept shows the Dept's name.
                    if (locDTO.LocationTypeName == "Dept" || locDTO.LocationTypeName == "Facility")
                    {
                        operatorHomeDepartment = locDTO.Name;
                    }
                    else if (locDTO.LocationTypeName == "Ward")
                    {
                        parDTO = AppCacheMgr.GetInstance().GetCachedLocation(Convert.ToInt64(locDTO.LocationParentPKID));
                        operatorHomeDepartment = parDTO.Name;
                    }
                    // This runs whenever a key was present, so a "-" kept for another location
                    // type is also passed through OutputLocationDisplay.
                    operatorHomeDepartment = CommonLabelConstants.OutputLocationDisplay(operatorHomeDepartment);
                }

                DataElement home = new DataElement
                {
                    Key = "operatorHomeDepartment",
                    Label = TestRecordLabelConstants.HomeDepartment,
                    Value = operatorHomeDepartment,
                    DisplayOrder = 4,
                    GroupNum = 2,
                    Category = "Operator",
                    CategoryDisplayOrder = 1,
                    CategoryLabel = _operatorDefaultHeader + _getOprValidationCodeIcon(_DDO.InvalidOperator),
                };
                return home;
            }
            set { }
        }    

        public DataElement Certified
        {
            get
            {
                DataElement certified = new DataElement
                {                    
                    Label = OperatorLabelConst.Certifed,
                    DisplayOrder = 6,
                    GroupNum = 2,
                    Category = "Operator",
                    CategoryDisplayOrder = 1,
                    CategoryLabel = _operatorDefaultHeader + _getOprValidationCodeIcon(_DDO.InvalidOperator),
                };
                // Reads the same InvalidOperator code as the header icon: 0 is Yes, 1 is No in
                // bold red, and null is "-". Any other number leaves Value unset.
                if (_DDO.InvalidOperator == 0 && _DDO.InvalidOperator != null)
                {
                    certified.Value = CommonLabelConstants.Yes;
                }
                else if (_DDO.InvalidOperator == 1 && _DDO.InvalidOperator != null)
                {
                    certified.Value = CommonLabelConstants.No;
                    certified.Style = "style='color: red; font-weight: bold'";
                }
                else if (_DDO.InvalidOperator == null)
                {
                    certified.Value = "-";
                }
                return certified;
            }
            set { }
        }
        #endregion

        #region Device
        public DataElement DeviceModel
        {
            get 
            {
                // Device rows sit in group 3 with category order 1, ahead of the LIS rows that the
                // calibration-verification view adds with order 2.
                DataElement model = new DataElement
                {
                    Label = TestRecordLabelConstants.Device,
                    Value = _DDO.DeviceModelDescription,
                    DisplayOrder = 1,
                    GroupNum = 3,
                    Category = "Device",
                    CategoryDisplayOrder = 1,
                    CategoryLabel = TestRecordLabelConstants.Device
                };
                return model;
            }
            set { }
        }

        public DataElement SerialNum
        {
            get 
            {
                DataElement serialNum = new DataElement
                {
                    Label = DeviceLabelConst.DeviceSerialNo,
                    Value = _DDO.SerialID,
                    DisplayOrder = 2,
                    GroupNum = 3,
                    Category = "Device",
                    CategoryDisplayOrder = 1,
                    CategoryLabel = TestRecordLabelConstants.Device
                };
                return serialNum;
            }
            set { }
        }

        public DataElement DeviceLocation
        {
            get
            {
                string locationName = "-";
                CachedLocationDTO locationDTO;

                // Looks up the device's assigned location by DeviceLocationPKID and shows the name
                // without OutputLocationDisplay formatting.
                locationDTO = AppCacheMgr.GetInstance().GetCachedLocation(Convert.ToInt64(_DDO.DeviceLocationPKID));
                locationName = locationDTO.Name;

                DataElement deviceLocation = new DataElement
                {
                    Label = TestRecordLabelConstants.AssignedLocation,
                    Value = locationName,
                    DisplayOrder = 3,
                    GroupNum = 3,
                    Category = "Device",
                    CategoryDisplayOrder = 1,
                    CategoryLabel = TestRecordLabelConstants.Device,
                };
                return deviceLocation;
            }
            set { }
        }

        public DataElement TestLocation
        {
            get 
            {
                string locationName = "-";
                CachedLocationDTO locationDTO;

                // The test location comes from the record's LocationPKID. Its cached name is
                // formatted with OutputLocationDisplay.
                locationDTO = AppCacheMgr.GetInstance().GetCachedLocation(
                                                Convert.ToInt64(_DDO.LocationPKID));
                locationName = CommonLabelConstants.OutputLocationDisplay(locationDTO.Name);

                DataElement deviceLocation = new DataElement 
                {
                    Label = TestRecordLabelConstants.AssignedLocation,
                    Value = locationName,
                    DisplayOrder = 3,
                    GroupNum = 3,
                    Category = "Device",
                    CategoryDisplayOrder = 1,
                    CategoryLabel = TestRecordLabelConstants.Device,
                };
                return deviceLocation;
            }
            set { }
        }

        public DataElement TransmissionIPAddress
        {
            get
            {
                // The transmission IP address row takes its value from the record's
                // PhysicalLocation field.
                DataElement ip = new DataElement
                {
                    Label = TestRecordLabelConstants.TransmissionIPAddress,
                    Value = _DDO.PhysicalLocation,
                    DisplayOrder = 4,
                    GroupNum = 3,
                    Category = "Device",
                    CategoryDisplayOrder = 1,
                    CategoryLabel = TestRecordLabelConstants.Device,
                };
                return ip;
            }
            set { }
        }
        #endregion

        #region Cartridge
        /// <summary>
        /// Base text for the cartridge section header. Each cartridge getter appends the reagent
        /// validation icon label to it.
        /// </summary>
        private string _cartridgeDefaultHeader = TestRecordLabelConstants.Cartridge;
        /// <summary>
        /// Reads its code the other way round from the operator mapping: 0 gives the cartridge fail
        /// icon, 1 the pass icon, null the not-applicable icon, and any other number nothing.
        /// Example: ReagentValidated 1 yields the cartridge header followed by the cartridge pass
        /// icon label.
        /// </summary>
        private string _getCarValidationCodeIcon(int? value)
        {
            string iconStr = string.Empty;
            if (value == 0 && value != null)
            {
                iconStr = TestRecordLabelConstants.ValidationCode_Fail_Cartridge;
            }
            else if (value == 1 && value != null)
            {
                iconStr = TestRecordLabelConstants.ValidationCode_Pass_Cartridge;
            }
            else if (value == null)
            {
                iconStr = TestRecordLabelConstants.ValidationCode_NotApplicable;
            }
            return iconStr;
        }

        public virtual DataElement CartridgeType
        {
            get
            {
                // For the two device model names checked here, the label becomes reagent type
                // instead of cartridge type. The type name goes through the runtime label lookup
                // only when CartridgeTypeNameLocalizeable is true; otherwise it is shown as
                // stored.
                DataElement cartridgeType = new DataElement
                {
                    Label = (this._DDO.DeviceModelName == "Pegasus" || this._DDO.DeviceModelName == "Gemini") ?
                            TestRecordLabelConstants.ReagentType : TestRecordLabelConstants.CartridgeType,
                    Value = (_DDO.CartridgeTypeNameLocalizeable == true)? LabelMgr.GetRuntimeLabel(_DDO.CartridgeTypeName) : _DDO.CartridgeTypeName,
                    DisplayOrder = 1,
                    GroupNum = 2,
                    Category = "Cartridge",
                    CategoryDisplayOrder = 2,
                    CategoryLabel = _cartridgeDefaultHeader+_getCarValidationCodeIcon(_DDO.ReagentValidated)
                };
                return cartridgeType;
            }
            set { }
        }

        public DataElement CartridgeLot
        {
            get
            {
                // The same model-name test switches the label to the strip lot number text.
                DataElement lotNum = new DataElement
                {
                    Label = (this._DDO.DeviceModelName == "Pegasus" || this._DDO.DeviceModelName == "Gemini") ?
                            TestRecordLabelConstants.StripLotNo : TestRecordLabelConstants.CartridgeLot,
                    Value = _DDO.CartridgeLotNum,
                    DisplayOrder = 2,
                    GroupNum = 2,
                    Category = "Cartridge",
                    CategoryDisplayOrder = 2,
                    CategoryLabel = _cartridgeDefaultHeader+_getCarValidationCodeIcon(_DDO.ReagentValidated)
                };
                return lotNum;
            }
            set { }
        }

        public DataElement CartridgeExpirationDate
        {
            get
            {
                // A missing cartridge expiry date shows "-", and a present one is formatted as a
                // date only.
                DataElement expireDate = new DataElement
                {
                    Label = TestRecordLabelConstants.ManufacturerExpirationDate,
                    ValueType = "Date",
                    Value = (!_DDO.CartridgeExpiredDate.HasValue) ? "-" : DateUtilities.ConvertToDateString(_DDO.CartridgeExpiredDate),
                    DisplayOrder = 3,
                    GroupNum = 2,
                    Category = "Cartridge",
                    CategoryDisplayOrder = 2,
                    CategoryLabel = _cartridgeDefaultHeader + _getCarValidationCodeIcon(_DDO.ReagentValidated)
                };
                return expireDate;
            }
            set { }
        }

        public DataElement RMTempExpirationDate
        {
            get
            {
                // The room-temperature expiry follows the same rule: "-" when absent, a date-only
                // string otherwise.
                DataElement expireDate = new DataElement
                {
                    Label = TestRecordLabelConstants.RoomTemperatureExpirationDate,
                    ValueType = "Date",
                    Value = (!_DDO.RMTempExpiredDate.HasValue) ? "-" : DateUtilities.ConvertToDateString(_DDO.RMTempExpiredDate),
                    DisplayOrder = 4,
                    GroupNum = 2,
                    Category = "Cartridge",
                    CategoryDisplayOrder = 2,
                    CategoryLabel = _cartridgeDefaultHeader + _getCarValidationCodeIcon(_DDO.ReagentValidated)
                };
                return expireDate;
            }
            set { }
        }
        #endregion

        #region  Utilities

        /// <summary>
        /// Finds the first flag whose FlagName equals alertKey. When it exists and is
        /// unacknowledged, the item gets val, a bold red style and becomes visible. When there is
        /// no flag list, no match, or the match is acknowledged, the item is hidden and its value
        /// left as it was. The object passed in is changed and returned.
        /// </summary>
        protected virtual DataElement _ProcessAlertItem(DataElement inputItem, string alertKey, string val)
        {
            if (_DDO.TestRecordFlags != null)
            {
                TestRecordFlagDDO trFlag = _DDO.TestRecordFlags.Where(c => c.FlagName == alertKey).FirstOrDefault();
                if (trFlag != null && trFlag.Acknowledged == false)
                {
                    inputItem.Value = val;
                    inputItem.Style = "style='color: red; font-weight: bold'";
                    inputItem.Visible = true;
                    return inputItem;
                }
            }
            inputItem.Visible = false;
            return inputItem;
        }
        #endregion
    }
}
