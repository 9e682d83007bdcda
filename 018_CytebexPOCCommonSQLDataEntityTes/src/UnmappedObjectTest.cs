/*
 * Builds an analyte, refills its fields through a helper, then hands it to the data accessor's
 * SaveChanges.
 */
using System;

using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.Common.SQLDataEntity.Test
{
	public class UnmappedObjectTest
	{
		public static void TestUnmappedDOCreateTest()
		{
			// Unmapped Object
			AnalyteDO ana = new AnalyteDO();
			ana.Name = "n200";
			ana.NickName = "n200";
			ana.SequenceNum = Guid.NewGuid();

			// FillObject overwrites all three fields set above, so the analyte that is saved holds
			// n300 and a second new Guid.
			FillObject(ana);

			DataAccessor accessor = DataAccessor.GetInstance();
			accessor.SaveChanges(ana);
		}

		protected static void FillObject(AnalyteDO ana)
		{
			ana.Name = "n300";
			ana.NickName = "n300";
			ana.SequenceNum = Guid.NewGuid();
		}
	}
}
