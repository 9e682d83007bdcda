/*
 * Points both the role provider and the active membership provider at the connection string looked
 * up for the "ApplicationServices" profile. Any exception raised while initializing is handled by
 * DMExceptionMgr.
 */
using System.Web;
using System.Web.Security;
using System.Reflection;
using System.Collections.Specialized;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.DBConnectionProfileMgr;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.AudiTrailMgmt;

namespace Cytebex.POC.DM.Web.App
{
    public class DMCustomSqlRoleProvider : SqlRoleProvider
    {
        public override void Initialize(string name, NameValueCollection config)
        {
            DMExceptionMgr.Process(() => _IntialiseApplicationServices(name, config), (ExceptionStatusDO)null);
        }

        private void _IntialiseApplicationServices(string name, NameValueCollection config)
        {
            // Overwrites any configured connection string before base.Initialize reads config.
            config["connectionString"] = ConnProfileMgr.DBConnectionStringLookUp("ApplicationServices");

            base.Initialize(name, config);

            // Reflection looks for the non-public instance field "_sqlConnectionString" on the
            // runtime type of the current membership provider; when that type has no such field,
            // the step is skipped.
            FieldInfo connectionStringField = Membership.Provider.GetType()
                    .GetField("_sqlConnectionString", BindingFlags.NonPublic | BindingFlags.Instance);

            if (connectionStringField != null)
            {
                connectionStringField.SetValue(Membership.Provider, ConnProfileMgr.DBConnectionStringLookUp("ApplicationServices"));
            }
        }

    } // end of class DMCustomSqlRoleProvider : SqlRoleProvider
}
