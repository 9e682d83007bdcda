/*
 * Describes a search over the view [DM_V_PatientADTDDO] for the ADOOtherRecordSearch base, aliased
 * dev, with no order-by text, level-1 filters returned as given, a count query on dev.ID and
 * twenty-six typed column definitions for patient, admission, location and contact fields.
 */
using Cytebex.POC.Framework;
using System.Collections.Generic;

namespace Cytebex.POC.DM.SQLDataAcess
{
    public class PatientADTDDOSearch : ADOOtherRecordSearch
    {
        /// <summary>
        /// The alias dev prefixes the ID column in the count query below.
        /// </summary>
        protected override string GetFromClauseAlias()
        {
            return "dev";
        }

        protected override string GetSelectedTarget()
        {
            // The square brackets are T-SQL identifier quoting around the view name.
            return "[DM_V_PatientADTDDO]";
        }

        /// <summary>
        /// Returns an empty string whatever the record type, so no ordering text is supplied here.
        /// </summary>
        protected override string GetOrderByClause(ADOCommonSearch.SQLSelectRecordType recordType)
        {
            return "";
        }

        /// <summary>
        /// Returns the received list object itself, unmodified.
        /// </summary>
        protected override List<List<BaseDO>> GetLevel1Filters(List<List<BaseDO>> filters)
        {
            return filters;
        }

        protected override string GetSelectCountSelectedPart()
        {
            // With the alias dev this builds select count(dev.ID).
            return "select count(" + GetFromClauseAlias() + ".ID" + ")";

        }

        protected override SelectCmd[] GetSelectedColDef()
        {
            // A fresh array is built on every call. BirthDate is read as DT, while AdmissionDate,
            // DischargeDate and UpdateTime use DTOFFSET; IsActive is typed ST, Weight and Height
            // INT, and the key columns ID, AddressPKID and LocationPKID BIGINT.
            var cols = new SelectCmd[]
            {
                 new SelectCmd{ColName = "ID", ColType = ColTypeDef.BIGINT}
                 ,new SelectCmd{ColName = "FirstName", ColType = ColTypeDef.ST}
                 ,new SelectCmd{ColName = "MiddleName", ColType = ColTypeDef.ST}
                 ,new SelectCmd{ColName = "LastName", ColType = ColTypeDef.ST}
                 ,new SelectCmd{ColName = "PatientID", ColType = ColTypeDef.ST}
                 ,new SelectCmd{ColName = "Gender", ColType = ColTypeDef.ST}
                 ,new SelectCmd{ColName = "BirthDate", ColType = ColTypeDef.DT}
                 ,new SelectCmd{ColName = "MedicalRecordID", ColType = ColTypeDef.ST}
                 ,new SelectCmd{ColName = "AdmissionDate", ColType = ColTypeDef.DTOFFSET}
                 ,new SelectCmd{ColName = "DischargeDate", ColType = ColTypeDef.DTOFFSET}
                 ,new SelectCmd{ColName = "AddressPKID", ColType = ColTypeDef.BIGINT}
                 ,new SelectCmd{ColName = "IsActive", ColType = ColTypeDef.ST}
                 ,new SelectCmd{ColName = "Weight", ColType = ColTypeDef.INT}
                 ,new SelectCmd{ColName = "Height", ColType = ColTypeDef.INT}
                 ,new SelectCmd{ColName = "Race", ColType = ColTypeDef.ST}
                 ,new SelectCmd{ColName = "HomePhone", ColType = ColTypeDef.ST}
                 ,new SelectCmd{ColName = "WorkPhone", ColType = ColTypeDef.ST}
                 ,new SelectCmd{ColName = "MobilePhone", ColType = ColTypeDef.ST}
                 ,new SelectCmd{ColName = "FacilityLocationName", ColType = ColTypeDef.ST}
                 ,new SelectCmd{ColName = "DeptLocationName", ColType = ColTypeDef.ST}
                 ,new SelectCmd{ColName = "BuildingName", ColType = ColTypeDef.ST}
                 ,new SelectCmd{ColName = "Bed", ColType = ColTypeDef.ST}
                 ,new SelectCmd{ColName = "Room", ColType = ColTypeDef.ST}
                 ,new SelectCmd{ColName = "Floor", ColType = ColTypeDef.ST}
                 ,new SelectCmd{ColName = "UpdateTime", ColType = ColTypeDef.DTOFFSET}
                 ,new SelectCmd{ColName = "LocationPKID", ColType = ColTypeDef.BIGINT}
            };

            return cols;
        }
    }
}
