/*
 * Presents one device record as a two-column detail panel of label/value cells. Each property
 * getter builds a fresh DataElement from the wrapped record every time it is read, so the cells
 * always reflect the current record, and its setter ignores any assignment. GetDataElements
 * gathers these cells into an array. It adds the three update-time rows only when their getters
 * return an element, which happens only for one device model name and, for the lot row, only when
 * a system configuration flag is on.
 */
using System;
using System.Collections.Generic;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.AppCacheMgmt;

namespace Cytebex.POC.DM.DeviceServerUIService
{
    /// <summary>
    /// Wraps a single DeviceDO; every cell is computed from it on demand.
    /// </summary>
    public class DeviceDetailView
    {
        /// <summary>
        /// Set only by the constructor; a null record makes every getter throw when it dereferences
        /// it.
        /// </summary>
        private DeviceDO _record;

        public DeviceDetailView( DeviceDO rec )
        {
            _record = rec;
        }

        /// <summary>
        /// Matches the two GroupNum values (1 and 2) that the cells below assign.
        /// </summary>
        public int GetGroupCount()
        {
            return 2;
        }

        /// <summary>
        /// Always includes the seven fixed cells (DisplayOrder 1 to 7). The three optional rows
        /// follow, giving five to ten elements.
        /// </summary>
        public virtual DataElement[] GetDataElements()
        {
            List<DataElement> deList = new List<DataElement>() { 
                DeviceName,
                DeviceModel,
                SerialNum,
                IPAddress,
                Location,
                TestCount,                                
                LastDownloadLocation };

            // Each optional getter is read twice, once in its test and once in the Add, so it
            // builds two elements; only the second is kept.
            if ( null != PatientUpdateTime )
                deList.Add( PatientUpdateTime );
            if (null != OperatorUpdateTime)
                deList.Add(OperatorUpdateTime);
            if (null != LotUpdateTime)
                deList.Add(LotUpdateTime);

            return deList.ToArray();
        }

        // Column 1, Row 1
        public DataElement DeviceName
        {
            get
            {
                return new DataElement()
                {
                    Label = DeviceLabelConst.Name,
                    Value = _record.Name,
                    DisplayOrder = 1,
                    GroupNum = 1
                };
            }
            set { }
        }

        // Column 1, Row 2
        public DataElement DeviceModel
        {
            get
            {
                return new DataElement()
                {
                    Label = DeviceLabelConst.Model,
                    Value = _record.DeviceModel.Description,
                    DisplayOrder = 2,
                    GroupNum = 1                
                };
            }
            set { }
        }

        // Column 1, Row 3
        public DataElement SerialNum
        {
            get
            {
                return new DataElement()
                {
                    Label = DeviceLabelConst.DeviceSerialNo,
                    Value = string.IsNullOrEmpty(_record.SerialID) ? "-" : _record.SerialID,
                    DisplayOrder = 3,
                    GroupNum = 1                
                };
            }
            set { }
        }

        // Column 1, Row 4
        public DataElement IPAddress
        {
            get
            {
                return new DataElement()
                {
                    Label = DeviceLabelConst.IPAddress,
                    Value = string.IsNullOrEmpty(_record.ComputerName) ? "-" : _record.ComputerName,
                    DisplayOrder = 4,
                    GroupNum = 1                
                };
            }
            set { }
        }

        // Column 1, Row 5
        public DataElement Location
        {
            get
            {
                // The location name goes through OutputLocationDisplay twice, once for the plain
                // Value and once at the start of Markup. The markup adds an icon whose click runs
                // a client-side handler that opens a location tree in the div that follows.
                return new DataElement()
                {
                    Label = DeviceLabelConst.Location,
                    Value = CommonLabelConstants.OutputLocationDisplay(_record.Location.Name),
                    DisplayOrder = 5,
                    GroupNum = 1,
                    Markup = CommonLabelConstants.OutputLocationDisplay(_record.Location.Name) + "&nbsp;" 
                                + "<img src='images/dmicons/assign-location.png' title='" + DeviceLabelConst.AssignLocation + "' class='DevicePanelLoc' onclick='MiscellaneousTab.onClickLoc(this, event)'>"
                                + "<div id='DevicePanelLocTree'></div></td>"
                };
            }
            set { }
        }


        // Column 2, Row 1
        public DataElement TestCount
        {
            get
            {
                return new DataElement()
                {
                    Label = DeviceLabelConst.TestCount,
                    Value = _record.DeviceTestCount.ToString(),
                    DisplayOrder = 6,
                    GroupNum = 2                
                };
            }
            set { }
        }

        // Column 2, Row 2
        public DataElement LastDownloadLocation
        {
            get
            {
                return new DataElement()
                {
                    Label = DeviceLabelConst.LastDownloadLocation,
                    Value = _record.LastDownloadLocation != null ? CommonLabelConstants.OutputLocationDisplay(_record.LastDownloadLocation .Name) : "-",
                    DisplayOrder = 7,
                    GroupNum = 2                               
                };
            }
            set { }
        }

        // Column 2, Row 3
        public DataElement PatientUpdateTime
        {
            get
            {
                // Only this exact model name produces the row; any other model yields null, which
                // GetDataElements leaves out.
                if ( _record.DeviceModel.Name == "i-STAT500" )
                {
                    return new DataElement()
                    {
                        Label = DeviceLabelConst.PatientUpdateTime,
                        ValueType = "DateTime",
                        Value = _record.PatientUpdateTime.HasValue ? DateUtilities.ConvertToDateTimeString(_record.PatientUpdateTime) : "-",
                        DisplayOrder = 8,
                        GroupNum = 2                
                    };

                }
                else
                    return null;
                
            }
            set { }
        }

        // Column 2, Row 4
        public DataElement OperatorUpdateTime
        {
            get
            {
                if ( _record.DeviceModel.Name == "i-STAT500" )
                {
                    return new DataElement()
                    {
                        Label = DeviceLabelConst.OperatorUpdateTime,
                        ValueType = "DateTime",
                        Value = _record.OperatorUpdateTime.HasValue ? DateUtilities.ConvertToDateTimeString(_record.OperatorUpdateTime) : "-",
                        DisplayOrder = 9,
                        GroupNum = 2                
                    };

                }
                else
                    return null;
            }
            set { }
        }

        // Column 2, Row 5
        public DataElement LotUpdateTime
        {
            get
            {
                if (_record.DeviceModel.Name == "i-STAT500")
                {
                    // The setting is read from the application cache on every call, so a change to
                    // it takes effect the next time the panel is built.
                    object lotCachedValue = AppCacheMgr.GetInstance().GetSysConfigItemValue("CartridgeLotQCEnabled");
                    // The row is hidden when the setting is missing, blank or "0". Any other
                    // value, such as "1", shows it.
                    if (null == lotCachedValue || string.IsNullOrEmpty(lotCachedValue.ToString()) || lotCachedValue.ToString() == "0")
                        return null;

                    return new DataElement()
                    {
                        Label = DeviceLabelConst.ReagentLotUpdateTime,
                        ValueType = "DateTime",
                        Value = _record.LotListUpdateTime.HasValue ? DateUtilities.ConvertToDateTimeString(_record.LotListUpdateTime) : "-",
                        DisplayOrder = 10,
                        GroupNum = 2
                    };

                }
                else
                    return null;
            }
            set { }
        }

    }
}
