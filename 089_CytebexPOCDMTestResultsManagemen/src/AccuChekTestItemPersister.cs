/*
 * Prepares test item DTOs and turns them into data objects. Save works on the DTOs in place. It
 * resolves each item's analyte key, creating the analyte and reloading the cache when the
 * upper-cased name is unknown. It blanks limits that hold the text of float.MinValue or
 * float.MaxValue and turns the interpretation code into a flag key. GetTestItemsDOList copies each
 * DTO into a TestItemDO, attaches one flag row when FlagPKID is positive, and collects the item
 * notes into one shared list with repeated texts left out.
 */
using System;
using System.Collections.Generic; 
using System.Linq; 

using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.AppCacheMgmt;

using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.TestResultsManagement
{
    public class AccuChekTestItemPersister
    {
        public static TestItemInputDTO[] Save(List<TestItemInputDTO> testItemsList, DataAccessor da)
        {
            foreach (TestItemInputDTO testitem in testItemsList)
            {
                CachedItemDTO cachedAnalyte = null;
                // The cache is searched by the upper-cased name. A new analyte is stored with the
                // name as received, and the cache is then reloaded and searched again.
                cachedAnalyte = AppCacheMgr.GetInstance().GetAnalyteByName(testitem.Name.ToUpper());
                if (cachedAnalyte == null)
                {
                    AnalyteDO aDO = new AnalyteDO();
                    aDO.Name = testitem.Name;
                    aDO.NickName = testitem.Name;
                    aDO.type = testitem.Name;
                    aDO.ReportName = testitem.Name;
                    aDO.CreateTime = DateTime.Now;
                    aDO.SetState(DOState.NEW);
                    da.SaveChanges(aDO);

                    AppCacheMgr.GetInstance().RefreshAnalyteCache();
                    cachedAnalyte = AppCacheMgr.GetInstance().GetAnalyteByName(testitem.Name.ToUpper());
                }

                testitem.AnalytePKID = Convert.ToInt64(cachedAnalyte.ID);

                // Limits are strings, so the sentinels are compared as float.ToString() text in
                // the current culture. Blanking them matters because the "<" and ">" branches
                // below test the limits for emptiness.
                if (testitem.CriticallLow == float.MinValue.ToString() || testitem.CriticallLow == float.MaxValue.ToString())
                {
                    testitem.CriticallLow = string.Empty;
                }
                if (testitem.CriticalHigh == float.MinValue.ToString() || testitem.CriticalHigh == float.MaxValue.ToString())
                {
                    testitem.CriticalHigh = string.Empty;
                }
                if (testitem.NormalLow == float.MinValue.ToString() || testitem.NormalLow == float.MaxValue.ToString())
                {
                    testitem.NormalLow = string.Empty;
                }
                if (testitem.NormalHigh == float.MinValue.ToString() || testitem.NormalHigh == float.MaxValue.ToString())
                {
                    testitem.NormalHigh = string.Empty;
                }
                if (testitem.MsrlLow == float.MinValue.ToString() || testitem.MsrlLow == float.MaxValue.ToString())
                {
                    testitem.MsrlLow = string.Empty;
                }
                if (testitem.MsrHigh == float.MinValue.ToString() || testitem.MsrHigh == float.MaxValue.ToString())
                {
                    testitem.MsrHigh = string.Empty;
                }

                // "L", "H", "LL" and "HH" map straight to flag names. Codes that match no branch
                // leave FlagPKID unchanged.
                if (testitem.Interpretation == "L")
                {
                    int flag = AppCacheMgr.GetInstance().GetFlagIntIDByName("LOW");
                    testitem.FlagPKID = flag;
                }
                else if (testitem.Interpretation == "H")
                {
                    int flag = AppCacheMgr.GetInstance().GetFlagIntIDByName("HIGH");
                    testitem.FlagPKID = flag;
                }
                else if (testitem.Interpretation == "LL")
                {
                    int flag = AppCacheMgr.GetInstance().GetFlagIntIDByName("CRITICALLOW");
                    testitem.FlagPKID = flag;
                }
                else if (testitem.Interpretation == "HH")
                {
                    int flag = AppCacheMgr.GetInstance().GetFlagIntIDByName("CRITICALHIGH");
                    testitem.FlagPKID = flag;
                }
                else if (testitem.Interpretation == "<")
                {
                    // For "<", a present critical low gives the CRITICALLOW flag. Otherwise a
                    // present normal low rewrites the code to "L" with the LOW flag, so
                    // CriticallLow "" and NormalLow "70" gives "L" and LOW. Otherwise the code
                    // becomes "N" and no flag is set.
                    if (!string.IsNullOrEmpty(testitem.CriticallLow))
                    {
                        int flag = AppCacheMgr.GetInstance().GetFlagIntIDByName("CRITICALLOW");
                        testitem.FlagPKID = flag;
                    }
                    else if (string.IsNullOrEmpty(testitem.CriticallLow) && !string.IsNullOrEmpty(testitem.NormalLow))
                    {
                        testitem.Interpretation = "L";
                        int flag = AppCacheMgr.GetInstance().GetFlagIntIDByName("LOW");
                        testitem.FlagPKID = flag;
                    }
                    else
                    {
                        testitem.Interpretation = "N";
                    }
                }
                else if (testitem.Interpretation == ">")
                {
                    // ">" mirrors the "<" case using the critical high and normal high limits.
                    if (!string.IsNullOrEmpty(testitem.CriticalHigh))
                    {
                        int flag = AppCacheMgr.GetInstance().GetFlagIntIDByName("CRITICALHIGH");
                        testitem.FlagPKID = flag;
                    }
                    else if (string.IsNullOrEmpty(testitem.CriticalHigh) && !string.IsNullOrEmpty(testitem.NormalHigh))
                    {
                        testitem.Interpretation = "H";
                        int flag = AppCacheMgr.GetInstance().GetFlagIntIDByName("HIGH");
                        testitem.FlagPKID = flag;
                    }
                    else
                    {
                        testitem.Interpretation = "N";
                    }
                }
            }
            // The returned array holds the same DTO objects that were changed above.
            return testItemsList.ToArray();
        }

        public static List<TestItemDO> GetTestItemsDOList(List<TestItemInputDTO> testItemsList, DateTimeOffset testTime, out List<TestAnnotationDO> testItemsNotes)
        {
            testItemsNotes = new List<TestAnnotationDO>();
            List<TestItemDO> lstTestItemDOs = new List<TestItemDO>();

            foreach (TestItemInputDTO ti in testItemsList)
            {
                TestItemDO tiDO = new TestItemDO
                {
                    Name = ti.Name,
                    DisplayName = ti.Name,
                    AnalytePKID = ti.AnalytePKID,
                    UnitLabel = ti.Unit,
                    ReportedUnitLabel = ti.Unit,
                    QualityValue = ti.Value,
                    ReportedQualityValue = ti.Value,
                    RefLow = ti.NormalLow,
                    RefHigh = ti.NormalHigh,
                    RefCLow = ti.CriticallLow,
                    RefCHigh = ti.CriticalHigh,
                    RefMLow = ti.MsrlLow,
                    RefMHigh = ti.MsrHigh,
                    Status = ti.StatusCode,
                    MethodCode = ti.Method,
                    Interpretation = ti.Interpretation
                };

                if (ti.Notes != null && ti.Notes.Count > 0)
                {
                    // cnt counts every note of the item, including the skipped ones. Repeats are
                    // checked against notes from all items. With item A ["x"] and item B ["x",
                    // "y"], only A's "Note1" (x) and B's "Note2" (y) are added.
                    int cnt = 0;
                    foreach (string note in ti.Notes)
                    {
                        cnt++;

                        if (!testItemsNotes.Select(c => c.Value).Contains(note))
                        {
                            testItemsNotes.Add(AccuChekTestItemsNotesPersister.Save("Note" + cnt.ToString(), note, testTime));
                        }
                    }
                }
                
                tiDO.TestItemFlags = new List<TestItemFlagDO>();
                // A FlagPKID of 0 or less adds no flag row, but the item still gets an empty flag
                // list.
                if (ti.FlagPKID > 0)
                {
                    TestItemFlagDO flagDO = new TestItemFlagDO();
                    flagDO.FlagPKID = ti.FlagPKID;
                    tiDO.TestItemFlags.Add(flagDO);
                }
                lstTestItemDOs.Add(tiDO);
            }           

            return lstTestItemDOs;
        }
    }
}
