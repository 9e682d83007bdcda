/*
 * Turns a common test record into labelled display elements for an extra data view. Each property
 * getter rebuilds its elements from the record on every read, using annotations of type ENV or
 * Other, the semicolon-separated comment, the record key, and a cartridge lot fetched from the
 * application cache. Each element carries a category, a category order, a group number and an
 * order within its category. GetDataElements joins the environment, device status and sensor code
 * lists with whatever the subclass's GetTestTypeElements returns. A subclass constructor must set
 * _DDO before any member is read, because every getter dereferences it; the setters are empty, so
 * assignments are discarded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.Utilities;

namespace Cytebex.POC.DM.TestResultsServerUIService
{
    /// <summary>
    /// Common Class for extra data view implementation
    /// </summary>
    public abstract class DFCommonExtraDataView<T> where T : CommonTestRecordDDO
    {
        /// <summary>
        /// The record every getter reads; it is set only by subclasses, and a null value makes
        /// every property throw when read.
        /// </summary>
        protected T _DDO;

        /// <summary>
        /// Subclasses return the elements specific to their test type; a null return is skipped by
        /// GetDataElements.
        /// </summary>
        protected abstract List<DataElement> GetTestTypeElements();

        /// <summary>
        /// Number of GroupNum groups the subclass reports for its elements.
        /// </summary>
        public abstract int GetGroupCount();

        /// <summary>
        /// Retrives the data elemennts from the DDO
        /// </summary>
        public virtual DataElement[] GetDataElements()
        {
            // Elements are appended in a fixed order: environment, device status, sensor code,
            // then test-type elements; a property returning null contributes nothing.
            List<DataElement> elementList = new List<DataElement>();

            if (Environment != null)
            {
                elementList.AddRange(Environment);
            }

            if (DeviceStatus != null)
            {
                elementList.AddRange(DeviceStatus);
            }

            if (SensorCode != null)
            {
                elementList.AddRange(SensorCode);
            }

            // GetTestTypeElements runs twice here, once for the null check and once for the add,
            // so its list is built twice.
            if (GetTestTypeElements() != null)
            {
                elementList.AddRange(GetTestTypeElements());
            }

            // Returns an empty array, not null, when every source is null or empty.
            return elementList.ToArray();
        }

        #region Extra Data Fields
        public List<DataElement> Environment
        {
            get
            {
                // Returns null when the record has no annotations or none of type ENV; if ENV
                // annotations exist but none is named Temperature or Pressure, an empty list is
                // returned instead.
                if (_DDO.TestAnnotations != null && _DDO.TestAnnotations.Count > 0)
                {
                    // The Type comparison is exact and case-sensitive, so an annotation typed env
                    // in lower case is not picked up.
                    List<TestAnnotationDDO> tempList = _DDO.TestAnnotations.Where(c => c.Type == "ENV").ToList();

                    if (tempList != null && tempList.Count > 0)
                    {
                        List<DataElement> elementList = new List<DataElement>();
                        DataElement element;
                        // Each matching annotation adds its own element, so two Temperature
                        // annotations produce two elements with the same display order.
                        foreach (TestAnnotationDDO temp in tempList)
                        {
                            if (temp.Name == "Temperature")
                            {
                                // A non-empty value is passed through LocalizeDecimalPoint; null
                                // or empty values are kept as they are, so the element may hold
                                // null.
                                element = new DataElement()
                                {
                                    Label = TestRecordLabelConstants.AmbientTemperature,
                                    Value = !string.IsNullOrEmpty(temp.Value) ? temp.Value.LocalizeDecimalPoint() : temp.Value,
                                    DisplayOrder = 1,
                                    GroupNum = 1,
                                    Category = "Environment",
                                    CategoryDisplayOrder = 1,
                                    CategoryLabel = TestRecordLabelConstants.Environment
                                };

                                elementList.Add(element);
                            }
                            else if (temp.Name == "Pressure")
                            {
                                element = new DataElement()
                                {
                                    Label = TestRecordLabelConstants.AmbientPressure,
                                    Value = !string.IsNullOrEmpty(temp.Value) ? temp.Value.LocalizeDecimalPoint() : temp.Value,
                                    DisplayOrder = 2,
                                    GroupNum = 1,
                                    Category = "Environment",
                                    CategoryDisplayOrder = 1,
                                    CategoryLabel = TestRecordLabelConstants.Environment
                                };

                                elementList.Add(element);
                            }
                        }
                        return elementList;
                    }
                }
                return null;
            }
            // The setter discards the value; the list is always recomputed from _DDO on the next
            // read.
            set { }
        }

        public List<DataElement> DeviceStatus
        {
            get
            {
                // Same ENV filter and null rules as Environment; these elements go into the
                // DeviceStatus category at category order 2, group 1.
                if (_DDO.TestAnnotations != null && _DDO.TestAnnotations.Count > 0)
                {
                    List<TestAnnotationDDO> tempList = _DDO.TestAnnotations.Where(c => c.Type == "ENV").ToList();

                    if (tempList != null && tempList.Count > 0)
                    {
                        List<DataElement> elementList = new List<DataElement>();
                        DataElement element;
                        // Names map to display orders 1 to 6: CLEW_Name, Voltage, PrefName,
                        // PrefGuid, mmAppName, CoreSftName; only Voltage is localized, the rest
                        // keep the raw value.
                        foreach (TestAnnotationDDO temp in tempList)
                        {
                            if (temp.Name == "CLEW_Name")
                            {
                                element = new DataElement()
                                {
                                    Label = TestRecordLabelConstants.CLEWVersion,
                                    Value = temp.Value,
                                    DisplayOrder = 1,
                                    GroupNum = 1,
                                    Category = "DeviceStatus",
                                    CategoryDisplayOrder = 2,
                                    CategoryLabel = TestRecordLabelConstants.DeviceStatus
                                };

                                elementList.Add(element);
                            }
                            else if (temp.Name == "Voltage")
                            {
                                // Voltage is shown under the BatteryCharge label, with its decimal
                                // point localized like the environment values.
                                element = new DataElement()
                                {
                                    Label = TestRecordLabelConstants.BatteryCharge,
                                    Value = !string.IsNullOrEmpty(temp.Value) ? temp.Value.LocalizeDecimalPoint() : temp.Value,
                                    DisplayOrder = 2,
                                    GroupNum = 1,
                                    Category = "DeviceStatus",
                                    CategoryDisplayOrder = 2,
                                    CategoryLabel = TestRecordLabelConstants.DeviceStatus
                                };

                                elementList.Add(element);
                            }
                            else if (temp.Name == "PrefName")
                            {
                                element = new DataElement()
                                {
                                    Label = TestRecordLabelConstants.ProfileName,
                                    Value = temp.Value,
                                    DisplayOrder = 3,
                                    GroupNum = 1,
                                    Category = "DeviceStatus",
                                    CategoryDisplayOrder = 2,
                                    CategoryLabel = TestRecordLabelConstants.DeviceStatus
                                };

                                elementList.Add(element);
                            }
                            else if (temp.Name == "PrefGuid")
                            {
                                element = new DataElement()
                                {
                                    Label = TestRecordLabelConstants.ProfileID,
                                    Value = temp.Value,
                                    DisplayOrder = 4,
                                    GroupNum = 1,
                                    Category = "DeviceStatus",
                                    CategoryDisplayOrder = 2,
                                    CategoryLabel = TestRecordLabelConstants.DeviceStatus
                                };

                                elementList.Add(element);
                            }
                            else if (temp.Name == "mmAppName")
                            {
                                element = new DataElement()
                                {
                                    Label = TestRecordLabelConstants.MMAplication,
                                    Value = temp.Value,
                                    DisplayOrder = 5,
                                    GroupNum = 1,
                                    Category = "DeviceStatus",
                                    CategoryDisplayOrder = 2,
                                    CategoryLabel = TestRecordLabelConstants.DeviceStatus
                                };

                                elementList.Add(element);
                            }
                            else if (temp.Name == "CoreSftName")
                            {
                                element = new DataElement()
                                {
                                    Label = TestRecordLabelConstants.OverallInstalledApplication,
                                    Value = temp.Value,
                                    DisplayOrder = 6,
                                    GroupNum = 1,
                                    Category = "DeviceStatus",
                                    CategoryDisplayOrder = 2,
                                    CategoryLabel = TestRecordLabelConstants.DeviceStatus
                                };

                                elementList.Add(element);
                            }
                        }

                        // Use Count
                        string[] arrRecordKey = _DDO.RecordKey.Split('_');
                        {
                            DataElement useCountElement = new DataElement()
                            {
                                Label = TestRecordLabelConstants.UseCount,
                                Value = arrRecordKey[1],
                                DisplayOrder = 7,
                                GroupNum = 1,
                                Category = "DeviceStatus",
                                CategoryDisplayOrder = 2,
                                CategoryLabel = TestRecordLabelConstants.DeviceStatus
                            };

                            elementList.Add(useCountElement);
                        }
                        return elementList;

                    }
                }
                return null;
            }
            set { }
        }

        public List<DataElement> FluidCode
        {
            get
            {
                // Returns the FluidCode ENV annotations as Cartridge elements in group 2 with
                // order 3, leaving orders 1 and 2 to ManufactureID and ProductID; the null and
                // empty-list cases follow Environment.
                if (_DDO.TestAnnotations != null && _DDO.TestAnnotations.Count > 0)
                {
                    List<TestAnnotationDDO> tempList = _DDO.TestAnnotations.Where(c => c.Type == "ENV").ToList();

                    if (tempList != null && tempList.Count > 0)
                    {
                        List<DataElement> elementList = new List<DataElement>();
                        DataElement element;
                        foreach (TestAnnotationDDO temp in tempList)
                        {
                            // Each FluidCode annotation adds one element, so duplicates give
                            // several elements at the same order.
                            if (temp.Name == "FluidCode")
                            {
                                element = new DataElement()
                                {
                                    Label = TestRecordLabelConstants.FluidCode,
                                    Value = temp.Value,
                                    DisplayOrder = 3,
                                    GroupNum = 2,
                                    Category = "Cartridge",
                                    CategoryDisplayOrder = 1,
                                    CategoryLabel = TestRecordLabelConstants.Cartridge
                                };

                                elementList.Add(element);
                            }

                        }
                        return elementList;
                    }
                }
                return null;
            }
            set { }
        }

        /// <summary>
        /// Retrieves the Sensor code
        /// </summary>
        public List<DataElement> SensorCode
        {
            get
            {
                // Same pattern for SensorCode annotations, order 4 in the Cartridge category.
                // GetDataElements adds this list itself, while FluidCode is left to
                // GetTestTypeElements.
                if (_DDO.TestAnnotations != null && _DDO.TestAnnotations.Count > 0)
                {
                    List<TestAnnotationDDO> tempList = _DDO.TestAnnotations.Where(c => c.Type == "ENV").ToList();

                    if (tempList != null && tempList.Count > 0)
                    {
                        List<DataElement> elementList = new List<DataElement>();
                        DataElement element;
                        foreach (TestAnnotationDDO temp in tempList)
                        {
                            if (temp.Name == "SensorCode")
                            {
                                element = new DataElement()
                                {
                                    Label = TestRecordLabelConstants.SensorCode,
                                    Value = temp.Value,
                                    DisplayOrder = 4,
                                    GroupNum = 2,
                                    Category = "Cartridge",
                                    CategoryDisplayOrder = 1,
                                    CategoryLabel = TestRecordLabelConstants.Cartridge
                                };

                                elementList.Add(element);
                            }
                        }
                        return elementList;
                    }
                }
                return null;
            }
            set { }
        }

        /// <summary>
        /// Retrieves the ManufactureID
        /// </summary>
        public DataElement ManufactureID
        {
            get
            {
                // Defaults to a dash when no cartridge lot is linked, that is when
                // CartridgeLotPKID is zero or negative.
                string manufactureID = "-";

                if (_DDO.CartridgeLotPKID > 0)
                {
                    // A positive key looks the lot up through the application cache singleton and
                    // takes its ManufactureID as is.
                    manufactureID = AppCacheMgr.GetInstance().GetCachedCartridgeLot(_DDO.CartridgeLotPKID).ManufactureID;
                }

                // Unlike ProductID, this getter never returns null, even when the looked-up ID is
                // empty.
                DataElement element = new DataElement()
                {
                    Label = TestRecordLabelConstants.ManufacturerID,
                    Value = manufactureID,
                    DisplayOrder = 1,
                    GroupNum = 2,
                    Category = "Cartridge",
                    CategoryDisplayOrder = 1,
                    CategoryLabel = TestRecordLabelConstants.Cartridge
                };

                return element;
            }
            set { }
        }

        /// <summary>
        /// Retrieves the Product type
        /// </summary>
        public DataElement ProductID
        {
            get
            {
                // With no linked lot the value stays a dash and an element is returned; with a lot
                // whose ProductID is null or empty the getter returns null.
                string ProductID = "-";

                if (_DDO.CartridgeLotPKID > 0)
                {
                    ProductID = AppCacheMgr.GetInstance().GetCachedCartridgeLot(_DDO.CartridgeLotPKID).ProductID;
                }

                if (!string.IsNullOrEmpty(ProductID))
                {
                    DataElement element = new DataElement()
                    {
                        Label = TestRecordLabelConstants.ProductID,
                        Value = ProductID,
                        DisplayOrder = 2,
                        GroupNum = 2,
                        Category = "Cartridge",
                        CategoryDisplayOrder = 1,
                        CategoryLabel = TestRecordLabelConstants.Cartridge
                    };

                    return element;
                }

                // A null here is skipped by the calibration view's GetTestTypeElements.
                return null;
            }
            set { }
        }

        /// <summary>
        /// Retrieves the eVAS name
        /// </summary>
        public DataElement EvasName
        {
            get
            {
                string[] splitValue = null;
                // A null or empty comment leaves splitValue null and the getter returns null.
                if (!string.IsNullOrEmpty(_DDO.Comment))
                {
                    string[] delimeter = new string[] { ";" };

                    // Splits on semicolons and drops empty parts, so a comment of Run 3;;eVAS-7;
                    // yields Run 3 and eVAS-7.
                    splitValue = _DDO.Comment.Split(delimeter, StringSplitOptions.RemoveEmptyEntries);
                }

                if (splitValue != null)
                {
                    DataElement element = null;

                    for (int i = 0; i < splitValue.Length; i++)
                    {
                        // The match is case-insensitive via ToUpper; the first part containing
                        // EVAS in any case wins, and the whole part, not just the match, becomes
                        // the value, so the example above gives eVAS-7.
                        if (splitValue[i].ToUpper().Contains("EVAS"))
                        {
                            element = new DataElement()
                            {
                                Label = TestRecordLabelConstants.eVASName,
                                Value = splitValue[i],
                                DisplayOrder = 7,
                                GroupNum = 1,
                                Category = "DeviceStatus",
                                CategoryDisplayOrder = 2,
                                CategoryLabel = TestRecordLabelConstants.DeviceStatus
                            };
                            break;
                        }
                    }

                    // Null when no part contains EVAS.
                    return element;
                }
                return null;
            }
            set { }
        }

        /// <summary>
        /// Retrieves the result ID
        /// </summary>
        public List<DataElement> ResultID
        {
            get
            {
                if (_DDO.TestAnnotations != null && _DDO.TestAnnotations.Count > 0)
                {
                    // Only Other annotations whose value is not Critical Test are considered; the
                    // getter returns null when none remain or the record has no annotations.
                    List<TestAnnotationDDO> tempList = _DDO.TestAnnotations.Where(c => c.Type == "Other" && c.Value != "Critical Test").ToList();

                    if (tempList != null && tempList.Count > 0)
                    {
                        // Starts at 0 and is incremented before use, so the result ID element gets
                        // display order 1.
                        int displayOrder = 0;
                        List<DataElement> elementList = new List<DataElement>();

                        // Only the first annotation with code APOCID is used; later ones are
                        // ignored, and with none the getter returns an empty list rather than
                        // null.
                        TestAnnotationDDO temp = tempList.Where(c => c.Code == "APOCID").FirstOrDefault();

                        if (temp != null)
                        {
                            displayOrder = displayOrder + 1;
                            DataElement element = new DataElement()
                            {
                                Label = TestRecordLabelConstants.ResultID,
                                Value = temp.Value,
                                DisplayOrder = displayOrder,
                                GroupNum = 2,
                                Category = "ExtraDataOther",
                                CategoryDisplayOrder = 2,
                                CategoryLabel = TestRecordLabelConstants.Other
                            };

                            elementList.Add(element);
                        }
                        // Holds at most one element.
                        return elementList;
                    }
                }
                return null;
            }
            set { }
        }
        #endregion
    }
}
