/*
 * Creates a temporary data object holding a small XML fragment as text, then passes it to the data
 * accessor's SaveChanges.
 */
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;

using Cytebex.POC.DM.LocationManagement;

namespace Cytebex.POC.Common.SQLDataEntity.Test
{
	public class XmlDataTest
	{
             public static void CreateXmlData()
             {
                    TempDataDO tempData = new TempDataDO();
                    // The space before record1 stays part of the stored text.
                    tempData.Data = @"<TestRecord> record1</TestRecord>";

                    DataAccessor accessor = DataAccessor.GetInstance();
                    accessor.SaveChanges(tempData);
             }
	}
}
