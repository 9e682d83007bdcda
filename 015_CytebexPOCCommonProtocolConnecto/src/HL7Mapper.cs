/*
 * Converts between HL7 segments held as XElement trees and data objects, driven by a mapping table
 * stored in Root. Root holds XMLElement nodes keyed by message name, each holding XMLElement nodes
 * keyed by segment name, and those hold the MappingItem entries. On the outgoing side, the
 * out-parameter Map reads data-object properties through reflection into MappingFields.
 * SortAndPrune appends the table's items that have no DOName to a caller's field list, sorts it,
 * builds the segment's elements and removes trailing empty ones. On the incoming side, the
 * object-returning Map copies element text into typed properties, or, with repeat set, fills list
 * properties with newly created inner objects. Root must be set before any of these calls, because
 * every table lookup starts from it.
 */
namespace Cytebex.POC.Common.ProtocolConnectors.HL7ProtocolConnector
{
    using Cytebex.POC.Common.ConnectivityServicesEx;
    using Cytebex.POC.Common.Diagnostics;
    using Cytebex.POC.DM.TemplateService;
    using Cytebex.POC.Framework;
    using TraceLog = Cytebex.POC.Framework.TraceLog;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Xml.Linq;

    /// <summary>
    /// HL7Mapper
    /// --------
    /// arguments : messageName - HL7 message name
    /// dataObject - Data Object (ex: TestItemDO) from where data is fetched to be mapped to the HL7 segment.
    /// Each mapping item in the mapping table has the following attributes:
    /// XMLElement - Actual HL7 element
    /// DOName - DataObject Name
    /// DOProperty - Property of Data Object
    /// RepeatProperty - property of a class that is repeated as a child of another class
    /// Matches the mapping item to the appropriate property in the Data Object using reflection and builds the segment by adding mapping table items one level at a time.
    /// </summary>
    public class HL7Mapper
    {
        /// <summary>
        /// Mapping table shared by every call; it stays null after the parameterless constructor
        /// until Root is assigned, and lookups then throw NullReferenceException.
        /// </summary>
        private XElement _root;

        public HL7Mapper()
        {
        }

        public HL7Mapper(XElement root)
        {
            _root = root;
        }

        public XElement Root
        {
            get { return _root; }
            set { _root = value; }
        }

