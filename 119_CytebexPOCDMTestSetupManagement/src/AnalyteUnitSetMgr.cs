/*
 * Exposes unit sets as service operations and persists them through the base manager's Find, Add,
 * Update, Delete and LoadQuery. Adding builds a new set and copies each incoming unit through
 * AnalyteUnitSetBO, refusing a set that Find already returns. Updating merges an incoming set into
 * the stored one unit by unit before saving it. The BO instance is created once per manager and
 * holds no state of its own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TestSetupManagement;
using Cytebex.POC.DM.TestManagement;
using System.ServiceModel;

namespace Cytebex.POC.DM.TestSetupManagement
{
    public class AnalyteUnitSetMgr : BaseMgr, IAnalyteUnitSetMgr
    {
        private AnalyteUnitSetBO _unitSetBO;

        public AnalyteUnitSetMgr()
        {
            _unitSetBO = new AnalyteUnitSetBO();
        }
        #region IAnalyteUnitSetMgr Members

        [OperationContract]
        public void Add(string methodName, UnitTypeDO analyteUnitSet)
        { 
            // A non-null result from Find means the set already exists, and the else branch throws
            // instead of merging.
            UnitTypeDO dbDO = (UnitTypeDO)this.Find(analyteUnitSet);
            if (dbDO == null)
            {
                UnitTypeDO newSet = new UnitTypeDO();
                newSet.Name = analyteUnitSet.Name;
                newSet.Description = analyteUnitSet.Description;
                newSet.CreateTime = DateTime.Now;

                // Units are copied one by one through the BO, so a unit whose name is already in
                // the new set, or whose analyte name is empty, does not reach the new set.
                foreach (UnitDO aUnit in analyteUnitSet.Units)
                {
                    _unitSetBO.AddAnalyteUnit(methodName, ref newSet, aUnit);
                }

                this.Add(newSet);
            }
            else
            {
                string error = string.Format("The unit set {0} already exists, use a different name",
                    analyteUnitSet.Name);
                throw new Exception(error);
            }
        }

        [OperationContract]
        public void Add(string unitSetName)
        {
            UnitTypeDO old = new UnitTypeDO();
            old.Name = unitSetName;
            old.Description = old.Name;

            // Delegates with an empty method name and the name reused as the description; an
            // existing set of that name still throws.
            this.Add(string.Empty, old);
        }

        [OperationContract]
        public void Delete(string methodName, int analyteUnitSetID)
        {
            UnitTypeDO deletingDO = new UnitTypeDO();
            // Only the ID is set, so Find receives a set that carries nothing but the identifier.
            deletingDO.ID = analyteUnitSetID;

            UnitTypeDO dbDO = (UnitTypeDO)this.Find(deletingDO);
            if (dbDO != null)
            {
                this.Delete(dbDO);
            }
            else
            {
                string error = string.Format("Unable to find unit set {0}", analyteUnitSetID);
                throw new Exception(error);
            }
        }

        [OperationContract]
        public void Update(string methodName, UnitTypeDO analyteUnitSet)
        {
            UnitTypeDO dbDO = (UnitTypeDO)this.Find(analyteUnitSet);
            if (dbDO != null)
            {
                dbDO.Description = analyteUnitSet.Description;

                // ToList takes a snapshot so that DeleteAnalyteUnit can remove from dbDO.Units
                // during the loop. Only stored units are visited: each is updated from the
                // incoming unit of the same name, or removed if the incoming set has none. For
                // example, stored {mg, g} and incoming {g, kg} updates g and removes mg.
                foreach (UnitDO aUnit in dbDO.Units.ToList())
                {
                    string unitName = aUnit.Name;
                    UnitDO inUnit = analyteUnitSet.Units.Where(c => c.Name == unitName).FirstOrDefault();
                    if (inUnit != null)
                    {
                        _unitSetBO.UpdateAnalyteUnit(methodName, ref dbDO, inUnit);
                    }
                    else
                    {
                        _unitSetBO.DeleteAnalyteUnit(methodName, ref dbDO, aUnit);
                    }
                }

                this.Update(dbDO);
            }
            else
            {
                string error = string.Format("Unable to find unit set {0}",
                analyteUnitSet.Name);
                throw new Exception(error);
            }
        }

        [OperationContract]
        public UnitTypeDO LoadByID(int analyteUnitSetID)
        {
            // Every set is loaded into a list first and the ID is matched in memory; null is
            // returned when no set matches.
            List<UnitTypeDO> analyteUnitSets = this.LoadQuery<UnitTypeDO>().ToList();
            UnitTypeDO analyteUnitSet = analyteUnitSets.Where(c => c.ID == analyteUnitSetID).FirstOrDefault();
            return analyteUnitSet;
        }

        [OperationContract]
        public UnitTypeDO LoadByName(string unitTypeName)
        {
            UnitTypeDO analyteUnitSet = this.LoadQuery<UnitTypeDO>().Where(c => c.Name == unitTypeName).FirstOrDefault();
            return analyteUnitSet;
        }

        [OperationContract]
        public List<UnitTypeDO> LoadAll(string methodName)
        {
            List<UnitTypeDO> analyteUnitSets = this.LoadQuery<UnitTypeDO>().ToList();
            return analyteUnitSets;
        }
        #endregion
    }
}
