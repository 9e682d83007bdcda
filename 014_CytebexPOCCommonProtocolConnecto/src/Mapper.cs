using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Cytebex.POC.Common.ConnectivityServicesEx;
using Cytebex.POC.Common.Diagnostics;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.ProtocolConnectors.ASTMProtocolConnector
{
    /// <summary>
    /// Maps LIS2 record fields to data object properties both ways, driven by the mapping table
    /// (ASTMMappingTable.xml): each MappingItem names a field or component of a record
    /// (XMLElement "P.6" or "P.6.1", the record type followed by the field and component numbers
    /// from 1), the data object type (DOName) and its property (DOProperty). IsDate="true" takes
    /// DateFormat instead of DateTimeFormat; Coding="LOINC" or "SNOMED" marks an item that is only
    /// built when that coding is on, and carries the code of the property's value.
    /// </summary>
    internal class Mapper
    {
        private readonly List<XElement> _mappingItems;

        public Mapper(string mappingFile)
        {
            _mappingItems = XElement.Load(mappingFile).Elements("MappingItem").ToList();
            DateFormat = "yyyyMMdd";
            DateTimeFormat = "yyyyMMddHHmmss";
            ComponentDelimiter = "^";
        }

        public string DateFormat { get; set; }

        public string DateTimeFormat { get; set; }

        /// <summary>
        /// Joins the components of a field mapped as a whole, and splits such a value again when a
        /// record is built.
        /// </summary>
        public string ComponentDelimiter { get; set; }

        /// <summary>
        /// Sets the properties of the data object from the fields of a parsed record element (as
        /// ASTMLis2ToXMLConverter makes it). Empty fields and values that do not convert are left
        /// unset.
        /// </summary>
        public void Map(XElement record, object dataObject)
        {
            if (record == null || dataObject == null)
            {
                return;
            }

            foreach (XElement item in _GetItems(dataObject, record.Name.LocalName, false))
            {
                string elementName = item.Attribute("XMLElement").Value;
                string value = _ReadValue(record, elementName);
                if (string.IsNullOrEmpty(value))
                {
                    continue;
                }

                PropertyInfo property = _GetProperty(dataObject, item.Attribute("DOProperty").Value);
                if (property == null || !property.CanWrite)
                {
                    continue;
                }

                object converted;
                if (_TryConvert(value, property.PropertyType, _IsDate(item), out converted))
                {
                    property.SetValue(dataObject, converted, null);
                }
                else
                {
                    TraceLog.LogWarning(ObjectName.ASTM_TRACE, string.Format("ASTM field {0} value '{1}' does not fit {2}.{3}.", elementName, value, dataObject.GetType().Name, property.Name));
                }
            }
        }

        /// <summary>
        /// Adds the fields of a record (element, e.g. "O") that the data object's properties fill to
        /// the field elements being built: a field element "O.3", or a component "O.3.1" inside
        /// it. A field already filled by an earlier data object keeps its value.
        /// </summary>
        public void Map(object dataObject, XElement record, List<XElement> elements, bool loincSupport, bool snomedSupport, string specimenType)
        {
            if (dataObject == null || record == null)
            {
                return;
            }

            foreach (XElement item in _GetItems(dataObject, record.Name.LocalName, true))
            {
                string coding = item.Attribute("Coding") != null ? item.Attribute("Coding").Value : null;
                if ((coding == "LOINC" && !loincSupport) || (coding == "SNOMED" && !snomedSupport))
                {
                    continue;
                }

                PropertyInfo property = _GetProperty(dataObject, item.Attribute("DOProperty").Value);
                if (property == null)
                {
                    continue;
                }

                string value = _FormatValue(property.GetValue(dataObject, null), _IsDate(item));
                if (coding == "LOINC" && !string.IsNullOrEmpty(value))
                {
                    value = LoincManager.GetLOINCCode(_GetDeviceModelPKID(dataObject), value, specimenType);
                }
                else if (coding == "SNOMED" && !string.IsNullOrEmpty(value))
                {
                    value = SnomedManager.GetSnomedCode(value);
                }

                if (string.IsNullOrEmpty(value))
                {
                    continue;
                }

                _WriteValue(elements, item.Attribute("XMLElement").Value, value);
            }
        }

        private IEnumerable<XElement> _GetItems(object dataObject, string recordType, bool building)
        {
            string typeName = dataObject.GetType().Name;
            string prefix = recordType + ".";

            return _mappingItems.Where(item =>
                item.Attribute("DOName") != null && item.Attribute("DOName").Value == typeName
                && item.Attribute("DOProperty") != null && item.Attribute("XMLElement") != null
                && item.Attribute("XMLElement").Value.StartsWith(prefix, StringComparison.Ordinal)
                && (building || item.Attribute("Coding") == null));
        }

        /// <summary>
        /// The public property of that name; where a class hides a base property of the same
        /// name, its own one.
        /// </summary>
        private static PropertyInfo _GetProperty(object dataObject, string name)
        {
            return dataObject.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                             .Where(property => property.Name == name)
                             .OrderByDescending(property => _Depth(property.DeclaringType))
                             .FirstOrDefault();
        }

        private static int _Depth(Type type)
        {
            int depth = 0;
            for (; type != null; type = type.BaseType)
            {
                depth++;
            }

            return depth;
        }

        private static bool _IsDate(XElement item)
        {
            return item.Attribute("IsDate") != null && item.Attribute("IsDate").Value == "true";
        }

        private static string _FieldName(string elementName)
        {
            string[] parts = elementName.Split('.');
            return parts[0] + "." + parts[1];
        }

        private string _ReadValue(XElement record, string elementName)
        {
            XElement field = record.Elements(_FieldName(elementName)).FirstOrDefault();
            if (field == null)
            {
                return null;
            }

            if (elementName.Split('.').Length > 2)
            {
                XElement component = field.Elements(elementName).FirstOrDefault();
                return component != null ? component.Value : null;
            }

            // A field mapped as a whole keeps its components joined.
            return field.HasElements
                ? string.Join(ComponentDelimiter, field.Elements().Select(component => component.Value))
                : field.Value;
        }

        private void _WriteValue(List<XElement> elements, string elementName, string value)
        {
            string fieldName = _FieldName(elementName);
            XElement field = elements.FirstOrDefault(element => element.Name.LocalName == fieldName);
            if (field == null)
            {
                field = new XElement(fieldName);
                elements.Add(field);
            }

            if (elementName.Split('.').Length > 2)
            {
                XElement component = field.Elements(elementName).FirstOrDefault();
                if (component == null)
                {
                    field.Add(new XElement(elementName, value));
                }
                else if (component.Value.Length == 0)
                {
                    component.Value = value;
                }
            }
            else if (!field.HasElements && field.Value.Length == 0)
            {
                string[] components = value.Split(new[] { ComponentDelimiter }, StringSplitOptions.None);
                if (components.Length > 1)
                {
                    for (int index = 0; index < components.Length; index++)
                    {
                        field.Add(new XElement(fieldName + "." + (index + 1), components[index]));
                    }
                }
                else
                {
                    field.Value = value;
                }
            }
        }

        private string _FormatValue(object value, bool isDate)
        {
            if (value == null)
            {
                return null;
            }

            if (value is DateTime)
            {
                return ((DateTime)value).ToString(isDate ? DateFormat : DateTimeFormat, CultureInfo.InvariantCulture);
            }

            if (value is DateTimeOffset)
            {
                return ((DateTimeOffset)value).ToString(isDate ? DateFormat : DateTimeFormat, CultureInfo.InvariantCulture);
            }

            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        private bool _TryConvert(string value, Type propertyType, bool isDate, out object converted)
        {
            converted = null;
            Type type = Nullable.GetUnderlyingType(propertyType) ?? propertyType;

            if (type == typeof(string))
            {
                converted = value;
                return true;
            }

            if (type == typeof(DateTime) || type == typeof(DateTimeOffset))
            {
                // A date-time field may come as a date alone, and the other way round.
                DateTime dateTime;
                if (!DateTime.TryParseExact(value, new[] { isDate ? DateFormat : DateTimeFormat, DateTimeFormat, DateFormat },
                                            CultureInfo.InvariantCulture, DateTimeStyles.None, out dateTime))
                {
                    return false;
                }

                converted = type == typeof(DateTime) ? (object)dateTime : new DateTimeOffset(dateTime);
                return true;
            }

            if (type == typeof(bool))
            {
                converted = value == "1" || value.Equals("Y", StringComparison.OrdinalIgnoreCase) || value.Equals("true", StringComparison.OrdinalIgnoreCase);
                return true;
            }

            try
            {
                converted = type.IsEnum ? Enum.Parse(type, value, true) : Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static long? _GetDeviceModelPKID(object dataObject)
        {
            var analyte = dataObject as AnalyteDO;
            if (analyte != null && analyte.Device != null)
            {
                return analyte.Device.DeviceModelPKID;
            }

            var testRecord = dataObject as TestRecordDO;
            return testRecord != null && testRecord.Device != null ? testRecord.Device.DeviceModelPKID : null;
        }

        /// <summary>
        /// Orders field and component elements by their numbers ("R.10" after "R.9"), ascending or
        /// descending.
        /// </summary>
        public class XmlElementComparer : IComparer<XElement>
        {
            private readonly bool _ascending;

            public XmlElementComparer(bool ascending)
            {
                _ascending = ascending;
            }

            public int Compare(XElement x, XElement y)
            {
                int[] left = _Numbers(x.Name.LocalName);
                int[] right = _Numbers(y.Name.LocalName);

                int result = 0;
                for (int index = 0; index < Math.Max(left.Length, right.Length) && result == 0; index++)
                {
                    int leftNumber = index < left.Length ? left[index] : -1;
                    int rightNumber = index < right.Length ? right[index] : -1;
                    result = leftNumber.CompareTo(rightNumber);
                }

                return _ascending ? result : -result;
            }

            private static int[] _Numbers(string name)
            {
                return name.Split('.').Skip(1).Select(part =>
                {
                    int number;
                    return int.TryParse(part, out number) ? number : 0;
                }).ToArray();
            }
        }
    }
}
