/*
 * An item simulator whose two FillItems methods do nothing, so a record passed to either keeps its
 * test items unchanged. It only exposes accessor and panel properties.
 */
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework ;


namespace Cytebex.POC.Common.SQLDataEntity.Test
{
    public class ExtraDataSim : IItemSim 
    {

        #region IItemSim Members

        public void FillItems(TestRecordDO record)
        {
            
        }

        public void FillItems(TestRecordDO record, TestRecordSimDTO recordSimDTO)
        {
        }
        public DataAccessor _DataAccessor { get; set; }
        public PanelDO Panel { get; set; }

        #endregion
    }
}
