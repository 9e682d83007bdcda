/*
 * Resolves a LOINC code for an analyte and specimen type, returning an empty string rather than
 * null when nothing matches. The public method first runs a filtered search on device-model codes,
 * keyed by model ID, analyte and specimen. If that finds nothing, it falls back to the analyte
 * universal code table, where a specimen-specific row takes priority over the analyte's default
 * row. A separate static path reads LOINC.xml from the configuration folder into a shared
 * name-to-code dictionary and guards the load with a flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.IO;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;
using System.Data.Objects;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.Common.ConnectivityServicesEx
{
    public class LoincManager
    {
        /// <summary>
        /// Shared by every caller. The flag is set only after a load finishes without an exception,
        /// and the dictionary is never cleared.
        /// </summary>
        private static bool _loincCodeLoaded = false;
        private static Dictionary<string, string> _loincDictionary = new Dictionary<string, string>();

        /// <summary>
        /// get loinc code for an analyte and specimen type
        /// </summary>
        /// <param name="deviceModelPKID"></param>
        /// <param name="analyteName"></param>
        /// <param name="specimenName"></param>
        /// <returns></returns>
        public static string GetLOINCCode(long? deviceModelPKID, string analyteName, string specimenName)
        {

            string loincCode = _GetLOINCCode(deviceModelPKID, analyteName, specimenName);
            if (string.IsNullOrEmpty(loincCode))
            {
                // Reached when the model lookup returns "", which includes the case of a null
                // model ID.
                loincCode = GetLOINCCode(analyteName, specimenName);
            }

            // A matched row's Code can itself be null, so this keeps the null-free contract of the
            // method.
            if (null == loincCode)
            {
                loincCode = "";
            }

            return loincCode;
        }

        /// <summary>
        /// Precedence: the row matching both specimen and analyte, then the analyte's default row.
        /// With no specimen given, only the default row is tried.
        /// </summary>
        private static string GetLOINCCode(string keyName, string specimentype)
        {
            String LOINCCOde = "";

            if (!keyName.IsNullOrEmpty())
            {
                if (!specimentype.IsNullOrEmpty())
                {  //first priority is the code of the specimen type, then the default code
                    using (DataAccessor dac = new DataAccessor())
                    {
                        AnalyteUniversalCodeDO item = dac.LoadQuery<AnalyteUniversalCodeDO>(MergeOption.OverwriteChanges).Where(c => c.SpecimenType.Name == specimentype && c.Analyte.Name == keyName).FirstOrDefault();

                        if (item != null)
                        {
                            LOINCCOde = item.Code;
                        }
                        else
                        {
                            // Same default lookup as the no-specimen branch, used when no row
                            // matches this specimen.
                            item = dac.LoadQuery<AnalyteUniversalCodeDO>(MergeOption.OverwriteChanges).Where(c => c.ISDefault == true && c.Analyte.Name == keyName).FirstOrDefault();
                            if (item != null)
                            {
                                LOINCCOde = item.Code;
                            }
                        }
                    }
                }
                else
                {
                    using (DataAccessor dac = new DataAccessor())
                    {
                        AnalyteUniversalCodeDO item = dac.LoadQuery<AnalyteUniversalCodeDO>(MergeOption.OverwriteChanges).Where(c => c.ISDefault == true && c.Analyte.Name == keyName).FirstOrDefault();
                        if (item != null)
                        {
                            LOINCCOde = item.Code;
                        }
                    }
                }
            }
            return LOINCCOde;
        }

        private static string _GetLOINCCode(long? modelPKID, string analyteName, string specimenName)
        {
            string PKID = null;
            if (modelPKID != null)
            {
                PKID = $"{modelPKID}";
            }
            // A null model ID ends here with "" and no database query.
            if (string.IsNullOrEmpty(PKID))
            {
                return "";
            }

            // For model ID 12, analyte "K" and specimen "Blood", the three filters carry "12", "K"
            // and "Blood".
            List<FilterDO> filters = new List<FilterDO>();


            LOINCCodeFilterDef fltDef = new LOINCCodeFilterDef();
            FilterDO filter = fltDef.ModelPKID;
            filter.ItemValues = PKID;
            filters.Add(filter);

            filter = fltDef.AnalyteName;
            filter.ItemValues = analyteName;
            filters.Add(filter);

            filter = fltDef.SpecimenTypeName;
            filter.ItemValues = specimenName;
            filters.Add(filter);
            filters.ToArray();

            using (DataAccessor dal = new DataAccessor())
            {
                DataRequest<DeviceModelLOINCodeDDO> lstReq = new DataRequest<DeviceModelLOINCodeDDO>();
                lstReq.RequestType = DataRequestType.ModelFilter;

                foreach (FilterDO flt in filters)
                {
                    // Each filter is added as its own single-item list in the request's filter
                    // list.
                    lstReq.FilterList.Add(new List<BaseDO> { flt });
                }

                List<DeviceModelLOINCodeDDO> plainLOINCList = dal.Search<DeviceModelLOINCodeDDO>(lstReq);
                if (plainLOINCList.Count > 0)
                {
                    // When several rows match, only the first returned row's code is used.
                    return plainLOINCList.First().Code;

                }
                return "";
            }

        }




        /// <summary>
        /// load already known LOINC code to dictionary
        /// </summary>
        private static void _LoadLOINCMap()
        {
            // Any exception is logged and leaves the flag false, so a later call tries the load
            // again.
            try
            {
                if (!_loincCodeLoaded)
                {
                    string configurePath = ConfigurationPath.Path + "\\LOINC.xml";
                    XmlDocument doc = new XmlDocument();
                    doc.Load(configurePath);
                    _LoadLOINCCodes(doc);
                    _loincCodeLoaded = true;
                }
            }
            catch (Exception ex)
            {
                Cytebex.POC.Framework.TraceLog.LogException("LOINC Manager", ex);
            }
        }

        private static void _LoadLOINCCodes(XmlDocument doc)
        {
            if (doc != null)
            {
                // Panel and Analyte entries share one dictionary. A missing attribute reads as "",
                // and a repeated Name makes Add throw, which ends the load partway through.
                XmlNodeList Root = doc.SelectNodes("//Panel");
                foreach (XmlNode node in Root)
                {
                    var item = node as XmlElement;
                    var key = item.GetAttribute("Name");
                    var value = item.GetAttribute("value");
                    _loincDictionary.Add(key, value);
                }

                Root = doc.SelectNodes("//Analyte");
                foreach (XmlNode node in Root)
                {
                    var item = node as XmlElement;
                    var key = item.GetAttribute("Name");
                    var value = item.GetAttribute("value");
                    _loincDictionary.Add(key, value);
                }
            }
        }
    }
}
