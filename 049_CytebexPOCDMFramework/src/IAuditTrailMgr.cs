/*
 * Declares audit-trail writing and reading. It saves one entry with its detail as text or as a
 * list of property changes, saves a batch for a user, writes a detail line to a file and saves
 * device entries. It loads entries by user, event, function, object and either a time or a date
 * range, and builds the detail item for one property's old and new value.
 */
using System;
using System.Collections.Generic;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.Framework
{
    public interface IAuditTrailMgr
    {
        void SaveAuditTrail( AuditTrailFunctionType functionType, AuditTrailEventName eventName, bool isException, string userID, string objectID, string objectName, string detail, string appID = null);
        /// <summary>
        /// Passing a bare null literal as detail is ambiguous between this overload and the string
        /// one and does not compile; cast the null to pick one.
        /// </summary>
        void SaveAuditTrail(AuditTrailFunctionType functionType, AuditTrailEventName eventName, bool isException, string userID, string objectID, string objectName, List<DetailInfoDTO> detail, string appID = null);
        /// <summary>
        /// Both LoadSystemAuditTrail overloads return two extra out values, IsOverLimit and Msg,
        /// which every implementation must assign before returning.
        /// </summary>
        List<AuditTrailDDO> LoadSystemAuditTrail( string username, string eventname, string functionname, string time, string appID,string objectID, out bool IsOverLimit, out string Msg );
        List<AuditTrailDDO> LoadSystemAuditTrail( string username, string eventname, string functionname, string startDate, string endDate, string appID, string objectID, out bool IsOverLimit, out string Msg );
        void SaveAuditTrail( IList<AuditTrailDTO> trails, string userId );
        void Log2File( string detail, AuditTrailFunctionType funcType );
        void SaveDeviceAuditTrail( AuditTrailDO auditData );
        List<AuditTrailDO> LoadAllAuditTrail( string funcType, DateTime? start, DateTime? end );
        DetailInfoDTO ConstructDetailDTO(string propertyName, string oldValue, string newValue);
    }
}
