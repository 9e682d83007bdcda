using System;
using System.Data.Objects;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.PatientServerUIService;
using Cytebex.POC.Framework;
using Xunit;

namespace Cytebex.Tests
{
    // The views of issue 30 (items 4 and 5) as their readers use them: the patient list of a facility
    // (DM_V_PatientADTDDO).
    public class Issue30ViewsTests
    {
        static string Unique(string what) => what + Guid.NewGuid().ToString("N").Substring(0, 10);

        // A patient added on the patient page is kept under the facility name Unassigned, and the
        // page's first load at that facility lists it.
        [Fact]
        public void APatientAddedIsListedAtUnassigned()
        {
            string mrn = Unique("mrn");
            ResponseDO add = DispatcherTests.DispatchAs("admin", "Patient", "Add", "FirstName", "Maya", "MiddleName", "", "LastName", "Okafor", "MRN", mrn, "Gender", "F",
                "BirthDate", "", "HomePhone", "", "CellPhone", "", "WorkPhone", "", "Street", "", "City", "", "State", "", "Country", "", "Zip", "", "Email", "");
            Assert.False(add.Error, add.Data as string);
            long unassigned = new DataAccessor().LoadQuery<LocationDO>(MergeOption.OverwriteChanges).First(l => l.Name == "Unassigned").ID;

            ResponseDO response = DispatcherTests.DispatchAs("admin", "Patient", "InitialLoad", "userID", "admin", "LocationID", unassigned.ToString());

            Assert.False(response.Error, response.Data as string);
            Assert.Contains(((PatientADTResponse)response.Data).gridData, p => p.PatientID == mrn);
        }
    }
}
