/*
 * Seeds reference tables from tab-separated text files in the DBInitData folder under
 * ConfigurationPath.Path, queuing only rows not already stored. LoadAll runs the loaders in a
 * fixed order because later files name rows that earlier ones create: cartridge types look up
 * methods, panels look up cartridge types, and the two link tables look up analytes, panels and
 * cartridge types. Each loader reads the file's non-comment lines through ReadLinesFromFile,
 * splits each on tabs and checks for an existing row through the DataAccessor singleton. It then
 * collects the new data objects in one list, saves them with a single SaveChanges call and returns
 * a count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;
using System.Windows;
using System.Data;
using System.IO;

namespace Cytebex.POC.Common.SQLDataSimulator
{
    /// <summary>
    /// Has only static members and holds no state; each loader fetches DataAccessor.GetInstance()
    /// itself for every lookup and save.
    /// </summary>
    public class DataLoader
    {
        /// <summary>
        /// Nothing here catches exceptions, so a throw in one loader skips all loaders after it,
        /// while batches already saved by earlier loaders stay stored.
        /// </summary>
        public static void LoadAll()
        {
            int cnt = 0;
            System.Console.WriteLine("Load analytes..");
            // Analytes go first because both link-table loaders near the end look analytes up by
            // name.
            cnt = LoadAnalytes();
            System.Console.WriteLine("Done with Load Analytes count={0}.", cnt);

            System.Console.WriteLine("Load Devicemodel..");
            cnt = LoadDeviceModel();
            System.Console.WriteLine("Done with Load Devicemode count={0}.", cnt);

            System.Console.WriteLine("Load Method..");
            // Methods must be stored before cartridge types, whose third column names a method.
            cnt = LoadMethod();
            System.Console.WriteLine("Done with Load Method count={0}.", cnt);

            System.Console.WriteLine("Load CartridgeType..");
            // Cartridge types must exist before panels and the analyte-by-cartridge-type links
            // refer to them.
            cnt = LoadCartridgeType();
            System.Console.WriteLine("Done with Load CatridgeType count={0}.", cnt);


            System.Console.WriteLine("Load Panel..");
            cnt = LoadPanel();
            System.Console.WriteLine("Done with Load Panel count={0}.", cnt);


            System.Console.WriteLine("Load AnalyteByPanel..");
            // Runs after panels and analytes are saved, since it throws when either name is
            // missing.
            cnt = LoadAnalyteByPanel();
            System.Console.WriteLine("Done with Load AnalyteByPanel count={0}.", cnt);


            System.Console.WriteLine("Load AnalyteByCartridgeType..");
            cnt = LoadAnalyteByCartridgeType();
            System.Console.WriteLine("Done with Load AnalyteByCartridgeType count={0}.", cnt);


            System.Console.WriteLine("Load LocationType..");
            cnt = LoadLocationType();
            System.Console.WriteLine("Done with Load LocationTypeType count={0}.", cnt);

            //TEST TYPE
            System.Console.WriteLine("Load TestType..");
            cnt = LoadTestType();
            System.Console.WriteLine("Done with Load TestType count={0}.", cnt);

            //FLAG TYPE
            System.Console.WriteLine("Load Flag..");
            cnt = LoadFlag();
            System.Console.WriteLine("Done with Load Flag count={0}.", cnt);

            //PROCESSING STATUS
            System.Console.WriteLine("Load processingstatus..");
            cnt = LoadProcessingStatus();
            System.Console.WriteLine("Done with Load processingstatus count={0}.", cnt);
        }


        internal static int LoadDeviceModel()
        {
            // The path is built with backslash separators, so the folder layout is expected as
            // DBInitData directly under ConfigurationPath.Path.
            string fullFilePath = ConfigurationPath.Path + @"\DBInitData\devicemodel.txt";
            List<string> lines = ReadLinesFromFile(fullFilePath);
            List<BaseDO> modifiedList = new List<BaseDO>();

            int cnt = 0;
            foreach (string itm in lines)
            {
                // Only the first column is used; it becomes both Name and Description, and any
                // further columns are ignored.
                string[] tokens = itm.Split('\t');
                // Existence is checked against stored rows only, not against modifiedList, so a
                // name repeated within the same file is queued twice.
                DeviceModelDO exist = DataAccessor.GetInstance().Find<DeviceModelDO>(new DeviceModelDO(), tokens[0]);

                if (exist == null)
                {
                    //add new
                    modifiedList.Add(new DeviceModelDO { Name = tokens[0], Description = tokens[0] });
                    // cnt counts only queued new rows, so a rerun over an already loaded file
                    // returns 0.
                    cnt++;
                }

            }

            // One save for the whole file; an empty list is still passed when every name already
            // exists.
            DataAccessor.GetInstance().SaveChanges(modifiedList);
            return cnt;
        }

        internal static int LoadTestType()
        {
            string fullFilePath = ConfigurationPath.Path + @"\DBInitData\testtype.txt";
            List<string> lines = ReadLinesFromFile(fullFilePath);
            List<BaseDO> modifiedList = new List<BaseDO>();

            int cnt = 0;
            foreach (string itm in lines)
            {
                // Same single-column pattern as LoadDeviceModel: the first column feeds both Name
                // and Description.
                string[] tokens = itm.Split('\t');
                TestTypeDO exist = DataAccessor.GetInstance().Find<TestTypeDO>(new TestTypeDO(), tokens[0]);

                if (exist == null)
                {
                    //add new
                    modifiedList.Add(new TestTypeDO { Name = tokens[0], Description = tokens[0] });
                    cnt++;
                }

            }

            DataAccessor.GetInstance().SaveChanges(modifiedList);
            return cnt;
        }

        internal static int LoadFlag()
        {
            string fullFilePath = ConfigurationPath.Path + @"\DBInitData\flag.txt";
            List<string> lines = ReadLinesFromFile(fullFilePath);
            List<BaseDO> modifiedList = new List<BaseDO>();

            int cnt = 0;
            foreach (string itm in lines)
            {
                // Same single-column pattern; flag names are matched against stored rows by the
                // first column.
                string[] tokens = itm.Split('\t');
                FlagDO exist = DataAccessor.GetInstance().Find<FlagDO>(new FlagDO(), tokens[0]);

                if (exist == null)
                {
                    //add new
                    modifiedList.Add(new FlagDO { Name = tokens[0], Description = tokens[0] });
                    cnt++;
                }

            }

            DataAccessor.GetInstance().SaveChanges(modifiedList);
            return cnt;
        }

        internal static int LoadProcessingStatus()
        {
            string fullFilePath = ConfigurationPath.Path + @"\DBInitData\processingstatus.txt";
            List<string> lines = ReadLinesFromFile(fullFilePath);
            List<BaseDO> modifiedList = new List<BaseDO>();

            int cnt = 0;
            foreach (string itm in lines)
            {
                // Same single-column pattern; a line with no tab still works because tokens[0] is
                // then the whole line.
                string[] tokens = itm.Split('\t');
                ProcessingStatusDO exist = DataAccessor.GetInstance().Find<ProcessingStatusDO>(new ProcessingStatusDO(), tokens[0]);

                if (exist == null)
                {
                    //add new
                    modifiedList.Add(new ProcessingStatusDO { Name = tokens[0], Description = tokens[0] });
                    cnt++;
                }

            }

            DataAccessor.GetInstance().SaveChanges(modifiedList);
            return cnt;
        }
        internal static int LoadLocationType()
        {
            string fullFilePath = ConfigurationPath.Path + @"\DBInitData\locationtype.txt";
            List<string> lines = ReadLinesFromFile(fullFilePath);
            List<BaseDO> modifiedList = new List<BaseDO>();

            int cnt = 0;
            foreach (string itm in lines)
            {
                // Same single-column pattern as the loaders above.
                string[] tokens = itm.Split('\t');
                LocationTypeDO exist = DataAccessor.GetInstance().Find<LocationTypeDO>(new LocationTypeDO(), tokens[0]);

                if (exist == null)
                {
                    //add new
                    modifiedList.Add(new LocationTypeDO { Name = tokens[0], Description = tokens[0] });
                    cnt++;
                }

            }

            DataAccessor.GetInstance().SaveChanges(modifiedList);
            return cnt;
        }

        internal static int LoadMethod()
        {
            string fullFilePath = ConfigurationPath.Path + @"\DBInitData\method.txt";
            List<string> lines = ReadLinesFromFile(fullFilePath);
            List<BaseDO> modifiedList = new List<BaseDO>();

            int cnt = 0;
            foreach (string itm in lines)
            {
                // Lines need at least two columns: name, then description.
                string[] tokens = itm.Split('\t');
                MethodDO exist = DataAccessor.GetInstance().Find<MethodDO>(new MethodDO(), tokens[0]);

                if (exist == null)
                {
                    DeviceModelDO devModel = DataAccessor.GetInstance().Find<DeviceModelDO>(new DeviceModelDO(), tokens[0]);

                    // tokens[1] is read only for new methods, so a one-column line throws
                    // IndexOutOfRangeException only when its name is not yet stored.
                    modifiedList.Add(new MethodDO { Name = tokens[0], Description = tokens[1] });
                    cnt++;
                }

            }

            DataAccessor.GetInstance().SaveChanges(modifiedList);
            return cnt;
        }

        internal static int LoadCartridgeType()
        {
            string fullFilePath = ConfigurationPath.Path + @"\DBInitData\cartridgetype.txt";
            List<string> lines = ReadLinesFromFile(fullFilePath);
            List<BaseDO> modifiedList = new List<BaseDO>();

            int cnt = 0;
            foreach (string itm in lines)
            {
                string[] tokens = itm.Split('\t');
                CartridgeTypeDO exist = DataAccessor.GetInstance().Find<CartridgeTypeDO>(new CartridgeTypeDO(), tokens[0]);

                if (exist == null)
                {
                    // The three-column check runs only for names not yet stored; lines for
                    // existing cartridge types are never validated.
                    if (tokens.Length != 3)
                        throw new Exception("expected: 3 tokens in a line in cartridgetype file, check your file");
                
                    // The third column is a method name, which is why LoadAll runs LoadMethod
                    // first.
                    MethodDO methodDO = DataAccessor.GetInstance().Find<MethodDO>(new MethodDO(),tokens[2]);
                    if (methodDO == null)
                        throw new Exception(string.Format("cartridgetype file,,method name -{0} is not found in method table", tokens[2]));


                    modifiedList.Add(new CartridgeTypeDO { Name = tokens[0], Description = tokens[1], Method = methodDO });
                    cnt++;
                }

            }

            DataAccessor.GetInstance().SaveChanges(modifiedList);
            return cnt;
        }

        internal static int LoadPanel()
        {
            string fullFilePath = ConfigurationPath.Path + @"\DBInitData\panel.txt";
            List<string> lines = ReadLinesFromFile(fullFilePath);
            List<BaseDO> modifiedList = new List<BaseDO>();

            foreach (string itm in lines)
            {
                string[] tokens = itm.Split('\t');
                // tokens[2] is read before the existence check, so every line, even one for an
                // existing panel, needs three columns.
                var cartTypeName = tokens[2];
                var panel = DataAccessor.GetInstance().Find<PanelDO>(new PanelDO(), tokens[0]);
                if (panel == null)
                {

                    // FirstOrDefault yields null when no cartridge type has this name, and that
                    // null is assigned to the new panel unchanged.
                    CartridgeTypeDO cartType = DataAccessor.GetInstance().LoadQuery<CartridgeTypeDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.Name.Equals(cartTypeName)).FirstOrDefault();
                    modifiedList.Add(new PanelDO { Name = tokens[0], Description = tokens[1], CartridgeType = cartType });
                }

            }

            DataAccessor.GetInstance().SaveChanges(modifiedList);
            // Returns the number of non-comment lines read, not the number added: five lines with
            // three existing panels returns 5, where the other loaders would return 2.
            return lines.Count;
        }

        internal static int LoadAnalyteByPanel()
        {
            string fullFilePath = ConfigurationPath.Path + @"\DBInitData\analytebypanel.txt";
            List<string> lines = ReadLinesFromFile(fullFilePath);
            List<BaseDO> modifiedList = new List<BaseDO>();
            int cnt = 0;
            foreach (string itm in lines)
            {
                string[] tokens = itm.Split('\t');
                // Column order is panel name, then analyte name.
                var panelName = tokens[0];
                var analName = tokens[1];
                PanelDO panel =  DataAccessor.GetInstance().LoadQuery<PanelDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.Name.Equals(panelName)).FirstOrDefault();
                AnalyteDO anal =  DataAccessor.GetInstance().LoadQuery<AnalyteDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.Name.Equals(analName)).FirstOrDefault();
                // These throws precede SaveChanges, so one unknown name discards the whole batch
                // for this file.
                if (anal == null) throw new Exception(string.Format("LoadanalyteByPanel: this analyte {0} is not found from your analytes in db", analName));
                if (panel == null) throw new Exception(string.Format("LoadanalyteByPanel: this panel name {0} is not found from your panels in db", panelName)); 
                
                
                // The pair is matched by the IDs of both ends, which is why panel and anal must be
                // non-null by this point.
                var analytepanel = DataAccessor.GetInstance().LoadQuery<AnalyteByPanelDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c =>  c.Panel.ID == panel.ID && c.Analyte.ID == anal.ID).FirstOrDefault();
                if (analytepanel == null)
                {
                    modifiedList.Add(new AnalyteByPanelDO { Analyte = anal, Panel = panel });
                    cnt++;
                }

            }



            DataAccessor.GetInstance().SaveChanges(modifiedList);
            return cnt;
        }

        internal static int LoadAnalyteByCartridgeType()
        {
            string fullFilePath = ConfigurationPath.Path + @"\DBInitData\analytebycartridgetype.txt";
            List<string> lines = ReadLinesFromFile(fullFilePath);
            List<BaseDO> modifiedList = new List<BaseDO>();

            int cnt = 0;
            foreach (string itm in lines)
            {
                string[] tokens = itm.Split('\t');
                // Column order here is cartridge type name, then analyte name, the reverse role of
                // the panel file's first column.
                var typeName = tokens[0];
                var analName = tokens[1];
                CartridgeTypeDO carType = DataAccessor.GetInstance().LoadQuery<CartridgeTypeDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.Name.Equals(typeName)).FirstOrDefault();
                AnalyteDO anal = DataAccessor.GetInstance().LoadQuery<AnalyteDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.Name.Equals(analName)).FirstOrDefault();
                // The pair is matched by the IDs of both ends, as in LoadAnalyteByPanel, but the
                // lookups above have no null checks before carType.ID and anal.ID are used.
                var analCarType = DataAccessor.GetInstance().LoadQuery<AnalyteByCartridgeTypeDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c =>  c.CartridgeType.ID == carType.ID && c.Analyte.ID == anal.ID).FirstOrDefault();
                if (analCarType == null)
                {
                    modifiedList.Add(new AnalyteByCartridgeTypeDO { Analyte = anal, CartridgeType = carType });
                    cnt++;
                }

            }

            DataAccessor.GetInstance().SaveChanges(modifiedList);
            return cnt;
        }

        internal static int LoadAnalytes()
        {
            string fullFilePath = ConfigurationPath.Path + @"\DBInitData\analytes.txt";
            List<string> lines = ReadLinesFromFile(fullFilePath);
            List<BaseDO> modifiedList = new List<BaseDO>();
            int cnt = 0;
            foreach (string itm in lines)
            {
                string[] tokens = itm.Split('\t');
                var name = tokens[0];
                // Unlike the single-column loaders, the existence check runs through LoadQuery
                // with OverwriteChanges and a Name filter instead of Find.
                AnalyteDO analyte = DataAccessor.GetInstance().LoadQuery<AnalyteDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.Name.Equals(name)).FirstOrDefault();
                if (analyte == null)
                {
                    // Lines need two columns; the second becomes Description.
                    AnalyteDO newAnalyte = new AnalyteDO { Name = tokens[0], Description = tokens[1] };
                    // Only this loader sets DOState.NEW on its new objects; the others hand theirs
                    // to SaveChanges without a state call.
                    newAnalyte.SetState(DOState.NEW, true);
                    modifiedList.Add(newAnalyte);
                    cnt++;
                }

            }
            
            DataAccessor.GetInstance().SaveChanges(modifiedList);
            return cnt;
        }

        /// <summary>
        /// Returns every line of the file in order except those starting with #, which act as
        /// comment lines.
        /// </summary>
        static List<string> ReadLinesFromFile(string fullPath)
        {
            List<string> items = new List<string>();

            // File.OpenText reads the file as UTF-8 text and throws FileNotFoundException if the
            // file is absent, which aborts the calling loader.
            StreamReader sr = File.OpenText(fullPath);
            string line = "";
            while ((line = sr.ReadLine()) != null)
            {
                // Blank lines are kept; a blank line splits into a single empty token, so loaders
                // that read tokens[1] or tokens[2] throw on it.
                if (!line.StartsWith("#"))
                    items.Add(line);
            }

            // Closing here releases the file handle before the loader goes on to query the
            // database.
            sr.Close();
            return items;
        }

    }
}