        /// <summary>
        /// Appends one MappingFields per table item lacking DOName to the caller's list, so fields
        /// already in that list are kept and merged. The sorted list is then turned into elements
        /// under segment, which is changed in place and returned. loinc and snomed are compared to
        /// "TRUE" ignoring case; null counts as off.
        /// </summary>
        public XElement SortAndPrune(XElement segment, List<MappingFields> fields, string messageName, string loinc = "false", string snomed = "false")
        {
            List<XElement> mappingItems = _SearchMappingTable(segment, messageName, false);
            MappingFields field;
            foreach (XElement mappingItem in mappingItems)
            {
                field = new MappingFields();
                // XMLElement is required on every item; a missing attribute throws here, and
                // nothing in this method catches it, so the whole call fails.
                field.MappingElementName = mappingItem.Attribute("XMLElement").Value.ToString();
                // When IsChild is absent, ISChild keeps whatever MappingFields starts with; only
                // the exact text "true" sets it.
                if (mappingItem.Attributes("IsChild").Count() > 0)
                {
                    if (mappingItem.Attribute("IsChild").Value.Equals("true"))
                    {
                        field.ISChild = true;
                    }
                    else
                    {
                        field.ISChild = false;
                    }
                }
                // OBX.3.3 becomes a constant only when LOINC is on, and OBX.5.3 only when SNOMED
                // is on; otherwise they are added with no value. With loinc "false", OBX.3.3
                // becomes an empty element that pruning can remove when it is last. Every other
                // element takes its constant whenever IsConstant is exactly "true".
                if (mappingItem.Attributes("IsConstant").Count() > 0)
                {
                    if (field.MappingElementName == "OBX.3.3")
                    {
                        if (loinc != null && loinc.ToUpper() == "TRUE" && mappingItem.Attribute("IsConstant").Value.Equals("true"))
                        {
                            field.ISConstant = true;
                            // ConstantName and ConstantValue must both exist once IsConstant is
                            // "true", or the read throws.
                            field.ConstantName = mappingItem.Attribute("ConstantName").Value;
                            field.Value = mappingItem.Attribute("ConstantValue").Value;
                        }
                    }
                    else if (field.MappingElementName == "OBX.5.3")
                    {
                        if (snomed != null && snomed.ToUpper() == "TRUE" && mappingItem.Attribute("IsConstant").Value.Equals("true"))
                        {
                            field.ISConstant = true;
                            field.ConstantName = mappingItem.Attribute("ConstantName").Value;
                            field.Value = mappingItem.Attribute("ConstantValue").Value;
                        }
                    }
                    else if (mappingItem.Attribute("IsConstant").Value.Equals("true"))
                    {
                        field.ISConstant = true;
                        field.ConstantName = mappingItem.Attribute("ConstantName").Value;
                        field.Value = mappingItem.Attribute("ConstantValue").Value;
                    }
                    else
                    {
                        field.ISConstant = false;
                    }
                }
                if (mappingItem.Attributes("Index").Count() > 0)
                {
                    // A non-numeric Index throws FormatException from Convert.ToInt32 and aborts
                    // the call.
                    field.Index = Convert.ToInt32(mappingItem.Attribute("Index").Value);
                }
                fields.Add(field);
            }
            // The order comes from MappingFields' own comparison. It matters because
            // _BuildXMLSegment nests each child field under the nearest non-child field before it.
            fields.Sort();

            XElement result = _BuildXMLSegment(segment, fields);
            result = _PruneXMLSegment(result);
            return result;
        }

