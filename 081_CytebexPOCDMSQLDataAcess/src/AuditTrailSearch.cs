/*
 * Supplies the audit-trail specifics to the ADOOtherRecordSearch base: the source view, the dev
 * alias, a descending ID order, the count expression and the column list. _FindView asks
 * TestRecordViewRouter for a view name under the audit-trail function type and stores it in
 * _TargetView. GetSelectedTarget then prefers that stored name over the fixed DM_V_AuditTrail
 * view, so _FindView has to run first for the routed view to be used. Level-1 filters pass through
 * unchanged.
 */
using System.Collections.Generic;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.SQLDataAcess
{
    public class AuditTrailSearch : ADOOtherRecordSearch
    {
        protected override string GetFromClauseAlias()
        {
            return "dev";
        }

        protected override string GetSelectedTarget()
        {
            // A null or empty _TargetView falls back to the fixed view name.
            if (!string.IsNullOrEmpty(_TargetView))
                return _TargetView;

            return "DM_V_AuditTrail";
        }

        protected override string GetOrderByClause(ADOCommonSearch.SQLSelectRecordType recordType)
        {
            // The same order is returned for every record type, and the dev alias is written
            // literally here, so it has to change together with GetFromClauseAlias.
            return " order by dev.ID desc  ";
        }

        protected override string _FindView<T>(DataRequest<T> request)
        {
            _TargetView = TestRecordViewRouter.Instance().GetViewName<T>(request, FunctionTypeDef.FuncTypeAuditTrail);
            return _TargetView;
        }

        protected override List<List<BaseDO>> GetLevel1Filters(List<List<BaseDO>> filters)
        {
            return filters;
        }

        protected override string GetSelectCountSelectedPart()
        {
            // Built from the alias, so alias dev gives select count(dev.ID).
            return "select count(" + GetFromClauseAlias() + ".ID)";
        }

        protected override SelectCmd[] GetSelectedColDef()
        {
            SelectCmd[] sCmds = new SelectCmd[] {
                new SelectCmd { ColName = "ID", ColType = ColTypeDef.BIGINT },
                new SelectCmd { ColName = "FunctionType", ColType = ColTypeDef.ST },
                new SelectCmd { ColName = "UserLogin", ColType = ColTypeDef.ST },
                new SelectCmd { ColName = "ObjectName", ColType = ColTypeDef.ST },
                new SelectCmd { ColName = "AppID", ColType = ColTypeDef.ST },
                new SelectCmd { ColName = "EventName", ColType = ColTypeDef.ST },
                new SelectCmd { ColName = "Detail", ColType = ColTypeDef.ST },
                new SelectCmd { ColName = "CreateTime", ColType = ColTypeDef.DTOFFSET },
                new SelectCmd { ColName = "ExceptionDetail", ColType = ColTypeDef.ST }
            };

            return sCmds;
        }
    }
}
