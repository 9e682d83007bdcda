/*
 * Writes system configuration values by name. Each save method opens its own DataAccessor and
 * loads the SysConfigValueDO whose Name matches. It sets that record's Value and marks as default
 * only the options whose Value equals the new value. It then marks the record Updated and saves
 * it, and any exception inside is caught and discarded, so the caller gets no result either way.
 * DETurnDevMode writes the DESimulation entry through the private save, while UpdateConfig passes
 * its key and value to SystemConfigMgr instead.
 */
using System;
using System.Linq;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.SystemConfigManagement;

namespace Cytebex.POC.Common.Utilities.DataFeeds
{
    public class AutoMateDatabase
    {
        public void _SaveConfigParmValue(string parm, string value)
        {
            using (DataAccessor acc = new DataAccessor())
            {
                try
                {
                    var query = acc.LoadQuery<SysConfigValueDO>(System.Data.Objects.MergeOption.OverwriteChanges);
                    // First throws when no entry has this name, and the catch below turns that
                    // into a silent no-op.
                    var valueDo = query.Where(c => c.Name == parm).First();

                    valueDo.Value = value;
                    // Default follows the new value exactly. With options "Off" and "A.xml" and
                    // value "A.xml", only "A.xml" ends up default. If no option matches, every
                    // option ends non-default.
                    foreach (SysConfigValueOptionDO option in valueDo.SysConfigValueOptions)
                    {
                        if (option.Value == value)
                        {
                            option.IsDefault = true;
                        }
                        else
                        {
                            option.IsDefault = false;
                        }
                    }
                    valueDo.SetState(DOState.Updated);
                    acc.SaveChanges(valueDo);
                }
                catch (Exception ex)
                { }
            }
        }

        private void _SaveDropdownOption(String key, String dropdown)
        {
            using (DataAccessor acc = new DataAccessor())
            {
                try
                {
                    var query = acc.LoadQuery<SysConfigValueDO>(System.Data.Objects.MergeOption.OverwriteChanges);
                    var valueDo = query.Where(c => c.Name == key).FirstOrDefault();

                    valueDo.SetState(DOState.Updated);

                    valueDo.Value = dropdown;
                    foreach (SysConfigValueOptionDO option in valueDo.SysConfigValueOptions)
                    {
                        if (option.Value == dropdown)
                        {
                            option.IsDefault = true;
                        }
                        else
                        {
                            option.IsDefault = false;
                        }
                    }
                    acc.SaveChanges(valueDo);
                }
                catch (Exception ex)
                { }
            }
        }

        public void DETurnDevMode(bool enable, String fileName)
        {
            // Disabling always writes "Off" and ignores fileName, so DETurnDevMode(false, "x.xml")
            // stores "Off".
            String fileNameUse = enable ? fileName : "Off";
            _SaveDropdownOption("DESimulation", fileNameUse);
        }

        public void UpdateConfig(String key, String value)
        {
            SystemConfigMgr mgr = new SystemConfigMgr();
            mgr.UpdateConfig(key, value, "System");
        }
    }
}
