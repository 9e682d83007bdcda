/*
 * Turns incoming test items into stored form in two steps. Save works on the input DTOs in place.
 * It resolves each item's analyte, creating and caching a new analyte when the name is unknown,
 * clears sentinel range bounds, and derives a flag ID from the interpretation code.
 * GetTestItemsDOList then copies those DTOs into TestItemDO objects. It copies the AnalytePKID and
 * FlagPKID that Save filled, so Save has to run first. It also turns item notes into temperature
 * labels, critical-test marks and annotations.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Data;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.TestResultsManagement
{
    /// <summary>
    /// Test Item Persister
    /// </summary>
    public class TestItemsPersister
    {
        /// <summary>
        /// One static lock for all callers, so two threads can't both miss the same analyte in the
        /// cache and each insert it.
        /// </summary>
        private static readonly Object _AnalyteCacheLock = new object();

        /// <summary>
        /// to save the list of test item input dto and return the save result
        /// </summary>
        /// <param name="testItemsList">test item list</param>
        /// <param name="da">data accessor</param>
        /// <returns>saved object view's parent list which contains the id info for each saved item</returns>
        public static TestItemInputDTO[] Save(List<TestItemInputDTO> testItemsList, Cytebex.POC.Common.DataProvider.DataAccessor da)
        {
            // Items are changed in place, and the returned array holds the same objects.
            foreach (TestItemInputDTO item in testItemsList)
            {
                string name = item.Name;
                if (item.Notes != null && item.Notes.Count > 0)
                {
                    // A "PT" note switches the item to its own analyte; for example "GLU" becomes
                    // "GLUPT".
                    string ptNote = item.Notes.Where<string>(c => c.Equals("PT")).FirstOrDefault();
                    if (ptNote != null)
                    {
                        name = item.Name + "PT";
                    }
                }
                Cytebex.POC.DM.Framework.CachedItemDTO analyte;
                lock (_AnalyteCacheLock)
                {
                    // The cache is queried with the upper-cased name, while a new analyte is
                    // stored with the name as given.
                    analyte = DM.AppCacheMgmt.AppCacheMgr.GetInstance().GetAnalyteByName(name.ToUpper());
                    if (analyte == null)
                    {
                        AnalyteDO analyteNew = new AnalyteDO();
                        analyteNew.Name = name;
                        analyteNew.Active = true;
                        analyteNew.NickName = name;
                        analyteNew.type = name;
                        analyteNew.ReportName = name;
                        analyteNew.CreateTime = DateTime.Now;
                        analyteNew.SetState(DOState.CREATED);
                        // The new analyte is saved, the cache is refreshed and the lookup is
                        // repeated, all inside the lock, so the ID read next comes from the cache.
                        da.SaveChanges(analyteNew);
                        DM.AppCacheMgmt.AppCacheMgr.GetInstance().RefreshAnalyteCache();
                        analyte = DM.AppCacheMgmt.AppCacheMgr.GetInstance().GetAnalyteByName(name.ToUpper());
                    }
                } // release lock
                // Convert.ToInt64 turns the cached ID into the item's analyte key.
                item.AnalytePKID = Convert.ToInt64(analyte.ID);
                #region Process the null/empty range value
                // A bound equal to the string form of float.MinValue or float.MaxValue means "no
                // bound" and is cleared. This must happen before the flag handling, which tests
                // these bounds for emptiness.
                if (item.CriticallLow == float.MinValue.ToString() || item.CriticallLow == float.MaxValue.ToString())
                {
                    item.CriticallLow = string.Empty;
                }
                if (item.CriticalHigh == float.MinValue.ToString() || item.CriticalHigh == float.MaxValue.ToString())
                {
                    item.CriticalHigh = string.Empty;
                }
                if (item.NormalLow == float.MinValue.ToString() || item.NormalLow == float.MaxValue.ToString())
                {
                    item.NormalLow = string.Empty;
                }
                if (item.NormalHigh == float.MinValue.ToString() || item.NormalHigh == float.MaxValue.ToString())
                {
                    item.NormalHigh = string.Empty;
                }
                if (item.MsrlLow == float.MinValue.ToString() || item.MsrlLow == float.MaxValue.ToString())
                {
                    item.MsrlLow = string.Empty;
                }
                if (item.MsrHigh == float.MinValue.ToString() || item.MsrHigh == float.MaxValue.ToString())
                {
                    item.MsrHigh = string.Empty;
                }
                #endregion
                #region FlagPKID
                //Flag handling
                if (item.Interpretation == "L")
                {
                    // Direct codes map one-to-one: L to LOW, H to HIGH, LL to CRITICALLOW, HH to
                    // CRITICALHIGH. Any code not handled here leaves FlagPKID unchanged.
                    int lowflagid = DM.AppCacheMgmt.AppCacheMgr.GetInstance().GetFlagIntIDByName("LOW");
                    item.FlagPKID = lowflagid;
                }
                else if (item.Interpretation == "H")
                {
                    int highflagid = DM.AppCacheMgmt.AppCacheMgr.GetInstance().GetFlagIntIDByName("HIGH");
                    item.FlagPKID = highflagid;
                }
                else if (item.Interpretation == "LL")
                {
                    int lowflagid = DM.AppCacheMgmt.AppCacheMgr.GetInstance().GetFlagIntIDByName("CRITICALLOW");
                    item.FlagPKID = lowflagid;
                }
                else if (item.Interpretation == "HH")
                {
                    int highflagid = DM.AppCacheMgmt.AppCacheMgr.GetInstance().GetFlagIntIDByName("CRITICALHIGH");
                    item.FlagPKID = highflagid;
                }
                else if (item.Interpretation == "<")
                {
                    // For "<" (below measurable range), a known critical low gives CRITICALLOW
                    // while the interpretation stays "<".
                    if (!string.IsNullOrEmpty(item.CriticallLow))
                    {
                        int lowflagid = DM.AppCacheMgmt.AppCacheMgr.GetInstance().GetFlagIntIDByName("CRITICALLOW");
                        item.FlagPKID = lowflagid;
                    }
                    else if ((string.IsNullOrEmpty(item.CriticallLow)) && !string.IsNullOrEmpty(item.NormalLow))
                    {
                        //It means we believe the low is beyond the normal range, so we will still trigger low alert, but we can't give a critical low alert due to no critical low range info
                        item.Interpretation = "L";
                        // With only a normal low bound, the result is downgraded to a plain low:
                        // interpretation "L" and the LOW flag.
                        int lowflagid = DM.AppCacheMgmt.AppCacheMgr.GetInstance().GetFlagIntIDByName("LOW");
                        item.FlagPKID = lowflagid;
                    }
                    else
                    {
                        // With neither bound, the item becomes normal and gets no flag.
                        item.Interpretation = "N";
                    }
                }
                else if (item.Interpretation == ">")
                {
                    // Mirrors the "<" case: a critical high bound gives CRITICALHIGH, a normal
                    // high alone gives "H" with HIGH, and neither gives "N".
                    if (!string.IsNullOrEmpty(item.CriticalHigh))
                    {
                        int highflagid = DM.AppCacheMgmt.AppCacheMgr.GetInstance().GetFlagIntIDByName("CRITICALHIGH");
                        item.FlagPKID = highflagid;
                    }
                    else if ((string.IsNullOrEmpty(item.CriticalHigh)) && !string.IsNullOrEmpty(item.NormalHigh))
                    {
                        //It means we believe the high is beyond the normal range, so we will still trigger high alert, but we can't give a critical high alert due to no critical high range info
                        item.Interpretation = "H";
                        int flagid = DM.AppCacheMgmt.AppCacheMgr.GetInstance().GetFlagIntIDByName("HIGH");
                        item.FlagPKID = flagid;
                    }
                    else
                    {
                        item.Interpretation = "N";
                    }
                }
                #endregion
            }
            // The array holds the same objects as the input list, now carrying AnalytePKID,
            // FlagPKID and the adjusted interpretation and bounds.
            return testItemsList.ToArray();
        }

        /// <summary>
        /// Convert TestItemInputDTO to TestItemDO
        /// </summary>
        /// <param name="testItemsList">TestItemInputDTO list</param>
        /// <param name="calcPatientTemp">temperature for later temperature conversion</param>
        /// <returns>TestItemDO list</returns>
        public static List<TestItemDO> GetTestItemsDOList(List<TestItemInputDTO> testItemsList, DateTimeOffset testTime,
            out List<TestAnnotationDO> testItemsNotes, string calcPatientTemp = null)
        {
            // The annotation list is shared by all items in this call, so the duplicate check
            // below works across items.
            testItemsNotes = new List<TestAnnotationDO>();
            List<TestItemDO> testItems = new List<TestItemDO>();
            foreach (TestItemInputDTO item in testItemsList)
            {
                TestItemDO testItem = new TestItemDO();
                testItem.Name = item.Name;
                // Uses the localized display name when the lookup finds one, else the raw item
                // name.
                if (TestRecordConstants.LookupLocalizedDisplayNameByAnalyteName(item.Name) != null)
                {
                    testItem.DisplayName = TestRecordConstants.LookupLocalizedDisplayNameByAnalyteName(item.Name);
                }
                else
                {
                    testItem.DisplayName = item.Name;
                }
                testItem.AnalytePKID = item.AnalytePKID;
                testItem.UnitLabel = item.Unit;
                testItem.ReportedUnitLabel = item.Unit;
                // Measured and reported values both get the localized value when one exists, else
                // the raw value.
                if (TestRecordConstants.LookupLocalizedValByAnalyteVal(item.Value) != null)
                {
                    testItem.QualityValue = TestRecordConstants.LookupLocalizedValByAnalyteVal(item.Value);
                    testItem.ReportedQualityValue = TestRecordConstants.LookupLocalizedValByAnalyteVal(item.Value);
                }
                else
                {
                    testItem.QualityValue = item.Value;
                    testItem.ReportedQualityValue = item.Value;
                }

                // Each reference bound is the indicator, when present, followed by the converted
                // number; with no indicator, only the converted number is stored.
                testItem.RefLow = !string.IsNullOrEmpty(item.NormalLowIndicator) ? item.NormalLowIndicator + DM.Utilities.NumberUtil.ConvertDecimalPointToUSFormat(item.NormalLow) : DM.Utilities.NumberUtil.ConvertDecimalPointToUSFormat(item.NormalLow);
                testItem.RefHigh = !string.IsNullOrEmpty(item.NormalHighIndicator) ? item.NormalHighIndicator + DM.Utilities.NumberUtil.ConvertDecimalPointToUSFormat(item.NormalHigh) : DM.Utilities.NumberUtil.ConvertDecimalPointToUSFormat(item.NormalHigh);
                testItem.RefCLow = !string.IsNullOrEmpty(item.CriticalLowIndicator) ? item.CriticalLowIndicator + DM.Utilities.NumberUtil.ConvertDecimalPointToUSFormat(item.CriticallLow) : DM.Utilities.NumberUtil.ConvertDecimalPointToUSFormat(item.CriticallLow);
                testItem.RefCHigh = !string.IsNullOrEmpty(item.CriticalHighIndicator) ? item.CriticalHighIndicator + DM.Utilities.NumberUtil.ConvertDecimalPointToUSFormat(item.CriticalHigh) : DM.Utilities.NumberUtil.ConvertDecimalPointToUSFormat(item.CriticalHigh);
                testItem.RefMLow = !string.IsNullOrEmpty(item.MsrLowIndicator) ? item.MsrLowIndicator + DM.Utilities.NumberUtil.ConvertDecimalPointToUSFormat(item.MsrlLow) : DM.Utilities.NumberUtil.ConvertDecimalPointToUSFormat(item.MsrlLow);
                testItem.RefMHigh = !string.IsNullOrEmpty(item.MsrHighIndicator) ? item.MsrHighIndicator + DM.Utilities.NumberUtil.ConvertDecimalPointToUSFormat(item.MsrHigh) : DM.Utilities.NumberUtil.ConvertDecimalPointToUSFormat(item.MsrHigh);
                testItem.Status = item.StatusCode;
                testItem.MethodCode = item.Method;
                testItem.Interpretation = item.Interpretation;
                // The three internal simulation results are stored as their string forms.
                testItem.IntQCL1Status = item.InternalSimL1Result.ToString();
                testItem.IntQCL2Status = item.InternalSimL2Result.ToString();
                testItem.IntQCL3Status = item.InternalSimL3Result.ToString();

                //Calc patient temp
                if (item.Notes != null && item.Notes.Count > 0)
                {
                    float calculatedTemp = 0;
                    // A first note that doesn't parse leaves calculatedTemp at 0, so it is kept as
                    // an ordinary note.
                    float.TryParse(item.Notes[0], out calculatedTemp);
                    // A positive number in the first note marks the item as temperature-corrected.
                    // The label depends on calcPatientTemp: any "F" (either case) gives "
                    // (98.6F)", otherwise or when absent " (37C)". The note is then removed so it
                    // doesn't become an annotation.
                    if (calculatedTemp > 0)
                    {
                        //Service will send us the corrected temp in Fahrenheit, but temp in celcius is also suppprted
                        if (!string.IsNullOrEmpty(calcPatientTemp))
                        {
                            if (calcPatientTemp.ToUpper().Contains("F"))
                            {
                                testItem.DisplayName = item.Name + " (98.6F)";
                            }
                            else
                            {
                                testItem.DisplayName = item.Name + " (37C)";
                            }
                        }
                        else
                        {
                            testItem.DisplayName = item.Name + " (37C)";
                        }
                        //After TE stored the info, remove the note related with patient calc temp from the test item notes list
                        item.Notes.RemoveAt(0);
                    }
                    // A "PT" note overrides both names set above: Name gets a "PT" suffix to match
                    // the analyte chosen in Save, and DisplayName gets " (patient temp.)".
                    string ptNote = item.Notes.Where<string>(c => c.Equals("PT")).FirstOrDefault();
                    if (ptNote != null)
                    {
                        testItem.Name = item.Name + "PT";
                        testItem.DisplayName = item.Name + " (patient temp.)";
                    }

                    // A "Critical Test" note sets CriticalTest and adds an annotation keyed by the
                    // item name, including any "PT" suffix.
                    string criticalTestNote = item.Notes.Where<string>(c => c.Equals("Critical Test")).FirstOrDefault();
                    if (criticalTestNote != null)
                    {
                        testItem.CriticalTest = true;
                        testItemsNotes.Add(TestItemsNotesPersister.Save(testItem.Name, "Critical Test", testTime));
                    }

                    // The remaining notes, excluding the markers PT, Critical Test, Non-Critical
                    // Test and None, become numbered annotations.
                    List<string> aat = item.Notes.Where(c => !c.Equals("PT") && !c.Equals("Critical Test") && !c.Equals("Non-Critical Test") && !c.Equals("None")).ToList();
                    if (aat != null && aat.Count > 0)
                    {
                        // The counter rises for every remaining note, even skipped ones. Example:
                        // notes ["A","B"] where "A" was already collected from an earlier item
                        // give only "Note2" with value "B".
                        int i = 0;
                        foreach (string temp in aat)
                        {
                            i++;
                            // Skips a note whose text matches the Value of any annotation already
                            // collected in this call.
                            if (!testItemsNotes.Select<TestAnnotationDO, string>(c => c.Value).Contains(temp))
                            {
                                testItemsNotes.Add(TestItemsNotesPersister.Save("Note" + i, temp, testTime));
                            }
                        }
                    }
                }
                // Each item gets a flag list, empty unless Save assigned a positive FlagPKID, in
                // which case it holds one flag.
                testItem.TestItemFlags = new List<TestItemFlagDO>();
                if (item.FlagPKID > 0)
                {
                    TestItemFlagDO testItemFlag = new TestItemFlagDO();
                    testItemFlag.FlagPKID = item.FlagPKID;
                    testItem.TestItemFlags.Add(testItemFlag);
                }
                testItems.Add(testItem);
            }
            return testItems;
        }
    }
}
