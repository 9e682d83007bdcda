/*
 * Maintains the units of a unit set held in memory. Units are added, removed or updated by
 * matching on the unit name, and the set's Units collection is changed in place while the caller
 * persists the set. The manager calls AddAnalyteUnit while building a new set, and calls
 * UpdateAnalyteUnit or DeleteAnalyteUnit while merging an incoming set into a stored one.
 */
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.TestSetupManagement
{
    internal class AnalyteUnitSetBO : IAnalyteUnitSetBO
    {
        public void AddAnalyteUnit(string deviceModel, ref UnitTypeDO analyteUnitSet, UnitDO analyteUnit)
        {
            // Name is the only key, so a unit whose name is already in the set is skipped even if
            // its other fields differ, and nothing is reported back.
            UnitDO duplicated = analyteUnitSet.Units.Where(c => c.Name == analyteUnit.Name).FirstOrDefault();
            if (duplicated == null)  //no duplicate, safe to add
            {
                // _CopyUnitDO returns null when the source analyte name is empty, and then nothing
                // is added to Units.
                UnitDO newUnit = _CopyUnitDO(analyteUnit);
                if (newUnit != null)
                {
                    analyteUnitSet.Units.Add(newUnit);
                }
            }
        }

        public void DeleteAnalyteUnit(string deviceModel, ref UnitTypeDO analyteUnitSet, UnitDO analyteUnit)
        {
            UnitDO deleting = analyteUnitSet.Units.Where(c => c.Name == analyteUnit.Name).FirstOrDefault();

            if (deleting != null)
            {
                analyteUnitSet.Units.Remove(deleting);
            }
        }

        public bool UpdateAnalyteUnit(string deviceModel, ref UnitTypeDO analyteUnitSet, UnitDO analyteUnit)
        {
            bool ret = false;

            // The stored unit object is kept and its fields are overwritten; the name stays as the
            // key and UnitType is left unchanged.
            UnitDO updating = analyteUnitSet.Units.Where(c => c.Name == analyteUnit.Name).FirstOrDefault();

            if (updating != null)
            {
                updating.Status = analyteUnit.Status;
                // The Analyte reference is swapped only when the name differs, so a stored analyte
                // with the same name stays in place.
                if (updating.Analyte.Name != analyteUnit.Analyte.Name)
                {
                    updating.Analyte = analyteUnit.Analyte;
                }
                updating.ConvertFactor = analyteUnit.ConvertFactor;
                updating.Description = analyteUnit.Description;
                ret = true;
            }
            return ret;
        }

        #region private

        private UnitDO _CopyUnitDO(UnitDO fromUnit)
        {
            UnitDO newUnit = null;

            if (!string.IsNullOrEmpty(fromUnit.Analyte.Name))
            {
                newUnit = new UnitDO();
                newUnit.Name = fromUnit.Name;
                newUnit.Description = fromUnit.Description;
                newUnit.ConvertFactor = fromUnit.ConvertFactor;
                // The copy gets fresh AnalyteDO and UnitTypeDO objects that carry only the names,
                // not the caller's instances.
                newUnit.Analyte = new AnalyteDO() { Name = fromUnit.Analyte.Name };
                newUnit.UnitType = new UnitTypeDO() { Name = fromUnit.UnitType.Name};
                newUnit.Status = fromUnit.Status;
            }
            return newUnit;
        }

        #endregion
    }
}
