/*
 * Gives the inherited ADOOtherRecordSearch logic the settings for the DM_V_DeviceConfigProfileDDO
 * view: alias dev, no ORDER BY, untouched filters and a count of dev.ID. Its thirteen columns
 * combine profile, serial, location, current and installed profile, assigner and update-time
 * fields.
 */
using System.Collections.Generic;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.SQLDataEntity;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.Common.SQLDataAccess;
namespace Cytebex.POC.DM.SQLDataAcess
{
    public class DeviceConfigProfileDDOSearch : ADOOtherRecordSearch
    {

        protected override string GetFromClauseAlias()
        {
            return "dev";
        }

        protected override string GetSelectedTarget()
        {
            return "DM_V_DeviceConfigProfileDDO";
        }

        /// <summary>
        /// Empty for all record types, so this class sets no order for the results.
        /// </summary>
        protected override string GetOrderByClause(ADOCommonSearch.SQLSelectRecordType recordType)
        {
            return "";
        }

        /// <summary>
        /// Hands back the same list, so every filter goes on to the inherited handling.
        /// </summary>
        protected override List<List<BaseDO>> GetLevel1Filters(List<List<BaseDO>> filters)
        {
            return filters;

        }


        protected override string GetSelectCountSelectedPart()
        {
            // Composed from GetFromClauseAlias: select count(dev.ID).
            return "select count(" + GetFromClauseAlias() + ".ID)";
        }

        protected override SelectCmd[] GetSelectedColDef()
        {
            // LocationPKID and DeviceModelPKID are read as BIGINT, CurrentVersion as INT,
            // UpdateTime as DTOFFSET and localize as BL.
            SelectCmd[] selectedCol = {
                new SelectCmd() {ColName="ID", ColType=ColTypeDef.BIGINT }, 
                new SelectCmd() {ColName="ConfigProfilePKID", ColType=ColTypeDef.BIGINT }, 
                new SelectCmd() {ColName="Name", ColType=ColTypeDef.ST }, 
                new SelectCmd() {ColName="SerialID", ColType=ColTypeDef.ST }, 
                new SelectCmd() {ColName="LocationPKID", ColType=ColTypeDef.BIGINT }, 
                new SelectCmd() {ColName="DeviceLocation", ColType=ColTypeDef.ST }, 
                new SelectCmd() {ColName="CurrentProfile", ColType=ColTypeDef.ST }, 
                new SelectCmd() {ColName="localize", ColType=ColTypeDef.BL }, 
                new SelectCmd() {ColName="CurrentVersion", ColType=ColTypeDef.INT }, 
                new SelectCmd() {ColName="InstalledProfile", ColType=ColTypeDef.ST }, 
                new SelectCmd() {ColName="Assigner", ColType=ColTypeDef.ST }, 
                new SelectCmd() {ColName="UpdateTime", ColType=ColTypeDef.DTOFFSET }, 
                new SelectCmd() { ColName="DeviceModelPKID", ColType=ColTypeDef.BIGINT }


            };
            return selectedCol;
        }

       

    }
}
