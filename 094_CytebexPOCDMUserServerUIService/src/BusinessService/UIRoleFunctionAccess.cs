/*
 * Finds a role's function definition by scanning RoleFunctionDef.RoleFunctionDefs for the first
 * entry whose RoleName equals the given name exactly, with case counting, and returns null when
 * none matches.
 */
using System;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.UserManagement;

namespace Cytebex.POC.DM.UserServerUIService.BusinessService
{
    public class UIRoleFunctionAccess
    {
        public RoleFunctionDTO GetFunctionList(String roleName)
        {
            RoleFunctionDef roleDef = new RoleFunctionDef();
            RoleFunctionDTO[] roleFuncDefs = roleDef.RoleFunctionDefs;

            RoleFunctionDTO roleDTO = null;
            foreach (RoleFunctionDTO roleF in roleFuncDefs)
            {
                if (roleF.RoleName.Equals(roleName))
                {
                    roleDTO = roleF;
                    break;
                }
            }

            return roleDTO;
        }
    }
}
