/*
 * Turns environment readings, result-ID annotations and manufacturer/product IDs into name-value
 * ExtraItemDO rows, each stamped with the current time and paired with a display label from
 * TestRecordLabelConstants. Every method is static, builds a new list and returns it without
 * touching storage, so the caller decides how the rows are attached and saved. Null or blank
 * inputs yield an empty or shorter list rather than an error.
 */
using System;
using System.Collections.Generic;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.TestResultsManagement
{
    public class DFExtraDataPersister
    {
      
        /// <summary>
        /// Produces exactly ten items in a fixed order, one per environment field, whenever envDTO
        /// is non-null; a null DTO gives an empty list. Each item's Name is a fixed key and its
        /// Value copies the DTO field as-is, so empty fields still produce rows.
        /// </summary>
        public static List<ExtraItemDO> SaveEnv(EnvInputDTO envDTO)
        {
            List<ExtraItemDO> extraItemDOs = new List<ExtraItemDO>();
            if (envDTO != null)
            {
                // The same variable is reassigned for each field, but a new instance is created
                // every time so earlier list entries are not overwritten.
                ExtraItemDO extraItemDO = new ExtraItemDO();
                extraItemDO.Name = "Temperature";
                extraItemDO.DisplayName = TestRecordLabelConstants.AmbientTemperature;
                extraItemDO.Value = envDTO.Temperature;
                extraItemDO.CreateTime = DateTimeOffset.Now;
                extraItemDOs.Add(extraItemDO);

                extraItemDO = new ExtraItemDO();
                extraItemDO.Name = "Pressure";
                extraItemDO.DisplayName = TestRecordLabelConstants.AmbientPressure;
                extraItemDO.Value = envDTO.Pressure;
                extraItemDO.CreateTime = DateTime.Now;
                extraItemDOs.Add(extraItemDO);

                extraItemDO = new ExtraItemDO();
                extraItemDO.Name = "CLEW_Name";
                extraItemDO.DisplayName = TestRecordLabelConstants.CLEWVersion;
                extraItemDO.Value = envDTO.CLEW_Name;
                extraItemDO.CreateTime = DateTime.Now;
                extraItemDOs.Add(extraItemDO);

                extraItemDO = new ExtraItemDO();
                extraItemDO.Name = "Voltage";
                extraItemDO.DisplayName = TestRecordLabelConstants.BatteryCharge;
                extraItemDO.Value = envDTO.Voltage;
                extraItemDO.CreateTime = DateTime.Now;
                extraItemDOs.Add(extraItemDO);

                extraItemDO = new ExtraItemDO();
                extraItemDO.Name = "PrefName";
                extraItemDO.DisplayName = TestRecordLabelConstants.ProfileName;
                extraItemDO.Value = envDTO.PrefName;
                extraItemDO.CreateTime = DateTime.Now;
                extraItemDOs.Add(extraItemDO);

                extraItemDO = new ExtraItemDO();
                extraItemDO.Name = "PrefGuid";
                extraItemDO.DisplayName = TestRecordLabelConstants.ProfileID;
                extraItemDO.Value = envDTO.PrefGuid;
                extraItemDO.CreateTime = DateTime.Now;
                extraItemDOs.Add(extraItemDO);

                extraItemDO = new ExtraItemDO();
                extraItemDO.Name = "mmAppName";
                extraItemDO.DisplayName = TestRecordLabelConstants.MMAplication;
                extraItemDO.Value = envDTO.mmAppName;
                extraItemDO.CreateTime = DateTime.Now;
                extraItemDOs.Add(extraItemDO);

                extraItemDO = new ExtraItemDO();
                extraItemDO.Name = "CoreSftName";
                extraItemDO.DisplayName = TestRecordLabelConstants.OverallInstalledApplication;
                extraItemDO.Value = envDTO.CoreSftName;
                extraItemDO.CreateTime = DateTime.Now;
                extraItemDOs.Add(extraItemDO);

                extraItemDO = new ExtraItemDO();
                extraItemDO.Name = "FluidCode";
                extraItemDO.DisplayName = TestRecordLabelConstants.FluidCode;
                extraItemDO.Value = envDTO.FluidCode;
                extraItemDO.CreateTime = DateTime.Now;
                extraItemDOs.Add(extraItemDO);

                extraItemDO = new ExtraItemDO();
                extraItemDO.Name = "SensorCode";
                extraItemDO.DisplayName = TestRecordLabelConstants.SensorCode;
                extraItemDO.Value = envDTO.SensorCode;
                extraItemDO.CreateTime = DateTime.Now;
                extraItemDOs.Add(extraItemDO);
            }
            return extraItemDOs;
        }


        //Result ID
        public static List<ExtraItemDO> SaveResultID(List<string> annotationNotes)
        {
            // Emits one ResultID item per annotation note, so duplicate notes give duplicate
            // items; a null list gives an empty result.
            var extraItemDOs = new List<ExtraItemDO>();
            if (annotationNotes != null)
            {
                foreach (var note in annotationNotes)
                {    
                    // Notes are split on spaces with empty pieces dropped, and the second token
                    // becomes the value: "Result  12345" yields Value "12345", while a one-word
                    // note such as "Result" leaves Value unset but the item is still added.
                    var seps = new[] { " " };
                    var values = note.Split(seps, StringSplitOptions.RemoveEmptyEntries);
    
                    var extraItemDO = new ExtraItemDO();
                    extraItemDO.Name = "ResultID";

                    // The length check avoids an index error when the note has fewer than two
                    // tokens, including an empty or all-space note, which splits to zero tokens.
                    if (values.Length > 1)
                    {
                        extraItemDO.Value = values[1];
                    }

                    extraItemDO.DisplayName = TestRecordLabelConstants.ResultID;
                    extraItemDO.CreateTime = DateTimeOffset.Now;

                    extraItemDOs.Add(extraItemDO);
                }
            }
            return extraItemDOs;
        }

        /// <summary>
        /// Adds up to two items, skipping any ID that is null, empty or whitespace; with both blank
        /// the list is empty, and with both present ManufacturerID comes first.
        /// </summary>
        public static List<ExtraItemDO> SaveManufIDProductID(string manufacturerID, string productID)
        {
            var extraDOs = new List<ExtraItemDO>();
            if(!String.IsNullOrWhiteSpace(manufacturerID))
                extraDOs.Add(new ExtraItemDO { Value = manufacturerID, DisplayName = TestRecordLabelConstants.ManufacturerID, CreateTime = DateTimeOffset.Now, Name = "ManufacturerID" });
            if(!String.IsNullOrWhiteSpace(productID))
                extraDOs.Add(new ExtraItemDO { Value = productID, DisplayName = TestRecordLabelConstants.ProductID, CreateTime = DateTimeOffset.Now, Name = "ProductID" });
            return extraDOs;
        }
    }
}
