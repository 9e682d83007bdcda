/*
 * Turns off a fixed set of records by name: device models and cartridge types are marked inactive,
 * and one system configuration value is marked not visible. A single DataAccessor loads each
 * entity set. Each name in the static arrays is looked up with its own FirstOrDefault query, and
 * every match is flagged UPDATED and collected into one shared list. That list is written with one
 * SaveChanges call before the accessor is disposed, so nothing is saved until all three passes
 * finish. Names with no matching record are skipped silently.
 */
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;

namespace Cytebex.POC.DM.VersionFeature
{
    /// <summary>
    /// Feature Show and Hide
    /// </summary>
    public class FeatureShowAndHide
    {
        /// <summary>
        /// Device Model s to hide
        /// </summary>
        static string[] _DeviceModel2Hide = { "Pegasus", "Gemini", "ACCU-CHEK2", "piccolo xpress" };
        /// <summary>
        /// Cart Type s to hide
        /// </summary>
        static string[] _CartType2Hide = { "CytebexGluStrip", "CytebexKetoneStrip", "TelvimexGluStrip", "Comprehensive Metabolic Panel", "Basic Metabolic Panel", "Lipid Panel", "Lipid Panel Plus", "Liver Panel Plus", "General Chemistry 6", "General Chemistry 13", "Electrolyte Panel", "Kidney Check", "Renal Function Panel", "MetLyte 8 Panel", "Hepatic Function Panel", "Basic Metabolic Panel Plus", "MetLyte Plus CRP", "BioChemistry Panel Plus", "MetLac 12 Panel" };
        /// <summary>
        /// Config Value s to invisible
        /// </summary>
        static string[] _ConfigValues2Invisible = { "DBBackupPath" };

        /// <summary>
        /// disable features
        /// </summary>
        public static void DisableFeaatures()
        {
            // The lookups do not check the current Active or Visible values, so calling this again
            // simply sets the same flags again.
            _HideDeviceModelsAndCartTypes();
        }

        /// <summary>
        /// hide device models and cart types
        /// </summary>
        private static void _HideDeviceModelsAndCartTypes()
        {
            DataAccessor _DataAccessor = new DataAccessor();

            // OverwriteChanges makes the loaded objects take the stored values, replacing any
            // in-memory edits already tracked for the same rows.
            var _DevModelQuery = _DataAccessor.LoadQuery<DeviceModelDO>(MergeOption.OverwriteChanges);

            List<BaseDO> _DOList = new List<BaseDO>();

            foreach (string name in _DeviceModel2Hide)
            {
                // This is an exact name match, and if several rows share a name, only the first
                // one returned is changed.
                var _DevModelDO = _DevModelQuery.Where(c => c.Name == name).FirstOrDefault();

                if (_DevModelDO != null)
                {
                    _DevModelDO.Active = false;
                    _DevModelDO.SetState(DOState.UPDATED);
                    _DOList.Add(_DevModelDO);
                }
            }

            var _CartTypeQuery = _DataAccessor.LoadQuery<CartridgeTypeDO>(MergeOption.OverwriteChanges);

            foreach (string name in _CartType2Hide)
            {
                var _CartTypeDO = _CartTypeQuery.Where(c => c.Name == name).FirstOrDefault();

                if (_CartTypeDO != null)
                {
                    _CartTypeDO.Active = false;
                    _CartTypeDO.SetState(DOState.UPDATED);
                    _DOList.Add(_CartTypeDO);
                }
            }

            var _ConfValueQuery = _DataAccessor.LoadQuery<SysConfigValueDO>(MergeOption.OverwriteChanges);

            foreach (string name in _ConfigValues2Invisible)
            {
                var _ConfValueDO = _ConfValueQuery.Where(c => c.Name == name).FirstOrDefault();

                if (_ConfValueDO != null)
                {
                    // Configuration values are hidden through Visible rather than Active, and the
                    // record itself is kept.
                    _ConfValueDO.Visible = false;
                    _ConfValueDO.SetState(DOState.UPDATED);
                    _DOList.Add(_ConfValueDO);
                }
            }

            // Device models, cartridge types and configuration values all go out in this one call,
            // and the list is empty when no name matched.
            _DataAccessor.SaveChanges(_DOList);
            _DataAccessor.Dispose();
        }

    }
}
