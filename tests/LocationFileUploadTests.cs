/*
 * Tests three ways of loading locations: a comma-delimited CSV read by UIHandler, tab-delimited
 * lines passed through TextDataProcessor into LocationLoader, and a tab-delimited Unicode file
 * parsed for a named upload page. Each test builds unique names with
 * SeededReferenceRowsTests.Unique, so it can find its own rows among those left by other tests.
 * The loading tests read the result back through Stored and check it there. The page test instead
 * checks the list of messages the parse returns.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.IO;
using System.Linq;
using System.Text;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.FileIODataMangement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using Xunit;

namespace Cytebex.Tests
{
    // Part 048 (file IO): a quoted CSV cell with a comma stays one cell, and a location
    // file that lists a department before its facility stores both.
    public class LocationFileUploadTests
    {
        /// <summary>
        /// Stored uses a fresh DataAccessor with OverwriteChanges, so it sees what the database
        /// holds and not entities cached by the loader. It returns null when no location has the
        /// name, so a failed load appears as a NullReferenceException at the `.LocationParent`
        /// access in the callers.
        /// </summary>
        static LocationDO Stored(string name)
        {
            return new DataAccessor().LoadQuery<LocationDO>(MergeOption.OverwriteChanges).FirstOrDefault(l => l.Name == name);
        }

        [Fact]
        public void AQuotedFacilityNameWithACommaIsUploadedWhole()
        {
            // The facility name ends in ", North", so its CSV cell contains a comma. The cell
            // stays whole only if the quotes are honoured; a reader that ignored them would see
            // four cells and shift the department column.
            string facility = SeededReferenceRowsTests.Unique("fac") + ", North", dept = SeededReferenceRowsTests.Unique("dep");
            string path = Path.Combine(Path.GetTempPath(), SeededReferenceRowsTests.Unique("up") + ".csv");
            // The first line names the object type and the second holds the column headers. In the
            // third line only the facility cell is wrapped in quotes.
            File.WriteAllLines(path, new[] { "LocationDO", "Facility,Department,Location", "\"" + facility + "\"," + dept + ",Bay 1" });
            List<string> messages;
            bool loaded;
            // The messages and loaded out values are not checked; the test judges the upload only
            // by the row it stored.
            new UIHandler().ParseCommaDelimitedCSVFile("upload.csv", path, new List<string>(), out messages, out loaded);

            Assert.Equal(facility, Stored(dept).LocationParent.Name);
        }

        [Fact]
        public void ADepartmentListedBeforeItsFacilityIsLoadedUnderIt()
        {
            string facility = SeededReferenceRowsTests.Unique("fac"), dept = SeededReferenceRowsTests.Unique("dep");
            // The department row points to its facility through ParentSequenceNum = facSeq, yet it
            // comes before the facility row in the file. This makes the loader resolve a parent it
            // has not read yet.
            string facSeq = Guid.NewGuid().ToString(), deptSeq = Guid.NewGuid().ToString();
            string[] lines = { "LocationDO\t1\tLocationLoader", "Name\tDescription\tSequenceNum\tLocationType\tParentSequenceNum\tInfo\tAllowDelete\tADTLocationName",
                dept + "\t" + dept + "\t" + deptSeq + "\tDept\t" + facSeq + "\t\t1\t", facility + "\t" + facility + "\t" + facSeq + "\tFacility\t\t\t1\t" };

            // "Locations.txt" is only the file name handed to the processor; the rows come from
            // the in-memory lines.
            new LocationLoader().Load(new TextDataProcessor().Process(lines, "Locations.txt"));

            Assert.Equal(facility, Stored(dept).LocationParent.Name);
        }

        // A row that stops after its Info column (no AllowDelete, no ADT name) is loaded, deletable.
        [Fact]
        public void ALocationRowWithSixColumnsIsLoaded()
        {
            string facility = SeededReferenceRowsTests.Unique("fac");
            // The header stops at Info, so the row has no AllowDelete or ADTLocationName value.
            string[] lines = { "LocationDO\t1\tLocationLoader", "Name\tDescription\tSequenceNum\tLocationType\tParentSequenceNum\tInfo",
                facility + "\t" + facility + "\t" + Guid.NewGuid() + "\tFacility\t\tnote" };

            new LocationLoader().Load(new TextDataProcessor().Process(lines, "Locations.txt"));

            // With the column absent, the stored location is expected to be deletable.
            Assert.True(Stored(facility).AllowDelete);
        }

        // The upload page's handler for its page (FileUploadControl.aspx?ID=...), reading a tab-delimited file.
        class PageUpload : UIHandler
        {
            /// <summary>
            /// The page ID is passed to the UIHandler base, which the refusal message depends on.
            /// </summary>
            public PageUpload(string pageID) : base(pageID) { }
            /// <summary>
            /// The subclass exists only to call ParseTabDelimitedUnicodeFile for one page and
            /// return its message list.
            /// </summary>
            public List<string> Parse(string path) => ParseTabDelimitedUnicodeFile("upload.txt", path, new List<string>());
        }

        // A location template uploaded on the Devices page is refused as the wrong template.
        [Fact]
        public void ALocationTemplateUploadedOnTheDevicesPageIsRefusedAsTheWrongTemplate()
        {
            string path = Path.Combine(Path.GetTempPath(), SeededReferenceRowsTests.Unique("up") + ".txt");
            // The file is a location template, naming LocationDO and ExcelLocationLoader, written
            // as UTF-8.
            File.WriteAllLines(path, new[] { "Facility\tDepartment", "LocationDO\tExcelLocationLoader", "1\t0", "", SeededReferenceRowsTests.Unique("fac") + "\tdep" }, Encoding.UTF8);

            // The expected text is the Msg_TemplateError_1 label filled with the runtime label for
            // "Devices". Assert.Contains needs that exact string among the returned messages.
            Assert.Contains(LabelMgr.GetParameterizedLabel("Msg_TemplateError_1", LabelMgr.GetRuntimeLabel("Devices")), new PageUpload("Devices").Parse(path));
        }
    }
}
