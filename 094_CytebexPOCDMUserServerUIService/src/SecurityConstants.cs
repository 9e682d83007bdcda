using System.Linq;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.UserServerUIService
{
    /// <summary>
    /// The roles a user can be given: the membership roles that RoleFunctionDef (093) grants the
    /// screens to.
    /// </summary>
    public sealed class SecurityConstants
    {
        private static readonly string[] _RoleNames = { "POCC", "Administrator", "Service", "NurseMgr" };

        /// <summary>
        /// One element a role: the role name as ID, Key and Value, its label in the language in
        /// force as Label.
        /// </summary>
        public static DataElement[] RoleElements
        {
            get
            {
                return _RoleNames.Select(name => new DataElement { ID = name, Key = name, Value = name, Label = LabelMgr.GetRuntimeLabel(name) }).ToArray();
            }
        }
    }
}
