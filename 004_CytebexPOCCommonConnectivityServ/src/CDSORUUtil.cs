/*
 * Turns selected extra items of a stored test record into OBX elements and appends them to an ORU
 * XML element. The control ID is parsed as the record's key, and the record is loaded through a
 * DataAccessor. Only items with one of seven fixed names are kept. Each one is written into a
 * pipe-delimited OBX template, split on '|', and stored as numbered children OBX.1, OBX.2 and so
 * on. The method returns how many OBX elements were added, or -1 when the ID is not a number or no
 * record has it.
 */
using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;
using System.Linq;
using System;
using System.Data.Objects;
using System.Xml.Linq;

namespace Cytebex.POC.Common.ConnectivityServicesEx
{
    public class CDSORUUtil
    {
        private const string SampleType = "SampleType";
        private const string Field1 = "Field1";
        private const string Field2 = "Field2";
        private const string Field3 = "Field3";
        private const string PatientTemp = "PatientTemp";
        private const string FIO2 = "FIO2";
        private const string CPBApplied = "CPBApplied";
        /// <summary>
        /// For Name "FIO2" and Value "40" this gives "|ST|^^^FIO2||40||||||F", which splits into 11
        /// parts: OBX.2 is "ST", OBX.3 is "^^^FIO2", OBX.5 is "40", OBX.11 is "F", and the rest are
        /// empty.
        /// </summary>
        private const string _OBX_tmpt = "|ST|^^^{0}||{1}||||||F";
        private const char _ComponentSeparator = '|';
        private const string OBXTag = "OBX";

        /// <summary>
        /// Builid NTE fields to ORU/OBX
        /// </summary>
        /// <param name="oruRoot"></param>
        /// <param name="controlID"></param>
        /// <returns></returns>
        public static int BuildOBXFromNTE(XElement oruRoot, string controlID)
        {
            long PKID = -1;
            // A control ID that is not a whole number returns -1 before any database access.
            bool success = long.TryParse(controlID, out PKID);
            if (!success)
                return -1;

            DataAccessor dac = new DataAccessor();
            // OverwriteChanges refreshes the entity from the store rather than keeping cached
            // values.
            TestRecordDO testRecord = dac.LoadQuery<TestRecordDO>(MergeOption.OverwriteChanges).Where(c => c.ID == PKID).FirstOrDefault();
            if (null == testRecord)
            {
                return -1;
            }
            // This query is deferred, so it is evaluated again by the loop and by the final Count.
            var nteItems = from c in testRecord.ExtraItems where c.Name == SampleType || c.Name == Field1 || c.Name == Field2 || c.Name == Field3 || c.Name == PatientTemp || c.Name == FIO2 || c.Name == CPBApplied select c;
            foreach (ExtraItemDO item in nteItems)
            {
                string obx = String.Format(_OBX_tmpt, item.Name, item.Value);//build obx items
                // A name or value that itself contains '|' splits into extra parts and shifts the
                // numbers of the later children.
                string[] obxItems = obx.Split(_ComponentSeparator);//split obx string
                XElement nteElement = new XElement(OBXTag, "");
                int idx = 0;
                foreach (string itm in obxItems)
                {
                    idx++;
                    string tagName = string.Format("{0}.{1}", OBXTag, idx);//tagname=OBX.1/OBX.2.../
                    XElement child = new XElement(tagName, "");//child node of OBX
                    // Empty parts still produce a child element, so the numbering stays aligned
                    // with the template's field positions.
                    if (!string.IsNullOrEmpty(itm))
                    {
                        child.Value = itm;//assign node value
                    }
                    nteElement.Add(child);//add node to OBX
                }
                oruRoot.Add(nteElement);//add OBX to element OBURN
            }
            dac.Dispose();
            return nteItems.Count();//return the number of OBX we added to OBURN
        }
    }
}
