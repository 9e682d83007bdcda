/*
 * Writes reference data (cartridge types, panels, analytes, analyte range sets and analyte unit
 * sets) into tab-indented UTF-8 XML files in the DbInitData folder under ConfigurationPath.Path.
 * Two reflection-based helpers also dump any list to XML or CSV. Each parameterless Export method
 * loads records through a manager's LoadAll. Where a converter exists it turns them into DTOs,
 * then it hands the list to the overload of the same name. That overload does the writing and
 * returns how many top-level records it wrote. A null or empty list makes these overloads write
 * nothing, so an earlier file stays in place; otherwise the fixed output file is replaced.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Text;
using System.Reflection;
using System.IO;
using Cytebex.POC.DM.TestSetupManagement;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.TestSetupServerUIService
{
    /// <summary>
    /// Export DB data to DbInitData folder.
    /// </summary>
    public class ExportMgr
    {
        /// <summary> Export all Cartridges data from DB to DbInitData/Cartridges.out.xml file. </summary>
        public static void ExportCartridgeTypes()
        {
            // Loads every cartridge type, with the empty string as LoadAll's only argument. The
            // count returned by the list overload is discarded, so a caller of this method cannot
            // tell whether a file was written.
            CartridgeTypeMgr mgr = new CartridgeTypeMgr();
            List<CartridgeTypeDO> cartridgeTypeDoList = mgr.LoadAll(string.Empty);
            ExportCartridgeTypes(cartridgeTypeDoList);

        }
        /// <summary> Export all Cartridges data to xml file. </summary>
        /// <param name="cartridgeTypeDoList">all catridge types list.</param>
        /// <returns></returns>
        public static int ExportCartridgeTypes(List<CartridgeTypeDO> cartridgeTypeDoList)
        {
            // Stays 0 and is returned unchanged when the list is null or empty; in that case no
            // file is opened, so an earlier Cartridges.out.xml is left as it was.
            int cartridgeTypeCount = 0;
            if (cartridgeTypeDoList != null && cartridgeTypeDoList.Count> 0 )
            {
                // Built by concatenation with a backslash separator, so the file lands in the
                // DbInitData subfolder of ConfigurationPath.Path; XmlWriter.Create throws if that
                // folder does not exist.
                string outPutPath = ConfigurationPath.Path + @"\DbInitData\Cartridges.out.xml";
                //output Xml, Check if data is exist in DB, else return.
                XmlWriterSettings settings = new XmlWriterSettings();
                // Encoding.UTF8 makes the writer emit a byte order mark at the start of the file;
                // Indent with a tab puts each element on its own tab-indented line.
                settings.Encoding = Encoding.UTF8;
                settings.Indent = true;
                settings.IndentChars = "\t";
                // XmlWriter.Create on a file path creates the file or overwrites an existing one;
                // the using block flushes and closes it even when a conversion or write throws.
                using (XmlWriter writer = XmlWriter.Create(outPutPath, settings))
                {
                    writer.WriteStartDocument();
                    // Root element; each record becomes one CartridgeType child written by
                    // _WriteCartridge, and the root is closed only after the loop.
                    writer.WriteStartElement("CartridgeTypes");
                    CartridgeTypeConverter cartridgeConvter = new CartridgeTypeConverter();
                    CartridgeTypeDTO cartridgeTypeDTO;
                    foreach (CartridgeTypeDO cartridgeDO in cartridgeTypeDoList)
                    {
                        // Each DO is converted first, because the element is built from the DTO's
                        // CartridgeTypeName, Method, Description and Analytes.
                        cartridgeTypeDTO = cartridgeConvter.DO2DTO(cartridgeDO);
                        _WriteCartridge(cartridgeTypeDTO, writer);
                        // Incremented only after the element is written, so the returned value
                        // equals the list length when the loop completes.
                        cartridgeTypeCount++;
                    }
                    writer.WriteEndElement();
                    writer.WriteEndDocument();
                }
            }           
            return cartridgeTypeCount;
        }

        /// <summary> Export a CartridgeType element to the xml writer. </summary>
        /// <param name="theCartridge"></param>
        /// <param name="writer"></param>
        private static void _WriteCartridge(CartridgeTypeDTO theCartridge, XmlWriter writer)
        {
            // Expects the writer to be positioned inside the CartridgeTypes root; the element is
            // closed again before returning so the caller can write the next sibling.
            writer.WriteStartElement("CartridgeType");
            writer.WriteAttributeString("Name", theCartridge.CartridgeTypeName);
            // The Method value is stored under the attribute name MethodPKID; readers of this file
            // must look for that name.
            writer.WriteAttributeString("MethodPKID", theCartridge.Method);
            writer.WriteAttributeString("Description", theCartridge.Description);
            // The Analytes wrapper is left out entirely when the cartridge has no analytes rather
            // than written empty, so a missing Analytes element means an empty list.
            if (theCartridge.Analytes.Count > 0)
            {
                writer.WriteStartElement("Analytes");
                foreach (AnalyteExDTO analyteExItem in theCartridge.Analytes)
                {
                    writer.WriteStartElement("Analyte");
                    // Each analyte takes its name from the nested Analyte object plus the
                    // cartridge-specific ValueType and IsCalculated; IsCalculated goes through
                    // ToString, so its text depends on that member's type.
                    writer.WriteAttributeString("Name", analyteExItem.Analyte.AnalyteName);
                    writer.WriteAttributeString("ValueType", analyteExItem.ValueType);
                    writer.WriteAttributeString("IsCalculated", analyteExItem.IsCalculated.ToString());

                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }
        /// <summary> Export all Panels data from DB to DbInitData/Panels.out.xml file. </summary>
        /// <returns></returns>
        public static void ExportPanels()
        {
            // Converts every loaded panel to a DTO up front; an empty result yields an empty DTO
            // list, which the overload below turns into no file and a count of 0.
            PanelMgr panelMgr = new PanelMgr();
            List<PanelDO> panelList = panelMgr.LoadAll(string.Empty);
            List<PanelDTO> panelDTOList = new List<PanelDTO>();
            PanelConverter converter = new PanelConverter();
            foreach (PanelDO panel in panelList)
            {
                panelDTOList.Add(converter.DO2DTO(panel));
            }
            // The returned count is discarded.
            ExportPanels(panelDTOList);
        }
        /// <summary> Export all Panels data to xml file. </summary>
        /// <returns>count of exported panels</returns>
        public static int ExportPanels(List<PanelDTO> panelDtoList)
        {
            // Stays 0 when the list is null or empty; then Panels.out.xml is neither created nor
            // touched.
            int panelCount = 0;

            if (panelDtoList != null && panelDtoList.Count > 0)
            {
                ////Create exported file write streadm, if file exist then overwrite, if not create a new file.
                string outPutPath = ConfigurationPath.Path + @"\DBInitData\Panels.out.xml";

                // Create XmlWriterSettings with indent.
                XmlWriterSettings settings = new XmlWriterSettings();
                // Same writer settings as the other exports: UTF-8 with byte order mark and tab
                // indentation.
                settings.Encoding = Encoding.UTF8;
                settings.Indent = true;
                settings.IndentChars = "\t";

                // Create XmlWriter with UTF8 encoding
                using (XmlWriter writer = XmlWriter.Create(outPutPath, settings))
                {
                    writer.WriteStartDocument();
                    // Each panel becomes a Panel element with Name, Description and PanelID
                    // attributes, followed by optional Analytes and CartridgeTypes groups in that
                    // order.
                    writer.WriteStartElement("Panels");


                    foreach (PanelDTO panelItem in panelDtoList)
                    {
                        writer.WriteStartElement("Panel");
                        writer.WriteAttributeString("Name", panelItem.PanelName);
                        writer.WriteAttributeString("Description", panelItem.Description);
                        writer.WriteAttributeString("PanelID", panelItem.PanelID.ToString());
                        // As in the cartridge export, the analyte group is written only when the
                        // panel has analytes; each Analyte child carries only the name.
                        if (panelItem.Analytes.Count > 0)
                        {
                            writer.WriteStartElement("Analytes");
                            foreach (AnalyteDTO analyteItem in panelItem.Analytes)
                            {
                                writer.WriteStartElement("Analyte");
                                writer.WriteAttributeString("Name", analyteItem.AnalyteName);
                                writer.WriteEndElement();
                            }
                            writer.WriteEndElement();
                        }
                        // CartridgeTypes here is a list of name strings, so each child has just a
                        // Name attribute: a panel linked to "A" and "B" gets two CartridgeType
                        // children with Name="A" and Name="B". The group is omitted when the list
                        // is empty.
                        if (panelItem.CartridgeTypes.Count > 0)
                        {
                            writer.WriteStartElement("CartridgeTypes");
                            foreach (string item in panelItem.CartridgeTypes)
                            {
                                writer.WriteStartElement("CartridgeType");
                                writer.WriteAttributeString("Name", item);
                                writer.WriteEndElement();
                            }
                            writer.WriteEndElement();
                        }
                        writer.WriteEndElement();
                        // One count per Panel element, however many analytes or cartridge types it
                        // contains.
                        panelCount++;
                    }
                    writer.WriteEndElement();
                    writer.WriteEndDocument();
                }
            }           
            return panelCount;
        }
        /// <summary> Export all Analytes data from DB to DbInitData/Analytes.out.xml file. </summary>
        /// <returns></returns>
        public static void ExportAnalytes()
        {
            AnalyteMgr analyteMgr = new AnalyteMgr();
            // Analytes are loaded with a parameterless LoadAll and passed on as DOs, because the
            // list overload writes straight from AnalyteDO without a converter.
            List<AnalyteDO> analyteList = analyteMgr.LoadAll();
            ExportAnalytes(analyteList);

        }
        /// <summary> Export all Analytes data to xml file. </summary> 
        /// <returns>count of exported analytes</returns>
        public static int ExportAnalytes(List<AnalyteDO> analyteList)
        {
            int analyteCount = 0;
            // Null or empty input writes nothing and returns 0, leaving any existing
            // Analytes.out.xml unchanged.
            if (analyteList != null && analyteList.Count > 0)
            {
                ////Create exported file write streadm, if file exist then overwrite, if not create a new file.
                string outputFilePath = ConfigurationPath.Path + @"\DBInitData\Analytes.out.xml";

                // Create XmlWriterSettings with indent.
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Encoding = Encoding.UTF8;
                settings.Indent = true;
                settings.IndentChars = "\t";

                // Create XmlWriter with UTF8 encoding
                using (XmlWriter writer = XmlWriter.Create(outputFilePath, settings))
                {
                    writer.WriteStartDocument();
                    // The root name is lowercase "analytes", unlike the other files' capitalised
                    // roots; XML names are case-sensitive, so a reader must match it exactly, as
                    // with the lowercase "type" attribute below.
                    writer.WriteStartElement("analytes");

                    foreach (AnalyteDO analyte in analyteList)
                    {
                        writer.WriteStartElement("Analyte");
                        // Name and Description are read through a BaseDO cast, so if AnalyteDO
                        // declares its own members with those names, the BaseDO values are the
                        // ones written.
                        writer.WriteAttributeString("Name", ((BaseDO)analyte).Name);
                        writer.WriteAttributeString("NickName", analyte.NickName);
                        writer.WriteAttributeString("type", analyte.type);
                        writer.WriteAttributeString("Description", ((BaseDO)analyte).Description);
                        writer.WriteAttributeString("ValueType", analyte.ValueType);
                        // If these fields are floating-point or decimal, ToString formats them
                        // with the current culture, so the decimal separator can differ between
                        // machines.
                        writer.WriteAttributeString("AnalyteOrder", analyte.AnalyteOrder.ToString());
                        writer.WriteAttributeString("InstrumentHigh", analyte.InstrumentHigh.ToString());
                        writer.WriteAttributeString("InstrumentLow", analyte.InstrumentLow.ToString());
                        // Status is a nullable flag: true is written as "1", false as "0", and a
                        // null Status leaves the attribute out altogether, so a missing Status
                        // means null, not false.
                        if (analyte.Status != null)
                        {
                            writer.WriteAttributeString("Status", analyte.Status.Value ? "1" : "0");
                        }
                        
                        writer.WriteAttributeString("AnalyteGroupOrder", analyte.AnalyteGroupOrder.ToString());
                        writer.WriteAttributeString("ReportName", analyte.ReportName);
                        writer.WriteEndElement();
                        analyteCount++;
                    }

                    writer.WriteEndElement();
                    writer.WriteEndDocument();
                }
            }         
            return analyteCount;
        }
        /// <summary> Export data list to Xml file. </summary>
        /// <param name="list">data list.</param>
        /// <param name="fileName">Xml file name with full relative path.</param>
        public static void ExportToXML<T>(List<T> list, String fileName)
        {
            // Returns silently for a null list or a null or empty file name; an empty list also
            // writes nothing, so no file is created or overwritten.
            if (String.IsNullOrEmpty(fileName) || list == null)
                return;
            if (list.Count > 0)
            {
                //Get the type of the element.
                PropertyInfo[] columns = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance);
                Type type = typeof(T);
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Encoding = Encoding.UTF8;
                settings.Indent = true;
                settings.IndentChars = "\t";
                using (XmlWriter writer = XmlWriter.Create(fileName, settings))
                {
                    writer.WriteStartDocument();
                    // Element names come from typeof(T).Name: for T named Panel the root is
                    // "Panels" and each item is a "Panel" element. The file name is used as given,
                    // so a relative name resolves against the current directory.
                    writer.WriteStartElement(type.Name + "s");//add "s" to indicate it is a list.
                    foreach (T t in list)
                    {
                        writer.WriteStartElement(type.Name);
                        foreach (PropertyInfo c in columns)
                        {
                            // The property is looked up again by name on the item's runtime type
                            // and read from there; when that lookup returns null, the attribute is
                            // skipped for this item.
                            PropertyInfo p  = t.GetType().GetProperty(c.Name);
                            if (p != null)
                            {
                                Object value=  p.GetValue(t, null);
                                // A null value still produces the attribute, with an empty string,
                                // so items keep the same attribute set whenever the lookup
                                // succeeds.
                                if (value == null)
                                {
                                    writer.WriteAttributeString(c.Name, string.Empty);
                                    continue;
                                }
                                Type valueType = value.GetType();
                                // A value whose runtime type is List<string> is flattened into one
                                // attribute by joining with "|": a list of "A" and "B" becomes
                                // A|B. Lists of other types fall through to ToString, which gives
                                // only the type name.
                                if (valueType.IsAssignableFrom(typeof(List<string>)))
                                {
                                    String valueStr = String.Join("|", ((List<String>)value).ToArray());
                                    writer.WriteAttributeString(c.Name, valueStr);
                                }
                                else
                                {
                                    // All other values use ToString, so numbers and dates follow
                                    // the current culture's formatting.
                                    writer.WriteAttributeString(c.Name, value.ToString());
                                }
                            }
                        }
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();
                    writer.WriteEndDocument();
                }
            }
        }

        /// <summary> Export data list to CSV file. </summary>
        /// <param name="list">data list.</param>
        /// <param name="fileName">csv file name with full relative path.</param>
        public static void ExportToCSV<T>(List<T> list, String fileName)
        {
            // Returns without touching any file for a null list or a null or empty file name.
            if (String.IsNullOrEmpty(fileName) || list == null)
                return;
            // One StringBuilder is reused for the header and every row, and is cleared after each
            // WriteLine.
            StringBuilder sb = new StringBuilder();
            // The file is opened before the list is checked, so an empty list still creates it, or
            // truncates an existing one, leaving it empty. StreamWriter writes UTF-8 without a
            // byte order mark, unlike the XML exports.
            using (StreamWriter sw = new StreamWriter(fileName))
            {
                if (list.Count > 0)
                {
                    //Get the type of the element.
                    PropertyInfo[] columns = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance);

                    #region Write Head
                    // isFirst puts a comma before every column except the first; for properties A,
                    // B and C the header line is A,B,C.
                    bool isFirst = true;

                    foreach (PropertyInfo c in columns)
                    {
                        if (isFirst)
                            isFirst = false;
                        else
                            sb.Append(',');

                        sb.Append(c.Name);
                    }
                    sw.WriteLine(sb.ToString());
                    sb.Clear();

                    #endregion

                    #region Write data list

                    // Each item produces one line, with its fields in the same property order as
                    // the header.
                    for (int i = 0; i < list.Count; i++)
                    {
                        T t = list[i];

                        isFirst = true;
                        foreach (PropertyInfo c in columns)
                        {
                            // As in ExportToXML, each property is looked up on the item's runtime
                            // type before its value is read.
                            PropertyInfo p = t.GetType().GetProperty(c.Name);
                            if (p != null)
                            {
                                Object value = p.GetValue(t, null);
                                // The separator is appended before the null check, so a null value
                                // still takes its column as an empty field: values 1, null and x
                                // for A, B and C give 1,,x.
                                if (isFirst)
                                    isFirst = false;
                                else
                                    sb.Append(',');
                                if (value == null)
                                    continue;
                                Type valueType = value.GetType();
                                // A List<string> value is joined with "|" into a single field, so
                                // its items do not spread across columns.
                                if (valueType.IsAssignableFrom(typeof(List<string>)))
                                {
                                    String valueStr = String.Join("|", ((List<String>)value).ToArray());
                                    sb.Append(valueStr);
                                }
                                else
                                {
                                    // Append(object) writes the value's ToString result, which for
                                    // numbers and dates follows the current culture.
                                    sb.Append(value);
                                }
                            }
                        }
                        sw.WriteLine(sb.ToString());
                        sb.Clear();
                    }

                    #endregion
                }
            }
        }

        /// <summary> Export all AnalyteRanges data from DB to DbInitData/AnalyteRanges.out.xml file. </summary>
        /// <returns></returns>
        public static void ExportAnalyteRanges()
        {
            AnalyteRangeSetMgr mgr = new AnalyteRangeSetMgr();
            List<AnalyteRangeDO> analyteRangeList = mgr.LoadAll(string.Empty);

            // Conversion and export run only when records were loaded; with none, the list
            // overload is never called and no file is written.
            if (analyteRangeList.Count > 0)
            {
                List<AnalyteRangeSetDTO> analyteRangeDtoList = new List<AnalyteRangeSetDTO>();
                AnalyteRangeSetConverter converter = new AnalyteRangeSetConverter();

                foreach (AnalyteRangeDO analyteRangeItem in analyteRangeList)
                {
                    // Each AnalyteRangeDO becomes one AnalyteRangeSetDTO, so the file holds one
                    // AnalyteRange element per loaded record.
                    analyteRangeDtoList.Add(converter.DO2DTO(analyteRangeItem));
                }

                ExportAnalyteRanges(analyteRangeDtoList);
            }
        }
        /// <summary> Export all AnalyteRangeSets data to xml file.(focus on NormalRange, ActionRange, CriticalRange, MeasurableRange) </summary>                                                                                                                                                 
        /// <returns>count of exported analyte ranges.</returns>
        public static int ExportAnalyteRanges(List<AnalyteRangeSetDTO> analyteRangeList)
        {
            // Returns 0 without writing when the list is null or empty.
            int AnalyteRangeCount = 0;
            if (analyteRangeList != null && analyteRangeList.Count > 0)
            {
                ////Create exported file write streadm, if file exist then overwrite, if not create a new file.
                string outPutPath = ConfigurationPath.Path + @"\DbInitData\AnalyteRanges.out.xml";

                // Create XmlWriterSettings with indent.
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Encoding = Encoding.UTF8;
                settings.Indent = true;
                settings.IndentChars = "\t";

                // Create XmlWriter with UTF8 encoding
                using (XmlWriter writer = XmlWriter.Create(outPutPath, settings))
                {
                    writer.WriteStartDocument();
                    // Each set becomes an AnalyteRange element with Name and Description, holding
                    // one AnalyteRangeLimit child per analyte range directly, with no wrapper
                    // element.
                    writer.WriteStartElement("AnalyteRangeList");

                    foreach (AnalyteRangeSetDTO item in analyteRangeList)
                    {
                        writer.WriteStartElement("AnalyteRange");
                        writer.WriteAttributeString("Name", item.Name);
                        writer.WriteAttributeString("Description", item.Description);

                        foreach (AnalyteRangeDTO analyteRange in item.AnalyteRanges)
                        {
                            writer.WriteStartElement("AnalyteRangeLimit");
                            writer.WriteAttributeString("AnalyteName", analyteRange.AnalyteName);
                            // Each limit element carries the analyte name and unit, then up to
                            // four Range children in the fixed order NormalRange, ActionRange,
                            // CriticalRange, MeasurableRange.
                            writer.WriteAttributeString("Unit", analyteRange.Unit);

                            // A range is written only when both limits are set: a NormalRange with
                            // a low limit of 10 and no up limit is dropped entirely rather than
                            // written with one attribute. UpLimit is written before LowLimit.
                            if (analyteRange.NormalRange.LowLimit != null && analyteRange.NormalRange.UpLimit != null)
                            {
                                writer.WriteStartElement("Range");
                                writer.WriteAttributeString("Name", "NormalRange");
                                writer.WriteAttributeString("UpLimit", analyteRange.NormalRange.UpLimit.ToString());
                                writer.WriteAttributeString("LowLimit",analyteRange.NormalRange.LowLimit.ToString());
                                writer.WriteEndElement();
                            }

                            if (analyteRange.ActionRange.LowLimit != null && analyteRange.ActionRange.UpLimit != null)
                            {
                                writer.WriteStartElement("Range");
                                writer.WriteAttributeString("Name", "ActionRange");
                                writer.WriteAttributeString("UpLimit", analyteRange.ActionRange.UpLimit.ToString());
                                writer.WriteAttributeString("LowLimit", analyteRange.ActionRange.LowLimit.ToString());
                                writer.WriteEndElement();
                            }

                            if (analyteRange.CriticalRange.LowLimit != null && analyteRange.CriticalRange.UpLimit != null)
                            {
                                writer.WriteStartElement("Range");
                                writer.WriteAttributeString("Name", "CriticalRange");
                                writer.WriteAttributeString("UpLimit", analyteRange.CriticalRange.UpLimit.ToString());
                                writer.WriteAttributeString("LowLimit", analyteRange.CriticalRange.LowLimit.ToString());
                                writer.WriteEndElement();
                            }

                            if (analyteRange.MeasurableRange.LowLimit != null && analyteRange.MeasurableRange.UpLimit != null)
                            {
                                writer.WriteStartElement("Range");
                                writer.WriteAttributeString("Name", "MeasurableRange");
                                writer.WriteAttributeString("UpLimit", analyteRange.MeasurableRange.UpLimit.ToString());
                                writer.WriteAttributeString("LowLimit", analyteRange.MeasurableRange.LowLimit.ToString());
                                writer.WriteEndElement();
                            }

                            writer.WriteEndElement();
                        }

                        writer.WriteEndElement();
                        // Counts sets, not the individual analyte ranges inside them.
                        AnalyteRangeCount++;
                    }

                    writer.WriteEndElement();
                    writer.WriteEndDocument();
                }
            }             
            return AnalyteRangeCount;
        }

        /// <summary> Export all UnitSets data from DB to DbInitData/AnalyteUnitSets.out.xml file. </summary>
        /// <returns></returns>
        public static void ExportAnalyteUnitSets()
        {
            AnalyteUnitSetMgr mgr = new AnalyteUnitSetMgr();
            List<UnitTypeDO> unitSetList = mgr.LoadAll(string.Empty);

            // As with ranges, the export runs only when at least one unit set was loaded; each
            // UnitTypeDO is converted to one AnalyteUnitSetDTO.
            if (unitSetList.Count > 0)
            {
                List<AnalyteUnitSetDTO> unitSetDtoList = new List<AnalyteUnitSetDTO>();
                AnalyteUnitSetConverter converter = new AnalyteUnitSetConverter();

                foreach (UnitTypeDO unitSetItem in unitSetList)
                {
                    unitSetDtoList.Add(converter.DO2DTO(unitSetItem));
                }

                ExportAnalyteUnitSets(unitSetDtoList);
            }
        }
        /// <summary> Export all unit sets data to xml file. </summary>
        /// <param name="unitSetList">all unit sets list.</param> 
        /// <returns>count of exported unit sets</returns>
        public static int ExportAnalyteUnitSets(List<AnalyteUnitSetDTO> unitSetList)
        {
            // Returns 0 without writing when the list is null or empty; otherwise
            // AnalyteUnitSets.out.xml is replaced.
            int unitSetCount = 0;
            if (unitSetList != null && unitSetList.Count> 0 )
            {
                ////Create exported file write streadm, if file exist then overwrite, if not create a new file.
                string outPutPath = ConfigurationPath.Path + @"\DBInitData\AnalyteUnitSets.out.xml";

                // Create XmlWriterSettings with indent.
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Encoding = Encoding.UTF8;
                settings.Indent = true;
                settings.IndentChars = "\t";

                // Create XmlWriter with UTF8 encoding
                using (XmlWriter writer = XmlWriter.Create(outPutPath, settings))
                {
                    writer.WriteStartDocument();
                    // Each set is an AnalyteUnitSet element with UnitSetName, Description,
                    // DeviceModel and UnitSetID, holding one AnalyteUnit child per analyte unit,
                    // with no wrapper element.
                    writer.WriteStartElement("AnalyteUnitSets");

                    foreach (AnalyteUnitSetDTO item in unitSetList)
                    {
                        writer.WriteStartElement("AnalyteUnitSet");
                        writer.WriteAttributeString("UnitSetName", item.UnitSetName);
                        writer.WriteAttributeString("Description", item.Description);
                        writer.WriteAttributeString("DeviceModel", item.DeviceModel);
                        writer.WriteAttributeString("UnitSetID", item.UnitSetID.ToString());

                        foreach (AnalyteUnitDTO analyteUnit in item.AnalyteUnits)
                        {
                            writer.WriteStartElement("AnalyteUnit");
                            // The DTO's Analyte value goes under the attribute name AnalyteName,
                            // the same name the range export uses.
                            writer.WriteAttributeString("AnalyteName", analyteUnit.Analyte);
                            writer.WriteAttributeString("Unit", analyteUnit.Unit);
                            writer.WriteAttributeString("Description", analyteUnit.Description);                          
                            writer.WriteEndElement();                           
                        }

                        writer.WriteEndElement();
                        // Counts unit sets, not the analyte units inside them.
                        unitSetCount++;
                    }

                    writer.WriteEndElement();
                    writer.WriteEndDocument();
                }
            }
            return unitSetCount;
        }
    }
}
