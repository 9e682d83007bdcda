/*
 * Keeps the QC view routing of ADOQCRecordDDO2Search but replaces the whole column list, without
 * calling base, with just ID and TestTime. It is internal like its base.
 */
using System.Collections.Generic;

namespace Cytebex.POC.DM.SQLDataAcess
{
    internal class QCRecordIDDDOSearch : ADOQCRecordDDO2Search
    {
        protected override SelectCmd[] GetSelectedColDef()
        {
            var selectedCol = new List<SelectCmd>
            {
                new SelectCmd
                {
                    ColName = "ID",
                    ColType = ColTypeDef.BIGINT
                },                
                new SelectCmd
                {
                    ColName = "TestTime",
                    ColType = ColTypeDef.DTOFFSET
                }
            };

            return selectedCol.ToArray();
        }
    }   
}
