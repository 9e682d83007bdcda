/*
 * Declares a source that returns up to a requested count of base data objects for a test type.
 */
using System.Collections.Generic;

using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.Common.SQLDataEntity.Test
{
  interface IRecordSource
  {
    List<BaseDO> GetRecords(string testType, int count);
  }

}
