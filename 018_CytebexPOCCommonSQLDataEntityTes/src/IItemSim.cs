/*
 * Declares how a test record's items get filled, either alone or with a simulation DTO, plus panel
 * and data-access properties.
 */
using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;


namespace Cytebex.POC.Common.SQLDataEntity.Test
{
  public interface IItemSim
  {
     void FillItems(TestRecordDO record);
     void FillItems(TestRecordDO record, TestRecordSimDTO recordSimDTO);

     PanelDO Panel { get; set; }

     DataAccessor _DataAccessor { get; set; }
  }
}
