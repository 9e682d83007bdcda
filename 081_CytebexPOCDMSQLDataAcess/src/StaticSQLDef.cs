/*
 * Holds fixed SQL text and small builders that return SQL strings for counts, lookups and operator
 * certification filters, but runs no query itself. The OperatorStatus properties return boolean
 * predicates rather than full statements. They refer to an outer alias opr, so a caller must embed
 * them in a query that has an operator table under that alias. The skeleton map pairs a key with a
 * template that has a {0} slot for the select list and an @p1 parameter for the user name.
 */
using System.Collections.Generic;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using System.Collections;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.SQLDataEntity;
using System;
using Cytebex.POC.DM.Utilities;

namespace Cytebex.POC.DM.SQLDataAcess
{
    /// <summary>
    /// Class placeholder for static sql command template string
    /// </summary>
    public static class StaticSQLDef
    {
        /// <summary>
        /// Counts policy profiles that are current and completed. The inner joins mean a profile
        /// counts only when its certification row and that certification's operator row both exist.
        /// </summary>
        public static string CertWaitingCountSQL{

            get { return @" select count(profile.certpolicyprofilepkid)"
                         + @"from apocdmcertpolicyprofile profile "
                         + " join apoccertification cert on cert.certificationpkid = profile.certificationpkid "
                         + " join apocoperator opr on opr.operatorpkid = cert.userpkid "

                          + "where profile.[Current] = 1 and profile.[status]= 'Completed'";
            }
            set
            {

            }
        }

        /// <summary>
        /// Returns the first ID whose createtime is at or after the given text. A null text becomes
        /// an empty string, and each single quote is doubled, so O'X becomes O''X inside the
        /// literal.
        /// </summary>
        public static string MapAuditTrailCreateTime2PKID(string viewName, string dttString)
        {
            string retstr = "select top 1 ID from " + viewName+ " where createtime >= '" + (dttString ?? "").Replace("'", "''") + "' ";
            return retstr;
        }

        public static string DeviceAlertCountSQL
        {

            get
            {
                return "  select count(devicealertPKID) from torrelixDMDeviceAlert devalert " +
                       " join apocdevice dev on dev.devicepkid = devalert.devicepkid ";
            }
            set
            {

            }
        }

        public static string OperatorStatusCertified
        {
            // The warning window in days comes from the config value CertificationExpireWarning
            // and is added to the current time. An operator counts as certified if any
            // certification expires on or after that point, so with a value of 30 the expiry must
            // be at least 30 days away.
            get
            {
                return " exists ( select * from apoccertification cert where cert.userpkid = opr.operatorpkid "+
                " and cert.grantedexpirationdate >= (select DateAdd(DAY, 1 *("+
                "convert(numeric,(select top 1 value from apocdmsysconfigvalue "+
                " where name ='CertificationExpireWarning'))), getdate())) ) ";
            }
        }

        public static string OperatorStatusDue
        {
            // Due means some certification is still valid now but expires before now plus the
            // warning days. With 30, a certification expiring in 10 days matches and one expiring
            // in 40 days does not.
            get
            {
                return "exists(select * from TORRELIXCertification cert2 "+
                " where  cert2.UserPKID= opr.OperatorPKID "+
                " and cert2.GrantedExpirationDate >= GETDATE() and "+
                " cert2.GrantedExpirationDate < (select DateAdd(DAY, 1 *"+
                "(convert(numeric,(select top 1 value from apocdmsysconfigvalue "+
                " where name ='CertificationExpireWarning'))), getdate())))";
            }
        }


        public static string OperatorStatusNever
        {
            // Matches only operators that have no certification row at all.
            get
            {
                return " not exists((select" +
                   " *  from TORRELIXCertification cert where cert.UserPKID=opr.OperatorPKID)) ";

            }
        }

         public static string OperatorStatusExpired
        {
            // Matches when any one certification row has an expiry before now, whatever the
            // operator's other rows hold.
            get
            {
                return " exists((select * from TORRELIXCertification cert2 " +

                  " where cert2.UserPKID= opr.OperatorPKID and cert2.GrantedExpirationDate < GETDATE())) ";

            }
        }

        public static string QueryTestRecordMinPKID
        {
            get
            {
                return " select min(testrecordpkid) from apoctestrecord ";
            }
        }

        /// <summary>
        /// The id is inlined as a number through string.Format, so 42 gives "testrecordpkid =42".
        /// </summary>
        public static string QueryTestRecordMinTestTime(long pkid)
        {
            return string.Format(" select measureendtime from apoctestrecord where testrecordpkid ={0} ", pkid);
        }

        public static string QueryPartitionTableCount()
        {
            return " select count(TablePartitionPkid) from apocdmtablepartition ";
        }

        public static string QueryUnionAllRecordTestTimeByID(long pkid)
        {
            return string.Format("select testtime from DM_V_UnionAll_DatalogRecord where id ={0}", pkid);
        }

        private static string _UserMembershipQuery
        {
           get {return @" select {0} "+
                      @"from vw_aspnet_MembershipUsers member "+
                      @"join vw_aspnet_Users users on member.userid = users.userid "+
                      @" where users.UserName=@p1"; 
           }
        }

        /// <summary>
        /// Builds a new dictionary on each read, so a caller's changes do not reach later reads.
        /// </summary>
        public static IDictionary<string, string> DirectSearchQuerySkeleton2QueryCmd{
            get
            {
                IDictionary < string, string> retmap = new Dictionary<string, string>
                    {
                        {
                            "UserMembershipCmd", _UserMembershipQuery

                        }
                    };
                return retmap;
            }
        }
    }

}