        /// <summary>
        /// Items whose DOName occurs in the object's type name each yield one field. Any item that
        /// throws is written to the console and skipped, so fields can end up shorter than the
        /// table. sequenceno replaces the value of OBX.1 and NTE.1.
        /// </summary>
        public void Map(XElement segment, object dataObject, string messageName, out List<MappingFields> fields, string loinc = "FALSE", string analytename = null, string snomed = "FALSE", string specimentype = null, int sequenceno = 1)
        {
            List<XElement> mappingItems = _SearchMappingTable(segment, dataObject, messageName);
            // The device model id comes only from a TestItemDO's record and is passed to the LOINC
            // lookup; for other object types it stays null.
            long? deviceModelPKId = null;
            if (dataObject is TestItemDO)
            {
                TestItemDO testItem = dataObject as TestItemDO;
                deviceModelPKId = testItem.TestRecord.DeviceModelPKID;
            }
            List<MappingFields> mappedFields = new List<MappingFields>();
            foreach (XElement mappingItem in mappingItems)
            {
                try
                {
                    MappingFields field = new MappingFields();
                    field.MappingElementName = mappingItem.Attribute("XMLElement").Value.ToString();
                    if (mappingItem.Attributes("IsChild").Count() > 0)
                    {
                        if (mappingItem.Attribute("IsChild").Value.Equals("true"))
                        {
                            field.ISChild = true;
                        }
                        else
                        {
                            field.ISChild = false;
                        }
                    }
                    if (mappingItem.Attributes("DOName").Count() > 0)
                    {
                        field.DataObjectName = mappingItem.Attribute("DOName").Value.ToString();
                    }
                    if (mappingItem.Attributes("Index").Count() > 0)
                    {
                        field.Index = Convert.ToInt32(mappingItem.Attribute("Index").Value);
                    }
                    if (mappingItem.Attributes("DOProperty").Count() > 0)
                    {
                        try
                        {
                            field.DataObjectPropertyName = mappingItem.Attribute("DOProperty").Value.ToString();
                            PropertyInfo property = dataObject.GetType().GetProperty(field.DataObjectPropertyName);
                            // A missing property or a null value leaves field.Value untouched, but
                            // the field is still localized and added below.
                            if (property != null && property.GetValue(dataObject, null) != null)
                            {
                                string propertyValue = property.GetValue(dataObject, null).ToString();
                                // Upper-casing lets callers pass "true" or "True". A null flag
                                // stays null and matches neither "TRUE" nor "FALSE".
                                if (snomed != null)
                                {
                                    snomed = snomed.ToUpper();
                                }
                                if (loinc != null)
                                {
                                    loinc = loinc.ToUpper();
                                }
                                // The branches are tried in order, so name-based cases win over
                                // type-based date formatting. Under SNOMED, OBX.5.1 gets only the
                                // SNOMED code for analytename; if analytename is null or the
                                // lookup is empty, the property value is not used.
                                if (snomed == "TRUE" && field.MappingElementName == "OBX.5.1")
                                {
                                    if (analytename != null)
                                    {
                                        string snomedCode = SnomedManager.GetSnomedCode(analytename);
                                        if (!Cytebex.POC.Framework.Extensions.IsNullOrEmpty<char>(snomedCode))
                                        {
                                            field.Value = snomedCode;
                                        }
                                    }
                                }
                                else if (messageName != "ORURQC" && field.MappingElementName == "OBX.3.1")
                                {
                                    if (analytename != null)
                                    {
                                        field.Value = "";
                                        if (loinc == "TRUE")
                                        {
                                            field.Value = LoincManager.GetLOINCCode(deviceModelPKId, analytename, specimentype);
                                        }
                                        else if (loinc != "TRUE")
                                        {
                                            field.Value = propertyValue;
                                        }
                                    }
                                }
                                else if (snomed == "FALSE" && (field.MappingElementName == "OBX.5.2" || field.MappingElementName == "OBX.5.3"))
                                {
                                    field.Value = null;
                                }
                                else if (property.PropertyType.IsGenericType && property.PropertyType.GetGenericTypeDefinition() == typeof(Nullable<>) && property.PropertyType.GetGenericArguments()[0].ToString().Equals("System.DateTime"))
                                {
                                    DateTime dateValue = (DateTime)property.GetValue(dataObject, null);
                                    field.Value = HL7MessageValidator.ConvertDateToString(dateValue);
                                }
                                else if (property.PropertyType.ToString().Equals("System.DateTime"))
                                {
                                    // A plain DateTime is wrapped in a DateTimeOffset, which takes
                                    // offset zero for UTC kinds and the local offset otherwise,
                                    // before formatting.
                                    DateTime dateValue = (DateTime)property.GetValue(dataObject);
                                    field.Value = HL7MessageValidator.ConvertDateToString(new DateTimeOffset(dateValue));
                                }
                                else if (property.PropertyType.IsGenericType && property.PropertyType.GetGenericTypeDefinition() == typeof(Nullable<>) && property.PropertyType.GetGenericArguments()[0].ToString().Equals("System.DateTimeOffset"))
                                {
                                    DateTimeOffset dateOffsetValue = (DateTimeOffset)property.GetValue(dataObject, null);
                                    field.Value = HL7MessageValidator.ConvertDateToString(dateOffsetValue);
                                }
                                else if (field.MappingElementName == "OBX.1" || field.MappingElementName == "NTE.1")
                                {
                                    field.Value = Convert.ToString(sequenceno);
                                }
                                else
                                {
                                    // Only this default path trims the text.
                                    field.Value = property.GetValue(dataObject, null).ToString().Trim();
                                }
                            }
                        }
                        catch
                        {
                            // The original error is replaced by one that names only the type. The
                            // outer catch prints it and drops this field.
                            throw new InvalidDataException(string.Format("cannot get value for {0}", dataObject.GetType().Name));
                        }
                    }
                    // Runs for every field. For TestItemDO and AnalyteDO, the value is replaced by
                    // its localized display name when one is found.
                    field.Value = _GetLocalizedAnalyteName(dataObject, field.Value);
                    mappedFields.Add(field);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }
            fields = mappedFields;
        }

        /// <summary>
        /// Copies element text into the object's properties and returns the same object. Each
        /// failing item goes to the trace log and is skipped, so the remaining properties are still
        /// set. With repeat set, list filling is done instead, and the plain property mapping is
        /// skipped.
        /// </summary>
        public object Map(XElement segment, object dataObject, string messageName, bool repeat = false)
        {
            if (repeat)
            {
                return _ParseRepeatElements(segment, dataObject, messageName, repeat);
            }
            List<XElement> mappingItems = _SearchMappingTable(segment, dataObject, messageName);
            foreach (XElement mappingItem in mappingItems)
            {
                try
                {
                    string value = string.Empty;
                    string elementName = mappingItem.Attribute("XMLElement").Value.ToString();
                    // Descendants searches the whole subtree, so the first element with this name
                    // at any depth supplies the value.
                    IEnumerable<XElement> elements = segment.Descendants(elementName).Select(el => el);
                    if (elements.Count() > 0)
                    {
                        value = _GetValue(elements.FirstOrDefault());
                        // DOProperty is required here; a missing attribute throws, the catch below
                        // logs it, and the item is skipped.
                        string propertyName = mappingItem.Attribute("DOProperty").Value;
                        PropertyInfo property = dataObject.GetType().GetProperty(propertyName);
                        if (property != null)
                        {
                            object convertedValue;
                            try
                            {
                                // Nullable targets convert to their underlying type. An empty
                                // string for a DateTime? gives null and clears the property, while
                                // an empty string for an int? makes Convert.ChangeType throw,
                                // which is rethrown as InvalidCastException and logged.
                                if (property.PropertyType.IsGenericType && property.PropertyType.GetGenericTypeDefinition() == typeof(Nullable<>))
                                {
                                    convertedValue = _ConvertValue(value, property.PropertyType.GetGenericArguments()[0]);
                                }
                                else
                                {
                                    convertedValue = _ConvertValue(value, property.PropertyType);
                                }
                            }
                            catch (Exception)
                            {
                                throw new InvalidCastException(string.Format("cannot convert string value  {0} from node {1} to {2}", value, elementName, property.PropertyType));
                            }
                            try
                            {
                                property.SetValue(dataObject, convertedValue, null);
                            }
                            catch (Exception)
                            {
                                throw new InvalidDataException(string.Format("cannot map {0}.{1} = {2}", dataObject.GetType().Name, propertyName, value));
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    _LogInfo(ex.ToString());
                }
            }
            return dataObject;
        }

        /// <summary>
        /// Returns the localized display name for analyte-bearing objects when the lookup has one,
        /// and the given name unchanged in every other case.
        /// </summary>
        private string _GetLocalizedAnalyteName(object dataObject, string itemName)
        {
            if (dataObject is TestItemDO || dataObject is AnalyteDO)
            {
                string localizedAnalyteName = TestRecordConstants.LookupLocalizedDisplayNameByAnalyteName(itemName);
                if (localizedAnalyteName == null)
                {
                    return itemName;
                }
                return localizedAnalyteName;
            }
            else
            {
                return itemName;
            }
        }

        /// <summary>
        /// Collects every descendant whose text is empty. Because an element's Value includes all
        /// descendant text, a parent with any filled child is kept. Working from last to first, an
        /// empty element is removed only when it is currently the last child. For children A="x",
        /// B="", C="", C goes first, then B becomes last and is removed too. An empty element
        /// followed by a filled sibling stays as a positional placeholder.
        /// </summary>
        private XElement _PruneXMLSegment(XElement segment)
        {
            if (segment.Elements().Count() > 0)
            {
                var nodesToRemove = (from emp in segment.Descendants() where string.IsNullOrEmpty(emp.Value) select emp).ToList();

                for (int i = (nodesToRemove.Count - 1); i >= 0; i--)
                {
                    // Names are compared, not node identity, so an empty element is also removed
                    // when the last sibling has the same name. A parent whose children were all
                    // removed earlier in the loop is checked after them and can be removed in
                    // turn.
                    var lastChild = (XElement)nodesToRemove[i].Parent.LastNode;
                    if (lastChild.Name == nodesToRemove[i].Name)
                    {
                        nodesToRemove[i].Remove();
                    }
                }
            }
            return segment;
        }

        /// <summary>
        /// Adds elements to segment in place. A non-child field is appended to the segment and
        /// becomes the current parent; a child field goes under the current parent. For [OBX.3,
        /// OBX.3.1 (child), OBX.3.2 (child), OBX.4], the result is OBX.3 holding OBX.3.1 and
        /// OBX.3.2, followed by OBX.4. A child that comes before any non-child lands directly on
        /// the segment, and empty values give empty elements for pruning.
        /// </summary>
        private XElement _BuildXMLSegment(XElement segment, List<MappingFields> fields)
        {
            XElement currentParent = segment;
            foreach (MappingFields field in fields)
            {
                XElement element = new XElement(field.MappingElementName);
                if (!string.IsNullOrEmpty(field.Value))
                {
                    element.SetValue(field.Value);
                }
                if (field.ISChild)
                {
                    currentParent.Add(element);
                }
                else
                {
                    segment.Add(element);
                    currentParent = element;
                }
            }
            return segment;
        }

        /// <summary>
        /// Date strings are matched only by their length: 8, 10, 12 or 14 characters. Any other
        /// length, such as a 19-character value with a zone suffix, returns null. ParseExact with a
        /// null provider uses the current culture and throws on non-digit text. Every other type
        /// goes through Convert.ChangeType.
        /// </summary>
        private object _ConvertValue(string value, Type convertType)
        {
            object result = null;
            if (convertType == typeof(DateTime))
            {
                if (value.Length == "yyyyMMdd".Length)
                {
                    result = DateTime.ParseExact(value, "yyyyMMdd", null);
                }
                else if (value.Length == "yyyyMMddHH".Length)
                {
                    result = DateTime.ParseExact(value, "yyyyMMddHH", null);
                }
                else if (value.Length == "yyyyMMddHHmm".Length)
                {
                    result = DateTime.ParseExact(value, "yyyyMMddHHmm", null);
                }
                else if (value.Length == "yyyyMMddHHmmss".Length)
                {
                    result = DateTime.ParseExact(value, "yyyyMMddHHmmss", null);
                }
            }
            else if (convertType == typeof(DateTimeOffset))
            {
                // The offset is the local UTC offset in hours and minutes. It reflects the current
                // moment, not the parsed date.
                TimeSpan difference = DateTimeOffset.Now.Offset;
                // Seconds of the local offset are dropped, so the offset carries hours and minutes
                // only.
                TimeSpan offset = new TimeSpan(difference.Hours, difference.Minutes, 0);
                if (value.Length == "yyyyMMdd".Length)
                {
                    result = new DateTimeOffset(DateTime.ParseExact(value, "yyyyMMdd", null), offset);
                }
                else if (value.Length == "yyyyMMddHH".Length)
                {
                    result = new DateTimeOffset(DateTime.ParseExact(value, "yyyyMMddHH", null), offset);
                }
                else if (value.Length == "yyyyMMddHHmm".Length)
                {
                    result = new DateTimeOffset(DateTime.ParseExact(value, "yyyyMMddHHmm", null), offset);
                }
                else if (value.Length == "yyyyMMddHHmmss".Length)
                {
                    DateTime.ParseExact(value, "yyyyMMddHHmmss", null);
                    result = new DateTimeOffset(DateTime.ParseExact(value, "yyyyMMddHHmmss", null), offset);
                }
            }
            else
            {
                result = Convert.ChangeType(value, convertType);
            }
            return result;
        }

        /// <summary>
        /// Picks the text to store for an element. For PID.13 and PID.14, components .6 and .7 are
        /// concatenated when both exist; for example, "555" and "1234" give "5551234". If neither
        /// that pair nor a .1 component exists, the result stays empty even though child elements
        /// exist.
        /// </summary>
        private string _GetValue(XElement element)
        {
            string value = string.Empty;
            string elementName = element.Name.LocalName;
            if (elementName == "PID.13" || elementName == "PID.14")
            {
                if (element.Descendants().Count() > 0)
                {
                    if (element.Descendants(elementName + ".6").Any() && element.Descendants(elementName + ".7").Any())
                    {
                        value = element.Element(elementName + ".6").Value.ToString() + element.Element(elementName + ".7").Value.ToString();
                    }
                    else if (element.Descendants(elementName + ".1").Any())
                    {
                        // When only .1 exists, the first .1 component's text is taken.
                        value = element.Descendants(elementName + ".1").First().Value;
                    }
                }
                else
                {
                    value = element.Value.ToString();
                }
            }
            else if (elementName == "PID.8")
            {
                // Gender words are shortened in any letter case: "female" becomes "F". Any other
                // text passes through unchanged.
                if (element.Value.ToString().ToUpper().Equals("MALE"))
                {
                    value = "M";
                }
                else if (element.Value.ToString().ToUpper().Equals("FEMALE"))
                {
                    value = "F";
                }
                else
                {
                    value = element.Value.ToString();
                }
            }
            else if (element.Descendants().Count() > 0)
            {
                // For any other element with children, only the first descendant's text is used,
                // which is the first component.
                value = element.Descendants().First().Value.ToString();
            }
            else
            {
                value = element.Value.ToString();
            }
            return value;
        }

        /// <summary>
        /// Handles items that carry a repeat attribute. RDOProperty names a list property on the
        /// object, XMLElement names the repeating element, InnerDoName names the item type, and the
        /// child MappingItems map child element names to RepeatProperty. Any failure is printed to
        /// the console and abandons that whole item, so its list property is not set.
        /// </summary>
        private object _ParseRepeatElements(XElement segment, object dataObject, string messageName, bool repeat)
        {
            List<XElement> mappingItems = _SearchMappingTable(segment, messageName, repeat);
            foreach (XElement mappingItem in mappingItems)
            {
                try
                {
                    PropertyInfo listProperty = dataObject.GetType().GetProperty(mappingItem.Attribute("RDOProperty").Value.ToString());
                    // Items without child mapping entries are skipped, and their list property is
                    // left alone.
                    if (mappingItem.Elements().Count() > 0)
                    {
                        List<XElement> repeatItems = mappingItem.Elements().ToList();
                        string elementName = mappingItem.Attribute("XMLElement").Value.ToString();
                        // Matches at any depth in the segment become list entries, in document
                        // order.
                        List<XElement> repeatElements = segment.Descendants(elementName).Select(item => item).ToList();
                        // Inner item types must live in the Cytebex.POC.Framework assembly and
                        // namespace, and are named by InnerDoName.
                        Assembly frameworkAssembly = Assembly.Load("Cytebex.POC.Framework");
                        Type listType = typeof(List<>);
                        Type innerType = frameworkAssembly.GetType("Cytebex.POC.Framework." + mappingItem.Attribute("InnerDoName").Value.ToString());
                        Type constructedListType = listType.MakeGenericType(new Type[] { innerType });
                        // The list type is known only at run time, so it is created through
                        // reflection and filled below through its Add method.
                        object list = Activator.CreateInstance(constructedListType);
                        foreach (XElement repeatElement in repeatElements)
                        {
                            try
                            {
                                object innerObject = Activator.CreateInstance(innerType);
                                List<XElement> children = repeatElement.Elements().ToList();
                                // Repeating elements with no child elements add nothing to the
                                // list.
                                if (children.Count() > 0)
                                {
                                    foreach (XElement child in children)
                                    {
                                        try
                                        {
                                            // Child elements with no matching mapping entry are
                                            // ignored; with duplicate entries, the first one wins.
                                            XElement repeatItem = repeatItems.Where(item => item.Attribute("XMLElement").Value.ToString() == child.Name.LocalName).FirstOrDefault();
                                            if (repeatItem != null)
                                            {
                                                PropertyInfo repeatProperty = innerObject.GetType().GetProperty(repeatItem.Attribute("RepeatProperty").Value.ToString());
                                                // Values are always set as strings, so
                                                // RepeatProperty must name a string property; any
                                                // other type throws, which aborts the whole item.
                                                repeatProperty.SetValue(innerObject, child.Value.ToString(), null);
                                            }
                                        }
                                        catch
                                        {
                                            throw new InvalidDataException(string.Format("cannot set value for {0} ", innerObject.GetType().Name));
                                        }
                                    }
                                    try
                                    {
                                        list.GetType().GetMethod("Add").Invoke(list, new object[] { innerObject });
                                    }
                                    catch
                                    {
                                        throw new InvalidDataException(string.Format("cannot add {0} to {1} ", innerObject.GetType().Name, list.GetType().Name));
                                    }
                                }
                            }
                            catch
                            {
                                throw new InvalidDataException(string.Format("not able to add {0} to {1} ", repeatElement.Name.LocalName, repeatElement.Value));
                            }
                        }
                        try
                        {
                            // Replaces whatever list the property held with the newly built one,
                            // even when that new list is empty.
                            listProperty.SetValue(dataObject, list, null);
                        }
                        catch
                        {
                            throw new InvalidDataException(string.Format("not able to set the list value for repeating segments {0}  {1} ", dataObject.GetType().Name, list.GetType().Name));
                        }
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }
            return dataObject;
        }

        /// <summary>
        /// Keeps items whose DOName is a substring of the object's type name, so DOName "TestItem"
        /// matches TestItemDO. Items keep their table order, and a null object gives an empty list.
        /// </summary>
        private List<XElement> _SearchMappingTable(XElement xmlSegment, object dataObject, string messageName)
        {
            XElement segment = _GetSegment(xmlSegment, messageName);
            IEnumerable<XElement> mappingItems = segment.Elements("MappingItem");
            List<XElement> result = new List<XElement>();
            foreach (XElement mappingItem in mappingItems)
            {
                XAttribute doName = mappingItem.Attribute("DOName");
                if (dataObject != null && doName != null && dataObject.GetType().Name.Contains(doName.Value))
                {
                    result.Add(mappingItem);
                }
            }
            return result;
        }

        /// <summary>
        /// With repeat set, keeps items carrying a repeat attribute of any value; otherwise keeps
        /// items with no DOName. An item with both traits appears in both sets.
        /// </summary>
        private List<XElement> _SearchMappingTable(XElement xmlSegment, string messageName, bool repeat = false)
        {
            XElement segment = _GetSegment(xmlSegment, messageName);
            List<XElement> result;
            if (repeat)
            {
                result = segment.Elements("MappingItem").Where(item => item.Attributes("repeat").Count() > 0).ToList();
            }
            else
            {
                result = segment.Elements("MappingItem").Where(item => item.Attributes("DOName").Count() == 0).ToList();
            }
            return result;
        }

        /// <summary>
        /// Finds the message node by its Name, then the segment node by the local name of the given
        /// element. An unknown message throws here. An unknown segment returns null, and the caller
        /// then throws outside its per-item try blocks, so the whole call fails.
        /// </summary>
        private XElement _GetSegment(XElement xmlSegment, string messageName)
        {
            XElement message = Root.Elements("XMLElement").Where(item => item.Attribute("Name").Value.ToString() == messageName).FirstOrDefault();
            XElement segment = message.Elements("XMLElement").Where(item => item.Attribute("Name").Value.ToString() == xmlSegment.Name.LocalName).FirstOrDefault();
            return segment;
        }

        /// <summary>
        /// Writes to the trace log under HL7_TRACE. Only the incoming Map uses it; the other paths
        /// print errors to the console.
        /// </summary>
        private void _LogInfo(string message)
        {
            TraceLog.LogInfo(ObjectName.HL7_TRACE, message);
        }
    }
}
