/*
 * Loads TempDataDO records by passing a new, empty TempDataDO to the shared DataAccessor, then
 * exposes them to the surrounding workflow as an array through DataList.
 */
using System.Collections.Generic;
using System.Linq;
using System.Activities;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;

namespace Cytebex.POC.DM.DeviceDataProcessor
{
	public sealed class DataPolling : CodeActivity
	{
        public OutArgument<TempDataDO[]> DataList { get; set; }

        protected override void Execute(CodeActivityContext context)
        {
            List<TempDataDO> dsResults = DataAccessor.GetInstance().Load<TempDataDO>(new TempDataDO());

            // When Load returns null, DataList is never set and keeps its default.
            if (dsResults != null)
            {
                DataList.Set(context, dsResults.ToArray());

            }
        }
    }
}
