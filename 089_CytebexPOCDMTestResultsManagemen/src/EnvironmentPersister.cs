/*
 * Turns a device environment input into a flat list of annotation objects, one for each
 * environment field, so they can be stored alongside the other test annotations. Each entry has
 * type "ENV", is marked as from the device, carries a fixed source string, and holds the field
 * name and raw value. A null input returns an empty list, so callers can always add its contents.
 */
using System;
using System.Collections.Generic;
using Cytebex.POC.Framework;


namespace Cytebex.POC.DM.TestResultsManagement
{
    public class EnvironmentPersister
    {
        /// <summary>
        /// Always returns a new list: ten entries when envDTO is present, and none when it is null.
        /// </summary>
        public static List<TestAnnotationDO> Save(EnvInputDTO envDTO)
        {
            List<TestAnnotationDO> environments = new List<TestAnnotationDO>();

            // Field values are copied as they are, so a null field still produces an annotation,
            // with a null Value.
            if (envDTO != null)
            {
                TestAnnotationDO environmentDO = new TestAnnotationDO();
                environmentDO.Type = "ENV";
                environmentDO.Name = "Temperature";
                environmentDO.Value = envDTO.Temperature;
                environmentDO.FromDevice = true;
                environmentDO.Source = "i-STAT500";
                // Each entry reads the clock on its own, so the ten CreateTime values can differ
                // by a few ticks rather than sharing one timestamp.
                environmentDO.CreateTime = DateTimeOffset.Now;
                environments.Add(environmentDO);

                // The same variable is reused, but each block creates a new object first, so no
                // entry in the list is overwritten.
                environmentDO = new TestAnnotationDO();
                environmentDO.Type = "ENV";
                environmentDO.Name = "Pressure";
                environmentDO.Value = envDTO.Pressure;
                environmentDO.FromDevice = true;
                environmentDO.Source = "i-STAT500";
                environmentDO.CreateTime = DateTimeOffset.Now;
                environments.Add(environmentDO);

                environmentDO = new TestAnnotationDO();
                environmentDO.Type = "ENV";
                environmentDO.Name = "Voltage";
                environmentDO.Value = envDTO.Voltage;
                environmentDO.FromDevice = true;
                environmentDO.Source = "i-STAT500";
                environmentDO.CreateTime = DateTimeOffset.Now;
                environments.Add(environmentDO);

                environmentDO = new TestAnnotationDO();
                environmentDO.Type = "ENV";
                environmentDO.Name = "CLEW_Name";
                environmentDO.Value = envDTO.CLEW_Name;
                environmentDO.FromDevice = true;
                environmentDO.Source = "i-STAT500";
                environmentDO.CreateTime = DateTimeOffset.Now;
                environments.Add(environmentDO);

                environmentDO = new TestAnnotationDO();
                environmentDO.Type = "ENV";
                environmentDO.Name = "PrefName";
                environmentDO.Value = envDTO.PrefName;
                environmentDO.FromDevice = true;
                environmentDO.Source = "i-STAT500";
                environmentDO.CreateTime = DateTimeOffset.Now;
                environments.Add(environmentDO);

                environmentDO = new TestAnnotationDO();
                environmentDO.Type = "ENV";
                environmentDO.Name = "PrefGuid";
                environmentDO.Value = envDTO.PrefGuid;
                environmentDO.FromDevice = true;
                environmentDO.Source = "i-STAT500";
                environmentDO.CreateTime = DateTimeOffset.Now;
                environments.Add(environmentDO);

                environmentDO = new TestAnnotationDO();
                environmentDO.Type = "ENV";
                environmentDO.Name = "mmAppName";
                environmentDO.Value = envDTO.mmAppName;
                environmentDO.FromDevice = true;
                environmentDO.Source = "i-STAT500";
                environmentDO.CreateTime = DateTimeOffset.Now;
                environments.Add(environmentDO);

                environmentDO = new TestAnnotationDO();
                environmentDO.Type = "ENV";
                environmentDO.Name = "CoreSftName";
                environmentDO.Value = envDTO.CoreSftName;
                environmentDO.FromDevice = true;
                environmentDO.Source = "i-STAT500";
                environmentDO.CreateTime = DateTimeOffset.Now;
                environments.Add(environmentDO);

                // The fluid and sensor codes come last; the training persister fills them from the
                // reagent before calling Save.
                environmentDO = new TestAnnotationDO();
                environmentDO.Type = "ENV";
                environmentDO.Name = "FluidCode";
                environmentDO.Value = envDTO.FluidCode;
                environmentDO.FromDevice = true;
                environmentDO.Source = "i-STAT500";
                environmentDO.CreateTime = DateTimeOffset.Now;
                environments.Add(environmentDO);

                environmentDO = new TestAnnotationDO();
                environmentDO.Type = "ENV";
                environmentDO.Name = "SensorCode";
                environmentDO.Value = envDTO.SensorCode;
                environmentDO.FromDevice = true;
                environmentDO.Source = "i-STAT500";
                environmentDO.CreateTime = DateTimeOffset.Now;
                environments.Add(environmentDO);

            }

            // The entries carry no test record key; the caller attaches them to a record's
            // annotation list, which links them when the record is saved.
            return environments;
        }
    }
}
