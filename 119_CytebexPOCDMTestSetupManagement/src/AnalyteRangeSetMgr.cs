/*
 * Stores and reads analyte range sets, each a group of low/high limits per analyte and range type
 * tied to a device model, as service operations built on BaseMgr's query, add, update and delete
 * calls. Add copies an incoming set into a new object whose device model, units and analytes are
 * looked up by name, and it rejects a name already used under that model. Update and Delete find
 * the stored set through LoadByID. Update merges only the fields the caller filled in and passes
 * each limit to the AnalyteRangeSetBO held in _rangeSetBO, adding the limit when that object
 * reports it did not update one.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Collections.ObjectModel;
using System.Linq;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TestManagement;

namespace Cytebex.POC.DM.TestSetupManagement
{
    public class AnalyteRangeSetMgr : BaseMgr, IAnalyteRangeSetMgr
    {
        /// <summary>
        /// Created once per manager and shared by every Update call on it.
        /// </summary>
        AnalyteRangeSetBO _rangeSetBO;

        public AnalyteRangeSetMgr()
        {
            _rangeSetBO = new AnalyteRangeSetBO();
        }

        [OperationContract]
        public void Add(string deviceModel, AnalyteRangeDO analyteRangeSet)
        {
            // Names only clash within one device model, so the same name under another model is
            // accepted; sets without a device model are left out of this check.
            List<AnalyteRangeDO> rangeSetList = base.LoadQuery<AnalyteRangeDO>().Where(c => c.DeviceModel != null && c.DeviceModel.Name == deviceModel).ToList();
            AnalyteRangeDO existingRange = rangeSetList.Where(c => c.Name == analyteRangeSet.Name).FirstOrDefault();
            if (existingRange == null)
            {
                // The set is rebuilt, so the caller's ID is not copied and the device model is the
                // stored one found by name; if no model has that name, DeviceModel stays null and
                // the set will not show up in LoadAll or in later duplicate checks.
                AnalyteRangeDO analyteRange = new AnalyteRangeDO
                {
                    Name = analyteRangeSet.Name,
                    Gender = analyteRangeSet.Gender,
                    StartAge = analyteRangeSet.StartAge,
                    EndAge = analyteRangeSet.EndAge,
                    CreateTime = analyteRangeSet.CreateTime,
                    Status = analyteRangeSet.Status,
                    GeneralDefault = analyteRangeSet.GeneralDefault,
                    MaleDefault = analyteRangeSet.MaleDefault,
                    FemaleDefault = analyteRangeSet.FemaleDefault,
                    DeviceModel = base.LoadQuery<DeviceModelDO>().Where(c => c.Name == deviceModel).FirstOrDefault(),
                    AnalyteRangeLimits = new Collection<AnalyteRangeLimitDO>()
                };
                
                // Each limit gets the current time as CreateTime and ignores the incoming one,
                // while the set keeps the caller's CreateTime; every incoming limit needs a Unit
                // and an Analyte because their names are read.
                foreach (AnalyteRangeLimitDO rangeLimit in analyteRangeSet.AnalyteRangeLimits)
                {
                    AnalyteRangeLimitDO limit= new AnalyteRangeLimitDO
                    {
                        RangeType = rangeLimit.RangeType,
                        Low = rangeLimit.Low,
                        High = rangeLimit.High,                       
                        Status = rangeLimit.Status,
                        CreateTime = DateTime.Now,
                        AnalyteRange = analyteRange,
                    };

                    string unitName = rangeLimit.Unit.Name;
                    // The first unit with that name is used, or null when none matches; the
                    // analyte below is found the same way.
                    limit.Unit = base.LoadQuery<UnitDO>().Where(c => c.Name == unitName).FirstOrDefault();

                    string analyteName = rangeLimit.Analyte.Name;
                    limit.Analyte = base.LoadQuery<AnalyteDO>().Where(c => c.Name == analyteName).FirstOrDefault();

                    analyteRange.AnalyteRangeLimits.Add(limit);
                }
                    

                // Limits reach the set through AnalyteRangeLimits and point back through
                // AnalyteRange; only the set itself is passed to base.Add.
                base.Add(analyteRange);
            }
            else
            {
                string msg = string.Format("The analyte range set {0} exists already. Please use a different name.", analyteRangeSet.Name);
                throw new Exception(msg);
            }
        }

        [OperationContract]
        public void Delete(string methodName, int analyteRangeSetID)
        {
            AnalyteRangeDO analyteRange = LoadByID(analyteRangeSetID);
            if (analyteRange == null)
            {
                string msg = string.Format("Unable to find range set {0}", analyteRangeSetID);
                throw new Exception(msg);
            }

            // The limits are deleted first, then the set they refer to.
            List<BaseDO> rangeLimitList = new List<BaseDO>();
            foreach (AnalyteRangeLimitDO rangeLimit in analyteRange.AnalyteRangeLimits)
            {
                rangeLimitList.Add(rangeLimit);
            }
     
            base.Delete(rangeLimitList);
            base.Delete(analyteRange);
        }

        [OperationContract]
        public void Update(string methodName, AnalyteRangeDO analyteRangeSet)
        {
           
            // The stored set is matched by ID alone; the error below reports the caller's Name,
            // not the ID.
            AnalyteRangeDO existingRangeSet = LoadByID((int)analyteRangeSet.ID);
            if (existingRangeSet != null)
            {
                // Empty strings and null values mean "keep the stored value", so a caller sending
                // only Gender = "F" changes just Gender, and no field can be cleared to null
                // through this method.
                if (!string.IsNullOrEmpty(analyteRangeSet.Gender))
                {
                    existingRangeSet.Gender = analyteRangeSet.Gender;
                }

                if (analyteRangeSet.StartAge != null) 
                {
                    existingRangeSet.StartAge = analyteRangeSet.StartAge;
                }

                if (analyteRangeSet.EndAge != null)
                {
                    existingRangeSet.EndAge = analyteRangeSet.EndAge;
                }

                if (analyteRangeSet.CreateTime != null)
                {
                    existingRangeSet.CreateTime = analyteRangeSet.CreateTime;
                }

                if (!string.IsNullOrEmpty(analyteRangeSet.Status))
                {
                    existingRangeSet.Status = analyteRangeSet.Status;
                }

                if (analyteRangeSet.GeneralDefault != null) 
                {
                    existingRangeSet.GeneralDefault = analyteRangeSet.GeneralDefault;
                }

                if (analyteRangeSet.MaleDefault != null)
                {
                    existingRangeSet.MaleDefault = analyteRangeSet.MaleDefault;
                }

                if (analyteRangeSet.FemaleDefault != null)
                {
                    existingRangeSet.FemaleDefault = analyteRangeSet.FemaleDefault;
                }

                // UpdateRange is tried first and may change existingRangeSet through ref; a false
                // result means the limit is added as a new one instead.
                foreach (var analyteRangeLimit in analyteRangeSet.AnalyteRangeLimits)
                {
                    bool isAnalyteRangeLimitUpdated = _rangeSetBO.UpdateRange(methodName, ref existingRangeSet, analyteRangeLimit);
                    if (!isAnalyteRangeLimitUpdated)
                    {
                        // As in Add, the new limit refers to the stored unit and analyte of its names.
                        string unitName = analyteRangeLimit.Unit?.Name;
                        analyteRangeLimit.Unit = base.LoadQuery<UnitDO>().Where(c => c.Name == unitName).FirstOrDefault();
                        // Unit may be null, which leaves unitName null for the lookup, but Analyte
                        // must be set since its Name is read directly.
                        string analyteName = analyteRangeLimit.Analyte.Name;
                        analyteRangeLimit.Analyte = base.LoadQuery<AnalyteDO>().Where(c => c.Name == analyteName).FirstOrDefault();
                        _rangeSetBO.AddRange(methodName, ref existingRangeSet, analyteRangeLimit);
                    }
                }

                // The set is saved once, after all limits have been merged.
                base.Update(existingRangeSet);
            }
            else
            {
                string msg = string.Format("The analyte range set {0} does not exist.",  analyteRangeSet.Name);
                throw new Exception(msg);
            }
        }


        [OperationContract]
        public AnalyteRangeDO LoadByID(int analyteRangeSetID)
        {
            // Returns null when no set has that ID; Delete and Update turn that into an exception.
            AnalyteRangeDO analyteRangeSet = base.LoadQuery<AnalyteRangeDO>().Where(c => c.ID == analyteRangeSetID).FirstOrDefault();     
            return analyteRangeSet;
        }

        [OperationContract]
        public AnalyteRangeDO LoadByName(string methodName, string analyteRangeName)
        {
            // Names are not scoped to a device model, so the first set with this name from any
            // model is returned.
            AnalyteRangeDO analyteRangeSet = base.LoadQuery<AnalyteRangeDO>().Where(c => c.Name == analyteRangeName).FirstOrDefault();
            return analyteRangeSet;
        }

        [OperationContract]
        public List<AnalyteRangeDO> LoadAll(string deviceModel)
        {
            // Returns an empty list, not null, when the model has no sets.
            List<AnalyteRangeDO> analyteRangeSet = base.LoadQuery<AnalyteRangeDO>().Where(c => c.DeviceModel != null && c.DeviceModel.Name == deviceModel).ToList();         
            return analyteRangeSet;
        }


        [OperationContract]
        public List<AnalyteRangeLimitDO> LoadAnalyteRangeLimits(AnalyteRangeDO rangeSet, AnalyteDO analyte)
        {
            // Returns null instead of an empty list when the set has no limits for the analyte, so
            // callers must check for null.
            List<AnalyteRangeLimitDO> rangeLimits = null;

            // Analytes are compared by ID, so an analyte object from a different load still
            // matches.
            List<AnalyteRangeLimitDO> rangeList = rangeSet.AnalyteRangeLimits.Where(c => c.Analyte.ID == analyte.ID).ToList();
            if (rangeList.Count > 0)
            {
                rangeLimits = rangeList;
            }

            return rangeLimits;
        }

        [OperationContract]
        public AnalyteRangeLimitDO FindAnalyteRangeLimit(AnalyteRangeDO rangeSet, AnalyteDO analyte, string rangeType = "Normal")
        {
            // With the default "Normal", a set holding Normal and Critical limits for the analyte
            // returns the first Normal one; the result is null when the analyte has no limits or
            // none of that type.
            List<AnalyteRangeLimitDO> rangeLimits = rangeSet.AnalyteRangeLimits.Where(c => c.Analyte.ID == analyte.ID).ToList();
            AnalyteRangeLimitDO rangeLimit = null;
            if (rangeLimits.Count() > 0)
            {
                rangeLimit = rangeLimits.Where(c => c.RangeType == rangeType).FirstOrDefault();
            }

            return rangeLimit;
        }
      
    }
}
