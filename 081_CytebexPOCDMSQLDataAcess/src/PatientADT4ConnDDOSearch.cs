/*
 * Searches the [DM_V_PatientADT4ConnDDO] view with the shared overrides: alias dev, a count on
 * dev.ID, filters as given, no ordering, and eighteen typed columns of patient data. These cover
 * names, PatientID, gender, birth date, weight and height with units, facility and patient
 * location, update and discharge times, CUDCode and FacilityPKID.
 */
using Cytebex.POC.DM.SQLDataEntity;
using Cytebex.POC.Framework;
using System.Collections.Generic;

namespace Cytebex.POC.DM.SQLDataAcess
{
    public class PatientADT4ConnDDOSearch : ADOOtherRecordSearch
    {
        protected override string GetFromClauseAlias()
        {
            return "dev";
        }

        protected override string GetSelectedTarget()
        {
            // PatientADTID4ConnDDOSearch uses the same view name, so a rename must change both
            // classes.
            return "[DM_V_PatientADT4ConnDDO]";
        }


        protected override string GetOrderByClause(SQLSelectRecordType recordType)
        {
            return "";
        }

        protected override List<List<BaseDO>> GetLevel1Filters(List<List<BaseDO>> filters)
        {
            // Returns the filter groups it receives, unchanged.
            return filters;
        }

        protected override string GetSelectCountSelectedPart()
        {
            // Gives "select count(dev.ID)", so NULL IDs are not counted.
            return "select count(" + GetFromClauseAlias() + ".ID)";
        }

        protected override SelectCmd[] GetSelectedColDef()
        {
            // Weight and Height are INT, with their units in separate ST columns. BirthDate is DT,
            // while Updatetime and DischargeDate are DTOFFSET. CUDCode is SMALLINT here but INT in
            // Reagent4ConnDDOSearch.
            SelectCmd[] arrSelectCmd =
            {
                new SelectCmd() { ColName = "ID", ColType = ColTypeDef.BIGINT},
                new SelectCmd() { ColName = "FirstName", ColType = ColTypeDef.ST},
                new SelectCmd() { ColName = "MiddleName", ColType = ColTypeDef.ST},
                new SelectCmd() { ColName = "LastName", ColType = ColTypeDef.ST},
                new SelectCmd() { ColName = "FullName", ColType = ColTypeDef.ST},
                new SelectCmd() { ColName = "PatientID", ColType = ColTypeDef.ST},
                new SelectCmd() { ColName = "Gender", ColType = ColTypeDef.ST},
                new SelectCmd() { ColName = "BirthDate", ColType = ColTypeDef.DT},
                new SelectCmd() { ColName = "Weight", ColType = ColTypeDef.INT},
                new SelectCmd() { ColName = "Height", ColType = ColTypeDef.INT},
                new SelectCmd() { ColName = "WeightUnit", ColType = ColTypeDef.ST},
                new SelectCmd() { ColName = "HeightUnit", ColType = ColTypeDef.ST},
                new SelectCmd() { ColName = "FacilityLocationName", ColType = ColTypeDef.ST},
                new SelectCmd() { ColName = "PatientLocation", ColType = ColTypeDef.ST},
                new SelectCmd() { ColName = "Updatetime", ColType = ColTypeDef.DTOFFSET},
                new SelectCmd() { ColName = "CUDCode", ColType = ColTypeDef.SMALLINT},
                new SelectCmd() { ColName = "DischargeDate", ColType = ColTypeDef.DTOFFSET},
                new SelectCmd() { ColName = "FacilityPKID", ColType = ColTypeDef.BIGINT}
            };
            return arrSelectCmd;
        }
    }
}
