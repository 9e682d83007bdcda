/*
 * Turns one ASTM record that is already split into fields into a typed record object, using an XML
 * mapping table. Map finds the XMLElement whose Name equals the record type and creates the class
 * named by its DOName. MapProperties then copies each MappingItem's field, found by its 1-based
 * position, into the public property it names. Fields flagged as repeating or multi-component are
 * split again with the message's delimiters, and their SubItem elements are applied recursively
 * onto the same object. Every lookup reads Root at call time, so replacing Root changes the
 * mapping used by later calls.
 */
using Cytebex.POC.Common.Diagnostics;
using Cytebex.POC.Common.Utilities.Logger;
using Cytebex.POC.Framework;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace Cytebex.POC.Common.ASTMDeviceBaseConnector
{
    public class ASTMMapper
    {
        /// <summary>
        /// the dependent file
        /// </summary>
        private XElement _root;

        /// <summary>
        /// Device logger that receives the ASTM200 error entries for property lookups and field
        /// conversion failures.
        /// </summary>
        public DMLogger Logger { get; set; }

        /// <summary>
        /// Both values are stored as given; the root must be the MappingTable element, because
        /// GetSegment looks for XMLElement children directly under it.
        /// </summary>
        public ASTMMapper(XElement root,DMLogger deviceLogger)
        {
             _root = root;
             Logger = deviceLogger;
        }

        /// <summary>
        /// Gets or sets the root of the dependent file
        /// </summary>
        public XElement Root
        {
            get { return _root; }
            set { _root = value; }
        }

        /// <summary>   
        /// Gets or sets the root of the dependent file
        /// </summary>
        /// <param name="recordFields">Token items of each line</param>
        /// <param name="recordType">The record type name is passed in according to the first ASIC character</param>
        /// <param name="delimiters">The delimiters</param>
        /// <returns>Return ASTMMapperDTO</returns>
        public IASTMRecord Map(string[] recordFields, string recordType, ASTMMessageDelimiter delimiters)
        {
            // Precondition: the table needs an XMLElement whose Name equals the record type, for
            // example "H" for a header line; GetSegment takes the first such element.
            var messageSegment = GetSegment(recordType);
            // Only top-level MappingItem children with a non-empty DOProperty are used; their
            // SubItem children are fetched later, field by field.
            var mappingItems = GetChildItems(messageSegment, ASTMMapperConfig.MapFile_MappingItem);

            // Reflection : Create ASTM message DTO object
            var doName = messageSegment.Attribute(ASTMMapperConfig.MapFile_Att_DOName).Value; //ASTMHRecordDTO
            // The DOName in the mapping file must name a class in this namespace, for example
            // ASTMHRecordDTO becomes Cytebex.POC.Common.ASTMDeviceBaseConnector.ASTMHRecordDTO.
            doName = string.Format("{0}.{1}", ASTMMapperConfig.MapperDTO_NameSpace, doName);

            // Type.GetType given a namespace-qualified name and no assembly name searches only the
            // calling assembly and the core library, so the DTO classes must live beside this
            // mapper and have a public parameterless constructor for Activator.
            var type = Type.GetType(doName);
            IASTMRecord astmRecordObj = Activator.CreateInstance(type) as ASTMBaseRecordDTO;
              
            // mapping property
            MapProperties(recordFields, mappingItems, astmRecordObj, delimiters);
            // return astmRecordObj
            return astmRecordObj;
        }

        /// <summary>
        /// Power to configuration file mapped to DO properties
        /// </summary>
        /// <param name="recordFields">Remittances to mark string</param>
        /// <param name="mappingItems">XML node value</param>
        /// <param name="astmRecordObj">ASTM message DTO object</param>
        /// <param name="delimiters">Delimiters</param>
        private void MapProperties(string[] recordFields, IList<XElement> mappingItems, IASTMRecord astmRecordObj, ASTMMessageDelimiter delimiters)
        {
            // With no fields there is nothing to map, and the object keeps its constructor
            // defaults.
            var fieldsTotalCount = recordFields.Count();
            if (fieldsTotalCount <= 0)
            {
                return;
            }

            // Items are handled in document order, and the break below also skips every item
            // listed after one whose position exceeds the field count, even if its own position is
            // in range; listing PosIndex in ascending order confines this to trailing fields.
            foreach (var item in mappingItems)
            {
                // PosIndex is 1-based and counts the record-type letter as field 1, so for
                // "P|1|ABC" split on '|', PosIndex 3 reads "ABC".
                var posIndex = Int16.Parse(item.Attribute(ASTMMapperConfig.MapFile_Att_PosIndex).Value.Trim());
                if (item.Attribute(ASTMMapperConfig.MapFile_Att_RequiredField) != null)
                {
                    item.Attribute(ASTMMapperConfig.MapFile_Att_RequiredField).Value.Equals(ASTMMapperConfig.MapFile_Val_true);
                }
                var hasRepeatValue = item.Attribute(ASTMMapperConfig.MapFile_Att_HasRepeatValue) != null && item.Attribute(ASTMMapperConfig.MapFile_Att_HasRepeatValue).Value.Equals(ASTMMapperConfig.MapFile_Val_true);
                var hasMultipleComponent = item.Attribute(ASTMMapperConfig.MapFile_Att_HasMultipleComponent) != null && item.Attribute(ASTMMapperConfig.MapFile_Att_HasMultipleComponent).Value.Equals(ASTMMapperConfig.MapFile_Val_true);
                var isDateFormat = item.Attribute(ASTMMapperConfig.MapFile_Att_IsDateTime) != null && item.Attribute(ASTMMapperConfig.MapFile_Att_IsDateTime).Value.Equals(ASTMMapperConfig.MapFile_Val_true);
                var isDate = item.Attribute(ASTMMapperConfig.MapFile_Att_IsDate) != null && item.Attribute(ASTMMapperConfig.MapFile_Att_IsDate).Value.Equals(ASTMMapperConfig.MapFile_Val_true);

                if (item.Attribute(ASTMMapperConfig.MapFile_Att_DocId) != null)
                {
                    var docId = item.Attribute(ASTMMapperConfig.MapFile_Att_DocId).Value;
                }
                
                var attrName = item.Attribute(ASTMMapperConfig.MapFile_Att_DOProperty).Value;

                // Example: a record split into 5 fields, with an item at PosIndex 6, ends the loop
                // here.
                if (posIndex > fieldsTotalCount)
                {
                    break;
                }

                var fieldValue = recordFields[posIndex-1];

                PropertyInfo propertyInfo = null;
                try
                {
                    // The catch covers lookups that throw, such as an ambiguous match; a name that
                    // simply does not exist yields null, and every SetValue below checks for null
                    // before writing.
                    propertyInfo = astmRecordObj.GetType().GetProperty(attrName, BindingFlags.Instance | BindingFlags.Public);
                }
                catch (Exception)
                {
                    this.Logger.LogError(string.Format("Error code: {0} Error message: Can not find the property on the object {1}.{2}", "ASTM200", astmRecordObj.GetType().ToString(), attrName));
                    continue;
                }

                // Empty fields, as between "||", set nothing and skip any sub-item mapping, so the
                // property keeps its default value.
                if (fieldValue.Length > 0)
                {
                    try
                    {
                        if (isDateFormat)
                        {
                            DateTime dtTemp = DateTime.MinValue;
                            // IsDateTime fields must be exactly 14 digits in the order year (four
                            // digits), then month, day, hour, minute and second (two digits each);
                            // passing null as the provider means the current culture is used.
                            dtTemp = DateTime.ParseExact(fieldValue, "yyyyMMddHHmmss", null);

                            if (propertyInfo != null && propertyInfo.CanWrite)
                            {
                                propertyInfo.SetValue(astmRecordObj, dtTemp, null);
                            }
                        }
                        else if (isDate)
                        {
                            DateTime dtTemp = DateTime.MinValue;
                            // IsDate takes eight digits only and is checked only when IsDateTime
                            // is not set, so IsDateTime wins if both flags are true.
                            dtTemp = DateTime.ParseExact(fieldValue, "yyyyMMdd", null);

                            if (propertyInfo != null && propertyInfo.CanWrite)
                            {
                                propertyInfo.SetValue(astmRecordObj, dtTemp, null);
                            }
                        }
                        else
                        {
                            if (propertyInfo != null && propertyInfo.CanWrite)
                            {
                                // All other fields are assigned as raw strings, so the target
                                // property must be string-typed; otherwise SetValue throws and the
                                // catch below logs and rethrows.
                                propertyInfo.SetValue(astmRecordObj, fieldValue, null);
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // A parse or assignment failure is logged, then propagates out of Map and
                        // aborts the mapping of the whole message.
                        this.Logger.LogError(string.Format("Error code: {0} Error message: the field is not a valid datetime or date. {1} ", "ASTM200", fieldValue));
                        throw;
                    }

                    // SubItems use the same attributes as MappingItems, count PosIndex within the
                    // split pieces, and write into the same object as the parent field.
                    var subItems = GetChildItems(item, ASTMMapperConfig.MapFile_SubItem);
                    if (hasRepeatValue && fieldValue.Length >= 0 && subItems.Count > 0)
                    {
                        // Example: with a backslash as the repeat delimiter, A\B yields ["A","B"]
                        // and a SubItem at PosIndex 2 receives B; the whole field has already been
                        // stored on the parent property above.
                        var repeatItems = fieldValue.Split(delimiters.RepeatDeliminiter);
                        MapProperties(repeatItems, subItems, astmRecordObj ,delimiters);
                    }
                    if (!hasRepeatValue)
                    {
                        if (hasMultipleComponent && subItems.Count > 0)
                        {
                            // Component splitting applies only to fields that do not repeat, so a
                            // field flagged both ways is split by repeats only; for A^B^C, a
                            // SubItem at PosIndex 3 receives C.
                            var componentItems = fieldValue.Split(delimiters.ComponentDeliminitor);
                            MapProperties(componentItems, subItems, astmRecordObj, delimiters);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Get the element of the record with type that passed in
        /// </summary>
        /// <param name="recordType"></param>
        /// <returns></returns>
        private XElement GetSegment(string recordType)
        {
            // The Name attribute is read on each XMLElement up to the first match, so every
            // element before the match needs a Name; when names repeat, the first match wins.
            var segment = Root.Elements(ASTMMapperConfig.MapFile_XMLElement)
                .Where(item => item.Attribute(ASTMMapperConfig.MapFile_Att_Name).Value.ToString() == recordType)
                .FirstOrDefault();
            return segment;
        }

        /// <summary>
        /// Get the attributes of MappingItem or SubItem
        /// </summary>
        /// <param name="messageSegment"></param>
        /// <param name="childElement">MappingItem or SubItem</param>
        /// <returns></returns>
        private IList<XElement> GetChildItems(XElement messageSegment, string childElement)
        {
            // Items with no DOProperty, or an empty one, are dropped here and are never mapped,
            // whatever their other attributes say.
            var mappingItems = messageSegment.Elements(childElement)
                .Where(item =>
                    item.Attribute(ASTMMapperConfig.MapFile_Att_DOProperty) != null &&
                    item.Attribute(ASTMMapperConfig.MapFile_Att_DOProperty).Value.ToString() != string.Empty
                ).ToList();

            return mappingItems;
        }

        /// <summary>
        /// Log the information
        /// </summary>
        /// <param name="message">contents to be written</param>
        private void _LogInfo(string message)
        {
            // Writes to the shared ASTM trace channel, not to the device Logger.
            TraceLog.LogInfo(ObjectName.ASTM_TRACE, message);
        }
    }
}
