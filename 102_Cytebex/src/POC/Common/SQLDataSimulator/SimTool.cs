/*
 * Moves range limits stored as XML on test items into the items' flat reference-range properties.
 * ConvertRangeXml2PrimitiveProps loads every TestItemDO and deserializes its patient range and its
 * QC range where each is present. It copies their string limits across, marks each touched item
 * modified, and saves all collected items in a single SaveChanges call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Utilities;
namespace Cytebex.POC.Common.SQLDataSimulator
{
    public class SimTool
    {
        public static void ConvertRangeXml2PrimitiveProps()
        {
            DataAccessor da = new DataAccessor();
            List<BaseDO> listDOs = new List<BaseDO>();
            List<TestItemDO> listTestItemDO = da.LoadQuery<TestItemDO>(System.Data.Objects.MergeOption.OverwriteChanges).ToList();            
           
            foreach (TestItemDO item in listTestItemDO)
            {
                String xml = "";
                // Items whose range string is null or empty are left unchanged and are not added
                // for saving.
                if (!String.IsNullOrEmpty(item.AppliedAnalyteRangeLimit))
                {
                    xml = item.AppliedAnalyteRangeLimit;
                    //AppliedAnalyteRangeLimit
                    AppliedAnalyteRangeLimit range = TestRecordUtil.Deserialize<AppliedAnalyteRangeLimit>(xml);
                    item.RefLow = range.LowString;
                    item.RefHigh = range.HighString;

                    // These set the critical low and high limits.
                    item.RefCLow = range.CriticalLowString;
                    item.RefCHigh = range.CriticalHighString;

                    item.RefMLow = range.MeasurableLowString;
                    item.RefMHigh = range.MeasurableHighString;

                    // The item is marked modified so that the final SaveChanges writes the copied
                    // values back.
                    item.SetState(DOState.MODIFIED, true);
                    listDOs.Add(item);
                }
                if (!String.IsNullOrEmpty(item.AppliedQCAnalyteRangeLimit))
                {
                    xml = item.AppliedQCAnalyteRangeLimit;
                    //AppliedQCAnalyteRangeLimit
                    AppliedQCAnalyteRangeLimit qcRange = TestRecordUtil.Deserialize<AppliedQCAnalyteRangeLimit>(xml);
                    // When a QC range exists too, its expected limits overwrite RefLow and
                    // RefHigh again.
                    item.RefLow = qcRange.ExpectedLimitLowString;
                    item.RefHigh = qcRange.ExpectedLimitHighString;
                    item.SetState(DOState.MODIFIED, true);
                    listDOs.Add(item);             
                }
            }
            // Nothing is saved when no item held range XML. If any Deserialize call throws, the
            // loop stops before this point and no item is written.
            if (listDOs.Count > 0)
                da.SaveChanges(listDOs);
            
        }
    }
}
