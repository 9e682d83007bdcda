/*
 * Reads a tab-separated QC flat file under ConfigurationPath.Path and turns each data row into a
 * TestRecordSimDTO. The file's first line is the header: GetHeadList splits it into column names,
 * while GetDataRecords skips it and splits every later line into cells. ConstructTestRecord walks
 * the header and one row together by index. It sends known columns to record fields and turns
 * every other column into a TestItemSimDTO, whose analyte name and unit are parsed from the header
 * text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Cytebex.POC.Common.SQLDataEntity.Test;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.SQLDataSimulator
{
    public class TestRecordFlatFileParser
    {
        private List<List<string>> listTestRecords = new List<List<string>>();

        /// <summary>
        /// Reads only the first line of the file, and opens the file anew on each call.
        /// </summary>
        private static List<string> GetHeadList()
        {
            FileStream fr;
            StreamReader sr = null;
            try
            {
                fr = new FileStream(ConfigurationPath.Path + "\\QCFlatFiles\\QC records_from_Sysmax.txt", FileMode.Open, FileAccess.Read);
                sr = new StreamReader(fr);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error: " + ex.Message);
            }
            string line = sr.ReadLine();
            string[] heads = line.Split('\t');
            List<string> headList = new List<string>();
            foreach (string s in heads)
            {
                headList.Add(s);
            }
            return headList;
        }

        //read out all records from file
        private static List<List<string>> GetDataRecords()
        {
            FileStream fr;
            StreamReader sr = null;
            try
            {
                fr = new FileStream(ConfigurationPath.Path + "\\QCFlatFiles\\QC records_from_Sysmax.txt", FileMode.Open, FileAccess.Read);
                sr = new StreamReader(fr);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error: " + ex.Message);
            }
            // Skips the header so only data rows are returned; a blank line still yields a row
            // holding one empty cell.
            sr.ReadLine();
            List<List<string>> listTestRecords = new List<List<string>>();
            while (true)
            {
                string line = sr.ReadLine();
                if (line == null)
                    break;
                string[] items = line.Split('\t');
                List<string> listItems = new List<string>();
                foreach (string s in items)
                {
                    listItems.Add(s);
                }
                listTestRecords.Add(listItems);
                
                
            }
            return listTestRecords;
        }

        /// <summary>
        /// ConstructTestRecord rereads the header from disk for every row, so the file is opened
        /// once per row plus once here.
        /// </summary>
        public static List<TestRecordSimDTO> ConstructTestRecordList()
        {
            List<TestRecordSimDTO> testRecordList = new List<TestRecordSimDTO>();
            List<List<string>> listDataRecords = GetDataRecords();

            foreach (List<string> ls in listDataRecords)
            {
                TestRecordSimDTO record = ConstructTestRecord(ls);
                testRecordList.Add(record);

            }
            return testRecordList;
        }

        private static AnalyteUnitLable parseAnalyteUnitLabel(string head)
        {
            AnalyteUnitLable analyUnitLabel = new AnalyteUnitLable();
            // A '(' at index 0 does not count as a unit. For Hgb(g/dL), start is 3 and end is 8,
            // so length is 4, giving name Hgb and unit g/dL. A space before '(' stays in the name,
            // and a header without ')' makes Substring throw. Headers without '(' leave UnitLabel
            // null.
            if (head.IndexOf('(') > 0)
            {
                //analyte name with unit label
                int start = head.IndexOf('(');
                int end = head.IndexOf(')');
                String AnalyteName = head.Substring(0, start);
                int length = end - start - 1;
                String UnitLabel = head.Substring(start + 1, length);
                analyUnitLabel.AnalyteName = AnalyteName;
                analyUnitLabel.UnitLabel = UnitLabel;
            }
            else {
                analyUnitLabel.AnalyteName = head;
            }
            return analyUnitLabel;
        }
        public static TestRecordSimDTO ConstructTestRecord(List<string> ls)
        {

            TestRecordSimDTO record = new TestRecordSimDTO();
            List<string> headList = GetHeadList();
            List<TestItemSimDTO> listTestItems = new List<TestItemSimDTO>();
            // Cells are matched to headers by position, so every row needs at least as many cells
            // as the header has columns, or ls[i] throws.
            for (int i = 0; i < headList.Count; i++)
            {
                TestItemSimDTO item=new TestItemSimDTO();
                switch (headList[i])
                {
                    case "TestType":
                        record.TestType = ls[i];
                        break;
                    case "TestTime":
                        DateTime dt = ConvertToDateTime(ls[i]);
                        // The offset is taken at new DateTime(), the first instant of year 1, not
                        // at dt, so every record gets the same offset whatever its own date.
                        TimeSpan ts = TimeZoneInfo.FindSystemTimeZoneById("Central Standard Time").GetUtcOffset(new DateTime());  
                        record.TestTime = new DateTimeOffset(dt, ts);
                        break;
                    case "Status":
                        // Only the exact text 1 sets HasFlag; any other value clears it.
                        if (ls[i] == "1")
                            record.HasFlag = true;
                        else
                            record.HasFlag = false;
                        break;
                    case "Level":
                        // int.Parse throws on an empty or non-numeric Level cell.
                        record.Level = int.Parse(ls[i]);
                        break;
                    case "Spec ID":
                        record.SpecemenType = ls[i];
                        break;


                    // Any header not matched above is treated as an analyte column.
                    default:
                        item.AnalyteName = parseAnalyteUnitLabel(headList[i]).AnalyteName;
                        item.UnitLabel = parseAnalyteUnitLabel(headList[i]).UnitLabel;
                        item.QualityValue = ls[i];
                        listTestItems.Add(item);
                        break;

                }
                record.TestItemSimDTOList = listTestItems;
            }
            return record;
        }

        private static DateTime ConvertToDateTime(String tStr)
        { 
            // Drops everything from the last colon onward, so a trailing 14:05:33:120 keeps only
            // 14:05:33. DateTime.Parse then reads what remains using the current culture. A value
            // with no colon gives index -1, and Substring throws.
            int index = tStr.LastIndexOf(':');
            string s = tStr.Substring(0, index);
            DateTime dt = DateTime.Parse(s);
            return dt;
            
        }
    }
}
