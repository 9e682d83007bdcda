/*
 * Prepares device test items in two steps. Save resolves each item's analyte by upper-cased name,
 * inserting a new analyte and refreshing the cache on a miss, and turns interpretation codes into
 * flag IDs; it changes the input items in place. GetTestItemsDOList then builds TestItemDOs from
 * those items, copying the AnalytePKID and FlagPKID that Save set. It also names each item after
 * its cached analyte and collects per-item notes as annotations. Save must run first for those IDs
 * to be filled.
 */
using System;
using System.Collections.Generic;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.TestResultsManagement
{
	public class PiccoloTestItemPersister
	{

		/// <summary>
		/// The items are changed in place, and the returned array holds the same item objects as
		/// the input list.
		/// </summary>
		public static TestItemInputDTO[] Save(List<TestItemInputDTO> testItemsList, DataAccessor da)
		{
			foreach (TestItemInputDTO testItemInputDTO in testItemsList)
			{
				CachedItemDTO NameMenuFound = null;
				NameMenuFound = AppCacheMgr.GetInstance().GetAnalyteByDescription(testItemInputDTO.Name.ToUpper());

				// On a miss, a new analyte is saved with the item's name in every name field. The
				// cache is refreshed and looked up again, so the PKID always comes from the cache.
				if (NameMenuFound == null)
				{
					AnalyteDO analyteDO = new AnalyteDO();
					analyteDO.Name = testItemInputDTO.Name;
					analyteDO.NickName = testItemInputDTO.Name;
					analyteDO.type = testItemInputDTO.Name;
					analyteDO.Description = testItemInputDTO.Name;
					analyteDO.ReportName = testItemInputDTO.Name;
					analyteDO.CreateTime = DateTime.Now;
					analyteDO.SetState(DOState.New);

					da.SaveChanges(analyteDO);

					AppCacheMgr.GetInstance().RefreshAnalyteCache();

					NameMenuFound = AppCacheMgr.GetInstance().GetAnalyteByDescription(testItemInputDTO.Name.ToUpper());
				}

				testItemInputDTO.AnalytePKID = Convert.ToInt64(NameMenuFound.ID);

				// Direct mappings are L to LOW, H to HIGH, LL to CRITICALLOW and HH to
				// CRITICALHIGH. Codes not handled here leave FlagPKID unchanged.
				if (testItemInputDTO.Interpretation == "L")
				{
					int lowInAppCache = AppCacheMgr.GetInstance().GetFlagIntIDByName("LOW");
					testItemInputDTO.FlagPKID = lowInAppCache;
				}
				else if (testItemInputDTO.Interpretation == "H")
				{
					int highInAppCache = AppCacheMgr.GetInstance().GetFlagIntIDByName("HIGH");
					testItemInputDTO.FlagPKID = highInAppCache;
				}
				else if (testItemInputDTO.Interpretation == "LL")
				{
					int critLowInAppCache = AppCacheMgr.GetInstance().GetFlagIntIDByName("CRITICALLOW");
					testItemInputDTO.FlagPKID = critLowInAppCache;
				}
				else if (testItemInputDTO.Interpretation == "HH")
				{
					int critHighInAppCache = AppCacheMgr.GetInstance().GetFlagIntIDByName("CRITICALHIGH");
					testItemInputDTO.FlagPKID = critHighInAppCache;
				}
				else if (testItemInputDTO.Interpretation == "<")
				{
					// For "<", a critical-low range means the CRITICALLOW flag and the
					// interpretation stays "<". Otherwise a normal-low range rewrites it to "L"
					// with the LOW flag. For example, an empty critical low with a normal low of
					// "3.5" becomes "L". With neither range it becomes "N" and gets no flag.
					if(!string.IsNullOrEmpty(testItemInputDTO.CriticallLow))
					{
						int critHighInAppCache = AppCacheMgr.GetInstance().GetFlagIntIDByName("CRITICALLOW");
						testItemInputDTO.FlagPKID = critHighInAppCache;
					}
					else if(string.IsNullOrEmpty(testItemInputDTO.CriticallLow) && !string.IsNullOrEmpty(testItemInputDTO.NormalLow))
					{
						testItemInputDTO.Interpretation = "L";
						int lowInAppCache = AppCacheMgr.GetInstance().GetFlagIntIDByName("LOW");
						testItemInputDTO.FlagPKID = lowInAppCache;
					}
					else 
					{
						testItemInputDTO.Interpretation = "N";
					}
				}
				else if (testItemInputDTO.Interpretation == ">")
				{

					// ">" mirrors the "<" case: CRITICALHIGH when a critical high exists,
					// otherwise "H" with HIGH when a normal high exists, otherwise "N" with no
					// flag.
					if(!string.IsNullOrEmpty(testItemInputDTO.CriticalHigh))
					{
						int critHighInAppCache = AppCacheMgr.GetInstance().GetFlagIntIDByName("CRITICALHIGH");
						testItemInputDTO.FlagPKID = critHighInAppCache;
					}
					else if (string.IsNullOrEmpty(testItemInputDTO.CriticalHigh) && !string.IsNullOrEmpty(testItemInputDTO.NormalHigh))
					{
						testItemInputDTO.Interpretation = "H";
						int highInAppCache = AppCacheMgr.GetInstance().GetFlagIntIDByName("HIGH");
						testItemInputDTO.FlagPKID = highInAppCache;
					}
					else 
					{
						testItemInputDTO.Interpretation = "N";
					}
				}
			}

			return testItemsList.ToArray();
		}


		/// <summary>
		/// Returns one TestItemDO per input item in the same order; testItemsNotes receives the
		/// per-item notes, empty when there are none.
		/// </summary>
		public static List<TestItemDO> GetTestItemsDOList(List<TestItemInputDTO> testItemsList, DateTimeOffset testTime ,
			out List<TestAnnotationDO> testItemsNotes)
		{
			testItemsNotes = new List<TestAnnotationDO>();
			List<TestItemDO> testItems = new List<TestItemDO>();

			CachedItemDTO NameMenuFound = null;

			foreach (TestItemInputDTO testItemInputDTO in testItemsList)
			{
				TestItemDO testItemDO = new TestItemDO();
				NameMenuFound = AppCacheMgr.GetInstance().GetAnalyteByDescription(testItemInputDTO.Name.ToUpper());
				// When the analyte is not in the cache, Name, DisplayName and Notes stay unset and
				// that item's notes are not collected.
				if (NameMenuFound != null)
				{
					//Piccolo memu name does not match the analyte DO name. Always map the test item name/DisplayName to the analyteDO name.
                    if (testItemInputDTO.Notes != null && testItemInputDTO.Notes.Count > 0)
                    {
                        foreach (string note in testItemInputDTO.Notes)
                        {
                            testItemsNotes.Add(PiccoloTestItemsNotesPersister.Save(NameMenuFound.Value.ToString(), note, testTime));
                        }
                    }
					// Notes keeps the device's own item name, while Name and DisplayName take the
					// cached analyte value.
					testItemDO.Notes = testItemInputDTO.Name;
					testItemDO.Name = NameMenuFound.Value.ToString(); ;
					testItemDO.DisplayName = NameMenuFound.Value.ToString(); ;
				}
				testItemDO.AnalytePKID = testItemInputDTO.AnalytePKID;
				testItemDO.UnitLabel = testItemInputDTO.Unit;
				testItemDO.ReportedUnitLabel = testItemInputDTO.Unit;
				// The measured value and its unit are copied to both the raw and the reported
				// fields, so they start out equal.
				testItemDO.QualityValue = testItemInputDTO.Value;
				testItemDO.ReportedQualityValue = testItemInputDTO.Value;
				testItemDO.RefLow = testItemInputDTO.NormalLow;
				testItemDO.RefHigh = testItemInputDTO.NormalHigh;
				testItemDO.RefCLow = testItemInputDTO.CriticallLow;
				testItemDO.RefCHigh = testItemInputDTO.CriticalHigh;
				testItemDO.RefMLow = testItemInputDTO.MsrlLow;
				testItemDO.RefMHigh = testItemInputDTO.MsrHigh;
				testItemDO.Status = testItemInputDTO.StatusCode;
				testItemDO.MethodCode = testItemInputDTO.Method;
				testItemDO.Interpretation = testItemInputDTO.Interpretation;
				testItemDO.TestItemFlags = new List<TestItemFlagDO>();
				// A FlagPKID of 0 means no flag, so a flag row is added only for a positive ID set
				// by Save.
				if (testItemInputDTO.FlagPKID > 0)
				{
					TestItemFlagDO TestItemFlagDO = new TestItemFlagDO();
					TestItemFlagDO.FlagPKID = testItemInputDTO.FlagPKID;
					testItemDO.TestItemFlags.Add(TestItemFlagDO);
				}

				testItems.Add(testItemDO);
			}

			return testItems;
		}

	}
}
