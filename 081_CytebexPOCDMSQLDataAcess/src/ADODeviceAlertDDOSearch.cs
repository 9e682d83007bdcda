/*
 * Searches the dm_v_DeviceAlertddo view, aliased dev, with no ordering and every filter passed to
 * the parser. Row queries select the twelve columns listed below in that order, and count queries
 * count dev.DeviceAlertPKID.
 */
using System;
using System.Collections.Generic;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.SQLDataAcess
{
    public class ADODeviceAlertDDOSearch : ADOOtherRecordSearch
    {
        protected override string GetFromClauseAlias()
        {
            return "dev";
        }

        protected override string GetSelectedTarget()
        {
            return "dm_v_DeviceAlertddo";
        }

        protected override string GetOrderByClause(SQLSelectRecordType recordType)
        {
            return "";
        }

        /// <summary>
        /// Returns the list unchanged, so filters named Alert or AlertStatus also reach
        /// DeviceFilterParser, unlike the ADOCommonSearch rule that drops them.
        /// </summary>
        protected override List<List<BaseDO>> GetLevel1Filters(List<List<BaseDO>> filters)
        {
            return filters;
        }


        protected override string GetSelectCountSelectedPart()
        {
            // Gives "select count(dev.DeviceAlertPKID)"; count of a column skips rows where it is
            // null.
            return "select count(" + GetFromClauseAlias() + ".DeviceAlertPKID)";
        }

        protected override SelectCmd[] GetSelectedColDef()
        {
            // StartDate is DT and goes through DateTime.Parse. The three PKID columns are BIGINT
            // and are assigned as long because no DataFiller is set. The ST columns arrive as
            // empty strings when null.
            SelectCmd[] selectionCmds =
                {
                new SelectCmd{ColName="DeviceModelName", ColType= ColTypeDef.ST},
                new SelectCmd{ColName="SerialID", ColType= ColTypeDef.ST},
                new SelectCmd{ColName="DeviceName", ColType= ColTypeDef.ST},
                new SelectCmd{ColName="LocationName", ColType= ColTypeDef.ST},
                new SelectCmd{ColName="AlertName", ColType= ColTypeDef.ST},
                new SelectCmd{ColName="AlertDescription", ColType= ColTypeDef.ST},
                new SelectCmd{ColName="Detail", ColType= ColTypeDef.ST},
                new SelectCmd{ColName="Action", ColType= ColTypeDef.ST},
                new SelectCmd{ColName="StartDate", ColType= ColTypeDef.DT},
                new SelectCmd{ColName="LocationPKID", ColType= ColTypeDef.BIGINT},
                new SelectCmd{ColName="DevicePKID", ColType= ColTypeDef.BIGINT},
                new SelectCmd{ColName="AlertPKID", ColType= ColTypeDef.BIGINT},
                };
            return selectionCmds;
        }
    }
}
