/*
 * Keeps the patient record view routing of ADOPatientRecordDDO2Search but replaces its whole
 * column list, without calling base, with just ID and TestTime.
 */
using System.Collections.Generic;

namespace Cytebex.POC.DM.SQLDataAcess
{
    public class PatientTestRecordIDDDOSearch : ADOPatientRecordDDO2Search
    {       
        protected override SelectCmd[] GetSelectedColDef()
        {
            // No DataFiller is attached to either column.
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
