/*
 * Groups a setting type's name and description with its option DTOs, and adds a tree-node test for
 * whether an option belongs under a given parent value. A node without a parent counts as matching
 * any value.
 */
using System.Collections.Generic;
using Cytebex.POC.Framework;
using ABB = Cytebex.POC.Framework;
using ABD = Cytebex.POC.DM.Framework;
using ABT = Cytebex.POC.DM.TemplateService;
using ABA = Cytebex.POC.DM.AppCacheMgmt;
using ABS = Cytebex.POC.DM.SystemConfigManagement;

namespace Cytebex.POC.DM.ConnectivityServerUIService
{
    public class ConnSettingTypeDTO
    {
        public string Name { get; set; }

        public string Description { get; set; }

        public List<ConnSettingOptionDTO> Options { get; set; }
    }

    public static class ConSettingOptionDOExtension
    {
        public static bool HasParentMatch(this TreeNode<ConSettingOptionDO> connSettingOption , string value)
        {
            // A root option has no parent to compare against, so it passes. Otherwise the parent's
            // Value is compared ignoring case, so "Tcp" matches "TCP".
            if (connSettingOption.Parent == null) return true;
            if (string.Compare(connSettingOption.Parent.Value.Value, value, true) == 0)
                return true;
            return false;
        }
    }
}
