/*
 * Loads cartridge types, panels, analytes, analyte unit sets and analyte range sets from XML or
 * tab-separated files and adds each record through its manager. Every public Import method takes
 * an optional path and falls back to a fixed file under ConfigurationPath.Path. A missing file
 * returns 0. Otherwise the method builds one DTO or DO per record, converts DTOs to DOs where
 * needed, and passes each to Add in turn, returning how many it passed. The XML readers share
 * _GetAttributeValue, which turns missing attributes into empty strings. The text readers share
 * _ReadLinesFromFile and look up child analytes in a second mapping file for every record. The
 * class has no fields, so each call stands alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.TestSetupManagement;
using Cytebex.POC.DM.DeviceManagement;


using System.Xml.Linq;

namespace Cytebex.POC.DM.TestSetupServerUIService
{
    public class ImportMgr
    {

        /// <summary>
        /// Reads every CartridgeType element anywhere under the root, because Descendants ignores
        /// nesting depth. It takes the Name, MethodPKID and Description attributes and attaches the
        /// element's analyte names. Each element produces one CartridgeTypeDO passed to Add, and
        /// the method returns how many were passed.
        /// </summary>
        public static int ImportCartridgeTypes(string fullFileName = null)
        {

            if (fullFileName == null)
            {
                // Default source when no path is given: Cartridges.in.xml under
                // ConfigurationPath.Path.
                fullFileName = ConfigurationPath.Path + @"\DBInitData\Cartridges.in.xml";
            }
            int iCount = 0;
            // A missing file is not an error; nothing is added and the count stays 0.
            if (System.IO.File.Exists(fullFileName))
            {
                // XDocument.Load throws on malformed XML, and that exception leaves the method
                // before any cartridge is added.
                XDocument xdoc = XDocument.Load(fullFileName);
                XElement xroot = xdoc.Root;
                if (xroot != null && xroot.HasElements)
                {
                    foreach (XElement xele in xroot.Descendants("CartridgeType"))
                    {
                        string name = _GetAttributeValue(xele, "Name");
                        // MethodPKID is kept as text and stored in Method without parsing; an
                        // absent attribute gives an empty string.
                        string method = _GetAttributeValue(xele, "MethodPKID");
                        string description = _GetAttributeValue(xele, "Description");

                       
                        CartridgeTypeDTO cart = new CartridgeTypeDTO();
                        cart.CartridgeTypeName = name;
                        cart.Method = method;
                        cart.Description = description;
                        // Analytes is assigned only when an Analytes child exists; otherwise the
                        // DTO keeps whatever its constructor set.
                        if (xele.Element("Analytes") != null)
                        {
                            //Analytes
                            var analytes = xele.Element("Analytes");
                            cart.Analytes = _LoadAnalyteNames(analytes);
                        }

                        //Persist
                        CartridgeTypeDO cartDO = new CartridgeTypeConverter().DTO2DO(cart);
                        // A new converter and manager are made for every element. An exception
                        // from Add stops the loop, but earlier elements have already been passed
                        // to Add.
                        CartridgeTypeMgr cartMgr = new CartridgeTypeMgr();
                        cartMgr.Add(string.Empty,cartDO);

                        // Counts records handed to Add, not records confirmed as stored.
                        iCount++;

                    }

                }

            }
              return iCount;
        }

        /// <summary>
        /// This is for reading cartridge types from tab-separated data files, not from the xml file.
        /// </summary>
        public static int ImportCartridgeTypesTextFile(string fullFileName = null)
        {
            int iCount = 0;
            if (fullFileName == null)
            {
                fullFileName = ConfigurationPath.Path + @"\DBInitData\cartridgetype.txt";
            }

            if (System.IO.File.Exists(fullFileName))
            {
                List<string> lines = _ReadLinesFromFile(fullFileName);
                if (lines.Count > 0)
                {
                    foreach (string line in lines)
                    {
                        // Each line must carry at least three tab-separated fields, because
                        // values[1] and values[2] are read without a length check. A shorter line
                        // throws IndexOutOfRangeException and ends the import.
                        string[] values = line.Split('\t');
                        if (values.Length > 0)
                        {
                            // Name	MethodPKID	Description
                            CartridgeTypeDTO cart = new CartridgeTypeDTO();
                            cart.CartridgeTypeName = values[0];
                            cart.Method = values[1];
                            cart.Description = values[2];

                            //Analytes
                            cart.Analytes = _LoadAnalytesByCartridge(cart.CartridgeTypeName);
                            
                            //Persist
                            CartridgeTypeDO cartDO = new CartridgeTypeConverter().DTO2DO(cart);
                            // Persisting follows the same per-record converter and manager pattern
                            // as the XML import.
                            CartridgeTypeMgr cartMgr = new CartridgeTypeMgr();
                            cartMgr.Add(string.Empty, cartDO);

                            iCount++;
                        }
                    }
                }
            }
            return iCount;
        }
        /// <summary>
        /// Returns the analytes whose mapping row has column 0 equal, by ordinal case-sensitive
        /// comparison, to cartridgeTypeName, using column 1 as the analyte name. The mapping file
        /// is opened and read in full once per cartridge line. A missing file yields an empty list.
        /// Example: rows CT1&lt;tab&gt;Na and CT2&lt;tab&gt;K give CT1 one analyte, Na.
        /// </summary>
        private static List<AnalyteExDTO> _LoadAnalytesByCartridge(string cartridgeTypeName, string fullFileName = null)
        {
            List<AnalyteExDTO> analytes = new List<AnalyteExDTO>();
            if (fullFileName == null)
            {
                fullFileName = ConfigurationPath.Path + @"\DbInitData\analyteByCartridgeType.txt";
            }
            if (System.IO.File.Exists(fullFileName))
            {
                List<string> lines = _ReadLinesFromFile(fullFileName);
                if (lines.Count > 0)
                {
                    foreach (string line in lines)
                    {
                        string[] values = line.Split('\t');
                        // Any line whose column 0 matches must also have a column 1 holding the
                        // analyte name.
                        if (string.Equals(values[0], cartridgeTypeName))
                        {
                            AnalyteExDTO analyte = new AnalyteExDTO();
                            analyte.Analyte = new AnalyteDTO(values[1]);
                            analytes.Add(analyte);
                        }
                    }
                }
            }

            return analytes;
            
        }

        /// <summary>
        /// Reads only the direct Panel children of the root, using Elements rather than the
        /// Descendants used for cartridges and analytes. Each imported panel carries its Name,
        /// Description, an optional PanelID, its analyte names and its cartridge type names.
        /// </summary>
        public static int ImportPanels(string fullFileName = null)
        {
            int iCount = 0;
            if (fullFileName == null)
            {
                fullFileName = ConfigurationPath.Path + @"\DBInitData\Panels.xml";
            }
            if (System.IO.File.Exists(fullFileName))
            {
                XDocument xdoc = XDocument.Load(fullFileName);
                XElement xroot = xdoc.Root;
                if (xroot != null && xroot.HasElements)
                {
                   // Loop through element Panel
                    foreach (XElement xele in xroot.Elements("Panel")) 
                    {

                        // A Panel element with no attributes is skipped and not counted. A Panel
                        // with any attribute is imported even when Name is absent, in which case
                        // the name is empty.
                        if (xele.HasAttributes)
                        {
                            PanelDTO panel = new PanelDTO();
                            panel.PanelName = _GetAttributeValue(xele, "Name");
                            panel.Description = _GetAttributeValue(xele,"Description");
                            string panelID = _GetAttributeValue(xele, "PanelID");
                            // PanelID is optional, and an empty or missing value leaves the DTO's
                            // default. Non-numeric text makes int.Parse throw FormatException,
                            // which ends the import.
                            if (!string.IsNullOrEmpty(panelID))
                            {
                                panel.PanelID = int.Parse(panelID);
                            }

                            //Analytes
                            if (xele.Element("Analytes") != null)
                            {
                                var analytes = xele.Element("Analytes");
                                // Panel analytes are plain AnalyteDTO objects, unlike the
                                // AnalyteExDTO wrapper used for cartridge types.
                                panel.Analytes = _LoadPanelAnalyteNames(analytes);
                                
                            }

                            //Cartridges
                            if (xele.Element("CartridgeTypes") != null)
                            {
                                var carts = xele.Element("CartridgeTypes");
                                // Cartridge types are linked by name only, in document order.
                                panel.CartridgeTypes = _LoadCartridgeNames(carts);

                            }
                            //Persist
                            PanelDO panelDO = new PanelConverter().DTO2DO(panel);
                            PanelMgr panelMgr = new PanelMgr();
                            panelMgr.Add(string.Empty,panelDO);

                            iCount++;
                            
                        }
                        
                    }
                        
                }

            }

            return iCount;
        }
        /// <summary>
        /// Tab-separated counterpart of ImportPanels. Column 0 is the panel name, column 4 its
        /// single cartridge type name and column 5 the description; columns 1 to 3 are not read.
        /// Each line therefore needs at least six fields. The header line is dropped by
        /// _ReadLinesFromFile.
        /// </summary>
        public static int ImportPanelsTextFile(string fullFileName = null)
        {
            int iCount = 0;
            if (fullFileName == null)
            {
                fullFileName = ConfigurationPath.Path + @"\DBInitData\Panel.txt";
            }
            if (System.IO.File.Exists(fullFileName))
            {
                List<string> lines = _ReadLinesFromFile(fullFileName);
                if (lines.Count > 0)
                {
                    foreach (string line in lines)
                    {
                        string[] values = line.Split('\t');
                        if (values.Length > 0)
                        {
                            PanelDTO panel = new PanelDTO();
                            panel.PanelName = values[0];
                            panel.Description = values[5];

                            //Analytes
                            panel.Analytes = _LoadAnalytesByPanel(panel.PanelName);

                            //Cartridges
                            panel.CartridgeTypes = new List<string>();
                            // A text row can name only one cartridge type per panel, whereas the
                            // XML form accepts a list.
                            panel.CartridgeTypes.Add(values[4]);

                            //Persist
                            PanelDO panelDO = new PanelConverter().DTO2DO(panel);
                            PanelMgr panelMgr = new PanelMgr();
                            panelMgr.Add(string.Empty, panelDO);

                            iCount++;
                        }
                    }
                }
            }
            return iCount;
        }

        /// <summary>
        /// Works like _LoadAnalytesByCartridge but with the columns swapped: column 1 holds the
        /// panel name and column 0 the analyte name. Example: the row Na&lt;tab&gt;P1 adds analyte
        /// Na to panel P1. A missing mapping file yields an empty list.
        /// </summary>
        private static List<AnalyteDTO> _LoadAnalytesByPanel(string panelName, string fullFileName = null)
        {
            List<AnalyteDTO> analytes = new List<AnalyteDTO>();
            if (fullFileName == null)
            {
                fullFileName = ConfigurationPath.Path + @"\DbInitData\analyteByPanel.txt";
            }
            if (System.IO.File.Exists(fullFileName))
            {
                List<string> lines = _ReadLinesFromFile(fullFileName);
                if (lines.Count > 0)
                {
                    foreach (string line in lines)
                    {
                        string[] values = line.Split('\t');
                        // Every line read must have at least two fields, since values[1] is read
                        // before the match is known.
                        if (string.Equals(values[1], panelName))
                        {
                            AnalyteDTO analyte = new AnalyteDTO();
                            analyte.AnalyteName = values[0];
                            analytes.Add(analyte);
                        }
                    }
                }
            }

            return analytes;
            
        }
        /// <summary>
        /// Builds AnalyteDO objects directly, with no DTO conversion, from every Analyte element
        /// anywhere under the root. Each one is passed to AnalyteMgr.Add, which takes only the
        /// record, unlike the other managers here.
        /// </summary>
        public static int ImportAnalytes(string fullFileName = null)
        {
            if (fullFileName == null)
            {
                fullFileName = ConfigurationPath.Path + @"\DBInitData\Analytes.in.xml";
            }
            int iCount = 0;
            if (System.IO.File.Exists(fullFileName))
            {
                XDocument xdoc = XDocument.Load(fullFileName);
                XElement xroot = xdoc.Root;
                if (xroot != null && xroot.HasElements)
                {
                    // Loop through element Analyte
                    foreach (XElement xele in xroot.Descendants("Analyte"))
                    {
                        AnalyteDO analyte = new AnalyteDO();

                        analyte.Name = _GetAttributeValue(xele, "Name");
                        analyte.NickName = _GetAttributeValue(xele, "NickName");
                        analyte.type = _GetAttributeValue(xele, "type");
                        analyte.Description = _GetAttributeValue(xele, "Description");
                        analyte.ValueType = _GetAttributeValue(xele, "ValueType");

                        string instrumentHigh = _GetAttributeValue(xele, "InstrumentHigh");
                        if (!string.IsNullOrEmpty(instrumentHigh))
                        {
                            // decimal.Parse uses the current culture, so a value such as 1.5 can
                            // read differently or fail where a comma is the decimal separator. An
                            // empty or missing value leaves the DO's default.
                            analyte.InstrumentHigh = decimal.Parse(instrumentHigh);
                        }
                        string instrumentLow = _GetAttributeValue(xele, "InstrumentLow");
                        if (!string.IsNullOrEmpty(instrumentLow))
                        {
                            analyte.InstrumentLow = decimal.Parse(instrumentLow);
                        }

                        string status = _GetAttributeValue(xele, "Status");
                        // Status is true only for the exact text 1. Values such as 0, true, an
                        // empty string or a missing attribute all give false.
                        analyte.Status = (status == "1");

                        string analyteGroupOrder = _GetAttributeValue(xele, "AnalyteGroupOrder");
                        if (!string.IsNullOrEmpty(analyteGroupOrder))
                        {
                            // AnalyteGroupOrder is an optional integer, and non-numeric text makes
                            // int.Parse throw.
                            analyte.AnalyteGroupOrder = int.Parse(analyteGroupOrder);
                        }

                        analyte.ReportName = _GetAttributeValue(xele, "ReportName");
                        
                        // Every analyte gets a new, unfilled AnalyteGroupDO; no group data is read
                        // from the input.
                        analyte.AnalyteGroup = new AnalyteGroupDO();

                        //Persist
                        AnalyteMgr analyteMgr = new AnalyteMgr();
                        analyteMgr.Add(analyte);

                        iCount++;

                    }

                }

            }
            return iCount;
        }

        /// <summary>
        /// Uses the same field mapping as ImportAnalytes but by column position, in the order given
        /// in the loop's header comment. Every line needs all ten columns because values[9] is read
        /// unguarded. Example: InstrumentHigh 10, an empty InstrumentLow and Status 1 give
        /// InstrumentHigh 10, InstrumentLow left at its default, and Status true.
        /// </summary>
        public static int ImportAnalytesTextFile(string fullFileName = null)
        {
            if (fullFileName == null)
            {
                fullFileName = ConfigurationPath.Path + @"\DBInitData\Analyte.txt";
            }
            int iCount = 0;
            if (System.IO.File.Exists(fullFileName))
            {
                List<string> lines = _ReadLinesFromFile(fullFileName);
                if (lines.Count > 0)
                {
                    foreach (string line in lines)
                    {
                        //Name NickName Type Description ValueType InstrumentHigh InstrumentLow Status   AnalyteGroupOrder    ReportName
                        string[] values = line.Split('\t');
                        if (values.Length > 0)
                        {
                            AnalyteDO analyte = new AnalyteDO();

                            analyte.Name = values[0];
                            analyte.NickName = values[1];
                            analyte.type = values[2];
                            analyte.Description = values[3];
                            analyte.ValueType = values[4];

                            // Optional numeric columns are checked for emptiness first, so two
                            // adjacent tabs leave the value unset instead of failing to parse.
                            if (!string.IsNullOrEmpty(values[5]))
                            {
                                analyte.InstrumentHigh = decimal.Parse(values[5]);
                            }

                            if (!string.IsNullOrEmpty(values[6]))
                            {
                                analyte.InstrumentLow = decimal.Parse(values[6]);
                            }

                            analyte.Status = (values[7] == "1");

                            if (!string.IsNullOrEmpty(values[8]))
                            {
                                analyte.AnalyteGroupOrder = int.Parse(values[8]);
                            }

                            analyte.ReportName = values[9];

                            analyte.AnalyteGroup = new AnalyteGroupDO();

                            //Persist
                            AnalyteMgr analyteMgr = new AnalyteMgr();
                            analyteMgr.Add(analyte);

                            iCount++;
                        }
                    }
                }
            }
            return iCount;
        }
        /// <summary>
        /// Reads each AnalyteUnitSet element anywhere under the root, with its UnitSetName,
        /// Description, DeviceModel, optional UnitSetID and direct AnalyteUnit children. Each set
        /// is converted and passed to AnalyteUnitSetMgr.Add.
        /// </summary>
        public static int ImportAnalyteUnitSets(string fullFileName = null)
        {
            if (fullFileName == null)
            {
                fullFileName = ConfigurationPath.Path + @"\DBInitData\AnalyteUnitSets.xml";
            }
            int iCount = 0;
            if (System.IO.File.Exists(fullFileName))
            {

                XDocument xdoc = XDocument.Load(fullFileName);
                XElement xroot = xdoc.Root;
                if (xroot != null && xroot.HasElements)
                {
                    // Loop through element AnalyteUnitSet
                    foreach (XElement xele in xroot.Descendants("AnalyteUnitSet"))
                    {
                        AnalyteUnitSetDTO analyteUnitSet = new AnalyteUnitSetDTO();
                        analyteUnitSet.UnitSetName = _GetAttributeValue(xele, "UnitSetName");
                        analyteUnitSet.Description = _GetAttributeValue(xele, "Description");
                        analyteUnitSet.DeviceModel = _GetAttributeValue(xele, "DeviceModel");
                        string analyteUnitSetID = _GetAttributeValue(xele, "UnitSetID");
                        if (!string.IsNullOrEmpty(analyteUnitSetID))
                        {
                            analyteUnitSet.UnitSetID = int.Parse(analyteUnitSetID);
                        }

                        // The unit list is created only when the set has child elements. A set
                        // whose children include no AnalyteUnit gets an empty list, while a
                        // childless set leaves AnalyteUnits as the DTO constructor set it.
                        if (xele.HasElements)
                        {
                            analyteUnitSet.AnalyteUnits = new List<AnalyteUnitDTO>();    
                            foreach(XElement ele in xele.Elements("AnalyteUnit")){
                               
                                AnalyteUnitDTO analyteUnit = new AnalyteUnitDTO();
                                // The AnalyteName attribute is stored as a name in Analyte and is
                                // not looked up against imported analytes here.
                                analyteUnit.Analyte = _GetAttributeValue(ele, "AnalyteName");
                                analyteUnit.Unit = _GetAttributeValue(ele , "Unit");
                                analyteUnit.Description = _GetAttributeValue(ele, "Description");

                                analyteUnitSet.AnalyteUnits.Add(analyteUnit);
                            }

                        }
                        
                        //Persist
                        UnitTypeDO analyteUnitSetDO = new AnalyteUnitSetConverter().DTO2DO(analyteUnitSet);
                        // The converter returns a UnitTypeDO, and that is what this manager's Add
                        // receives.
                        AnalyteUnitSetMgr analyteUnitSetMgr = new AnalyteUnitSetMgr();
                        analyteUnitSetMgr.Add(string.Empty, analyteUnitSetDO);

                        iCount++;

                    }

                }

            }
            return iCount;
        }

        /// <summary>
        /// Each AnalyteRange element becomes an AnalyteRangeSetDTO whose DeviceModel comes from the
        /// Method attribute and whose unit-set link comes from the AnalyteUnitSet attribute. Every
        /// AnalyteRangeLimit below it, at any depth, becomes an AnalyteRangeDTO filled from its
        /// Range elements. The set is then converted and passed to AnalyteRangeSetMgr.Add.
        /// </summary>
        public static int ImportAnalyteRanges(string fullFileName = null)
        {
            if (fullFileName == null)
            {
                fullFileName = ConfigurationPath.Path + @"\DBInitData\AnalyteRanges.xml";
            }
            int iCount = 0;
            if (System.IO.File.Exists(fullFileName))
            {

                XDocument xdoc = XDocument.Load(fullFileName);
                XElement xroot = xdoc.Root;
                if (xroot != null && xroot.HasElements)
                {
                    // Loop through element AnalyteRange
                    foreach (XElement xele in xroot.Descendants("AnalyteRange"))
                    {
                        AnalyteRangeSetDTO analyteRange = new AnalyteRangeSetDTO();
                        analyteRange.Name = _GetAttributeValue(xele, "Name");
                        analyteRange.AnalyteUnitSetName = analyteRange.Name;
                        analyteRange.Description = _GetAttributeValue(xele, "Description");
                        analyteRange.DeviceModel = _GetAttributeValue(xele, "Method");
                        analyteRange.AnalyteUnitSetName = _GetAttributeValue(xele, "AnalyteUnitSet");
                        string analyteRangeSetID = _GetAttributeValue(xele, "AnalyteRangeID");
                        if (!string.IsNullOrEmpty(analyteRangeSetID))
                        {
                            analyteRange.AnalyteRangeSetID = int.Parse(analyteRangeSetID);
                        }

                        // The list is always created, so a range set without limits is still
                        // added, holding an empty list.
                        analyteRange.AnalyteRanges = new List<AnalyteRangeDTO>();
                        
                        if (xele.HasElements)
                        {
                            foreach (XElement ele in xele.Descendants("AnalyteRangeLimit"))
                            {
                                AnalyteRangeDTO analyteRangeLimit = new AnalyteRangeDTO();
                                analyteRangeLimit.AnalyteName = _GetAttributeValue(ele, "AnalyteName");
                                analyteRangeLimit.Unit = _GetAttributeValue(ele, "Unit");
                                // If several Range elements share a Name, each overwrites the
                                // last, so the last one in document order is kept.
                                foreach (XElement rangeEle in ele.Descendants("Range"))
                                {
                                    string rangeName = _GetAttributeValue(rangeEle, "Name");
                                    string upLimit = _GetAttributeValue(rangeEle, "UpLimit");
                                    string lowLimit = _GetAttributeValue(rangeEle, "LowLimit");
                                    // A missing or empty bound stays null, which allows one-sided
                                    // ranges. Example: UpLimit 5.5 with no LowLimit gives UpLimit
                                    // 5.5 and LowLimit null.
                                    decimal? high = null;
                                    if (!string.IsNullOrEmpty(upLimit))
                                    {
                                        high = decimal.Parse(upLimit);
                                    }
                                    decimal? low = null;
                                    if (!string.IsNullOrEmpty(lowLimit))
                                    {
                                        low = decimal.Parse(lowLimit);
                                    }

                                    // Only these four names are used, matched case-sensitively;
                                    // any other Name is ignored. Its limits are still parsed
                                    // first, so a bad number in an ignored Range throws anyway.
                                    switch (rangeName)
                                    {
                                        case "NormalRange":
                                            analyteRangeLimit.NormalRange.UpLimit = high;
                                            analyteRangeLimit.NormalRange.LowLimit = low;
                                            ;   break;
                                        case "ActionRange":
                                            analyteRangeLimit.ActionRange.UpLimit = high;
                                            analyteRangeLimit.ActionRange.LowLimit = low;
                                            ;   break;
                                        case "CriticalRange":
                                            analyteRangeLimit.CriticalRange.UpLimit = high;
                                            analyteRangeLimit.CriticalRange.LowLimit = low;
                                            ; break;
                                        case "MeasurableRange":
                                            analyteRangeLimit.MeasurableRange.UpLimit = high;
                                            analyteRangeLimit.MeasurableRange.LowLimit = low;
                                            ; break;

                                    }

                                }

                                // The limit is added even when none of its Range names matched.
                                analyteRange.AnalyteRanges.Add(analyteRangeLimit);
                            }

                        }

                        //Persist
                        AnalyteRangeDO analyteRangeDO = new AnalyteRangeSetConverter().DTO2DO(analyteRange);
                        AnalyteRangeSetMgr analyteRangeMgr = new AnalyteRangeSetMgr();
                        analyteRangeMgr.Add(string.Empty, analyteRangeDO);

                        iCount++;

                    }

                }

            }
            return iCount;
        }

        private static List<string> _ReadLinesFromFile(string fullPath)
        {
            List<string> lines = new List<string>();

            // File.OpenText reads the file as UTF-8, and the using block closes the reader even
            // when reading throws. An empty file, or one holding only a header, gives an empty
            // list.
            using (System.IO.StreamReader sr = System.IO.File.OpenText(fullPath))
            {
                string s = String.Empty;

                //Read the header line.
                s = sr.ReadLine();

                //From here on collect lines with info
                // Only the header line is consumed before this loop and is never returned. Lines
                // starting with "#" are treated as comments and dropped. Blank lines are kept, so
                // callers see them as a single empty field.
                while ((s = sr.ReadLine()) != null)
                {
                    // The # test looks only at the first character, so a line with spaces before #
                    // is kept.
                    if (!s.StartsWith("#"))
                    {
                        lines.Add(s);
                    }
                }
            }
            return lines;
        }

        /// <summary>
        /// Wraps the Name of each direct Analyte child in an AnalyteExDTO holding a new AnalyteDTO.
        /// An Analytes element with no children gives an empty list, and an Analyte without a Name
        /// gives an empty name.
        /// </summary>
        private static List<AnalyteExDTO> _LoadAnalyteNames(XElement analytes)
        {
                var analyteList = new List<AnalyteExDTO>();
                if (analytes.HasElements)
                {
                    // Loop through element Analyte
                    foreach (XElement eleAnalyte in analytes.Elements("Analyte"))
                    {
                        AnalyteExDTO analyte = new AnalyteExDTO();
                        analyte.Analyte = new AnalyteDTO(_GetAttributeValue(eleAnalyte, "Name"));
                        analyteList.Add(analyte);

                    }
                }
                return analyteList;
            
        }

        /// <summary>
        /// Walks the same way as _LoadAnalyteNames but returns bare AnalyteDTO objects with
        /// AnalyteName set, which is the shape panels take.
        /// </summary>
        private static List<AnalyteDTO> _LoadPanelAnalyteNames(XElement analytes)
        {
            var analyteList = new List<AnalyteDTO>();
            if (analytes.HasElements)
            {
                // Loop through element Analyte
                foreach (XElement eleAnalyte in analytes.Elements("Analyte"))
                {
                    AnalyteDTO analyte = new AnalyteDTO();
                    analyte.AnalyteName = _GetAttributeValue(eleAnalyte, "Name");
                    analyteList.Add(analyte);

                }
            }
            return analyteList;

        }
        private static List<String> _LoadCartridgeNames(XElement cartridgeTypes)
        {

            var cartList = new List<String>();

            if (cartridgeTypes.HasElements)
            {
                // Names come back in document order, and duplicates are kept.
                cartList.AddRange(from cart in cartridgeTypes.Elements("CartridgeType") select _GetAttributeValue(cart, "Name"));
            }
            return cartList;

        }


        /// <summary>
        /// Returns an empty string, never null, for a missing attribute, so callers test with
        /// IsNullOrEmpty and cannot tell an absent attribute from an empty one. The lookup uses the
        /// exact, case-sensitive XML name.
        /// </summary>
        private static string _GetAttributeValue(XElement element, string attributeName)
        {
            string returnValue = string.Empty;
            if (element.Attribute(attributeName) != null)
            {
                returnValue = element.Attribute(attributeName).Value;
            }

            return returnValue;

        }
    }
}
