/*
 * Builds an in-memory DataSet shaped like the unsent-records export and checks how DETranslator
 * maps it. A patient record whose analyte carries an AMR flag becomes a TestRecordDO with one
 * critical-high flag. A control record becomes a QCRecordDO whose item is out of range and flagged
 * high. _Table fills typed tables from the DO classes by reflection. The extra-items table is
 * built by hand and left empty.
 */
using System;
using System.Data;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.iStatDEConnectivity;
using Cytebex.POC.Framework;
using Xunit;

namespace Cytebex.Tests
{
    // The i-STAT/DE unsent-records DataSet (records, analyte results, extra items joined by
    // KeyValue) as DETranslator turns it into the records the DM stores.
    public class DETranslatorTests
    {
        /// <summary>
        /// Makes a table named after T with one column per public property of the same type, then
        /// adds one row per object.
        /// </summary>
        private static DataTable _Table<T>(params T[] rows)
        {
            DataTable table = new DataTable(typeof(T).Name);
            foreach (var p in typeof(T).GetProperties())
                table.Columns.Add(p.Name, p.PropertyType);
            foreach (T row in rows)
            {
                DataRow dr = table.NewRow();
                foreach (var p in typeof(T).GetProperties())
                    dr[p.Name] = p.GetValue(row, null) ?? (object)DBNull.Value;
                table.Rows.Add(dr);
            }
            return table;
        }

        [Fact]
        public void APatientResultIsFlaggedFromItsAMRFlagAndAControlBecomesAQCRecord()
        {
            DataSet ds = new DataSet();
            // Two records sharing the serial number and location: DE-1 with TestTypeID 0 is
            // expected back as a patient record, and DE-2 with 3 as a control.
            ds.Tables.Add(_Table(
                new DETestRecordDO { ID = "DE-1", KeyValue = 1, TestTypeID = 0, PanelName = "CHEM8+", PatientID = "P100",
                                     PatientName = "DOE, JOHN", OperatorID = "OP7", OperatorCertified = 1,
                                     TestDateTime = new DateTime(2026, 1, 2, 3, 4, 5), SerialNumber = "SN9", LocationName = "ER" },
                new DETestRecordDO { ID = "DE-2", KeyValue = 2, TestTypeID = 3, PanelName = "CHEM8+", OperatorID = "OP7",
                                     TestDateTime = new DateTime(2026, 1, 2, 3, 5, 0), SerialNumber = "SN9", LocationName = "ER" }));
            // Analytes join their records by KeyValue. Potassium 7.9 is outside its 3.5 to 4.9
            // reference with AMRFlag 32. Sodium 150 is above its 130 to 145 control range with
            // CtrlFlag 1.
            ds.Tables.Add(_Table(
                new DEAnalyteDO { KeyValue = 1, Label = "K", InterfaceLabel = "K", Value = "7.9", Units = "mmol/L", RefLo = "3.5", RefHi = "4.9", AMRFlag = 32 },
                new DEAnalyteDO { KeyValue = 2, Label = "Na", InterfaceLabel = "Na", Value = "150", Units = "mmol/L", CtrlLo = "130", CtrlHi = "145", CtrlFlag = 1 }));
            // Columns only and no rows, so no record gains extra items.
            DataTable extra = new DataTable("Extra");
            extra.Columns.Add("KeyValue", typeof(int));
            extra.Columns.Add("Label", typeof(string));
            extra.Columns.Add("InterfaceLabel", typeof(string));
            extra.Columns.Add("Value", typeof(string));
            ds.Tables.Add(extra);

            var records = new DETranslator().TranslateTestRecords(ds);

            TestRecordDO patient = Assert.IsType<TestRecordDO>(records["DE-1"]);
            Assert.Equal("PATIENT", patient.TestType.Name);
            Assert.Equal("P100", patient.PatientID);
            Assert.Equal("SN9", patient.Device.SerialID);
            // The integer OperatorCertified value 1 comes back as true.
            Assert.True(patient.OperatorCertified);
            TestItemDO potassium = Assert.Single(patient.TestItems);
            // Single requires exactly one item and exactly one flag on it.
            Assert.Equal(FlagDef.CRITICALHIGH, Assert.Single(potassium.TestItemFlags).Name);

            QCRecordDO control = Assert.IsType<QCRecordDO>(records["DE-2"]);
            Assert.Equal("CONTROL", control.TestRecord.TestType.Name);
            TestItemDO sodium = Assert.Single(control.TestRecord.TestItems);
            Assert.Equal("OUT OF RANGE", sodium.Status);
            Assert.Equal(FlagDef.HIGH, Assert.Single(sodium.TestItemFlags).Name);
        }
    }
}
