using System.Web.Script.Serialization;
using Cytebex.POC.DM.Framework;
using Xunit;

namespace Cytebex.Tests
{
    // What DMService.GetJSONData does with a handler's answer: JavaScriptSerializer, which under
    // Mono keeps the objects it visits in a dictionary and so compares each filter with itself.
    public class Issue15WebAnswersTests
    {
        [Fact]
        public void AFilterConfigWithUnsetFiltersSerializes()
        {
            ResponseDO response = DispatcherTests.DispatchAs("admin", "Patient", "InitialLoad", "userID", "admin", "LocationID", "1");
            Assert.False(response.Error, response.Data as string);

            string json = new JavaScriptSerializer { MaxJsonLength = int.MaxValue }.Serialize(response);

            Assert.Contains("\"FilterConfigDO\":{", json);
        }
    }
}
