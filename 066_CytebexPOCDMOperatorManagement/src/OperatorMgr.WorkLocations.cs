/*
 * Keeps the facility locations an operator may work at as OperatorByLocationDO rows, and marks
 * them active or soft-deleted with CUD codes A and D. The group method compares each operator's
 * rows with a requested list of facility IDs. It deactivates, reactivates or inserts rows and
 * records an audit entry when the joined location names change. The single-operator method only
 * inserts missing rows, then raises an operator event for the facility change. A helper adds the
 * operator's home facility to a requested list, and the group method skips that facility's row, so
 * neither loop below deactivates or duplicates it.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Xml.XPath;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.OCMManagement;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.AudiTrailMgmt;
using Cytebex.POC.Common.EMailService;


namespace Cytebex.POC.DM.OperatorManagement
{
    public partial class OperatorMgr : IOperatorMgr
    {
        /// <summary>
        /// only First Level Location will be saved
        /// then assign those future Location 's ParentLocLevel1 to the corresponding value
        /// </summary>
        /// <param name="oprIDs"></param>
        public void AssignWorkLocationInGroup(List<string> oprIDs, List<string> workLocationIDs, DataAccessor da)
        {
            // One audit manager serves the whole batch, but each operator whose location names
            // change gets its own audit entry.
            AuditTrailMgr _auditTrailMgr = new AuditTrailMgr();
            foreach (string oprid in oprIDs)
            {
                List<BaseDO> list = new List<BaseDO>();
                // long.Parse throws on a non-numeric ID and ends the batch, after earlier
                // operators have already been passed to SaveChanges.
                long operatorid = long.Parse(oprid);

                OperatorDO operatorDO = da.LoadQuery<OperatorDO>().FirstOrDefault(c => c.ID == operatorid);

                // The home facility comes from the home location; rows for this facility are
                // skipped by both the update and add loops.
                long homeFacilityPKID = Cytebex.POC.DM.LocationManagement.LocationMgr.GetFacilityPKID(Convert.ToInt64(operatorDO.HomelocationPKID));

                string oldWorkLocOfOPR = "";
                string newWorkLocOfUser = "";
                List<string> oldWorkLocNameList = new List<string>();
                List<string> newWorkLocNameList = new List<string>();

                List<DetailInfoDTO> auditTrailDataDTOs = new List<DetailInfoDTO>();

                if (operatorDO.OperatorByLocations != null)
                {
                    // Names of active rows, ordered by ID, are taken before any change so the
                    // audit can compare them with the same list built afterwards.
                    foreach (OperatorByLocationDO mapping in operatorDO.OperatorByLocations.Where(x => x.CUDCode != (short)CUDState.D).OrderBy(x => x.ID))
                    {
                        oldWorkLocNameList.Add(da.LoadQuery<LocationDO>().FirstOrDefault(c => c.ID == mapping.FacilityLocPKID).Name);
                    }
                }

                //update existance loc
                foreach (OperatorByLocationDO mapping in operatorDO.OperatorByLocations)
                {
                    // The home facility row is never deactivated here, even when the requested
                    // list omits it.
                    if (homeFacilityPKID == mapping.FacilityLocPKID) continue;

                    //not exist in current workloc of User
                    if (!workLocationIDs.Contains(mapping.FacilityLocPKID.ToString()))
                    {
                        // Only active rows move to D; rows already at D stay as they are, and each
                        // change is saved right away.
                        if (mapping.CUDCode == (short)CUDState.A)
                        {
                            mapping.CUDCode = (short)CUDState.D;
                            mapping.UpdateTime = DateTime.Now;
                            da.SaveChanges(mapping);
                        }
                    }
                    else
                    {
                        // A soft-deleted row that is requested again is set back to A rather than
                        // duplicated, which is why the add loop below looks for a row in any CUD
                        // state.
                        if (mapping.CUDCode == (short)CUDState.D)
                        {
                            mapping.CUDCode = (short)CUDState.A;
                            mapping.UpdateTime = DateTime.Now;
                            da.SaveChanges(mapping);
                        }
                    }
                }

                //add new loc                
                if (workLocationIDs != null && workLocationIDs.Count > 0)
                {
                    foreach (string loc in workLocationIDs)
                    {
                        long locid = 0;
                        // Non-numeric IDs are skipped silently here, unlike the plain string match
                        // in the update loop.
                        if (long.TryParse(loc, out locid) && homeFacilityPKID != locid)
                        {
                            // The lookup ignores CUDCode, so a row that was reactivated or left at
                            // D above is not inserted again.
                            var mapping = da.LoadQuery<OperatorByLocationDO>().FirstOrDefault(c => c.FacilityLocPKID == locid && c.UserPKID == operatorDO.ID);
                            if (mapping == null)
                            {
                                list.Add(new OperatorByLocationDO()
                                {
                                    UserPKID = operatorDO.ID,
                                    FacilityLocPKID = locid,
                                    UpdateTime = DateTime.Now,
                                    CUDCode = (short)CUDState.A
                                });
                            }
                        }
                    }
                    // New rows are saved together as one batch per operator.
                    da.SaveChanges(list);

                    foreach (OperatorByLocationDO mapping in operatorDO.OperatorByLocations.Where(x => x.CUDCode != (short)CUDState.D).OrderBy(x => x.ID))
                    {
                        newWorkLocNameList.Add(da.LoadQuery<LocationDO>().FirstOrDefault(c => c.ID == mapping.FacilityLocPKID).Name);
                    }
                    // With old rows Dock and Yard and a request for only Yard and Gate, the two
                    // strings might be "Dock / Yard" and "Yard / Gate"; any difference yields a
                    // WorkLocation detail entry.
                    oldWorkLocOfOPR = string.Join(" / ", oldWorkLocNameList);
                    newWorkLocOfUser = string.Join(" / ", newWorkLocNameList);

                    if (_auditTrailMgr.HasUpdateOldToNew(oldWorkLocOfOPR, newWorkLocOfUser))
                    {
                        auditTrailDataDTOs.Add(_auditTrailMgr.ConstructDetailDTO(Cytebex.POC.DM.TemplateService.OperatorLabelConst.WorkLocation, oldWorkLocOfOPR, newWorkLocOfUser));
                    }

                    // The audit sits inside the non-empty check, so an empty or null request
                    // deactivates rows above but writes no audit entry.
                    if (auditTrailDataDTOs.Count > 0)
                    {
                        //Create OPR- Audit Trail entry
                        _auditTrailMgr.SaveAuditTrail(AuditTrailFunctionType.Operator, AuditTrailEventName.EditOperatorWorkLoc, false, Cytebex.POC.DM.UserServerUIService.UserRoleMgr.GetCurrentLoginUserID(), oprid, operatorDO.Code, auditTrailDataDTOs);
                    }
                }

                //save UpdateTime & IncreaseIndicator
                operatorDO.CreateTime = DateTime.Now;
                // The operator's timestamps are refreshed and saved once per operator, even when
                // no row changed.
                operatorDO.UpdateTime = DateTime.Now;
                operatorDO.IncrIndicatorTime = DateTime.Now;
                da.SaveChanges(operatorDO);
            }
        }


        /// <summary>
        /// save Operator work Location depends on event
        /// raise event 
        /// </summary>
        /// <param name="opr"></param>
        /// <param name="locIDs"></param>
        /// <param name="da"></param>
        public void AssignWorkLocationForSingleOperator(OperatorDO opr, List<string> locIDs, DataAccessor da)
        {
            List<BaseDO> list = new List<BaseDO>();
            foreach (string loc in locIDs)
            {
                // long.Parse throws on the first non-numeric ID, before anything in the list has
                // been saved.
                long locationid = long.Parse(loc);
                OperatorByLocationDO mapping = da.LoadQuery<OperatorByLocationDO>().FirstOrDefault(c => c.UserPKID == opr.ID && c.FacilityLocPKID == locationid);
                if (mapping == null)
                {
                    // Only missing rows are added; existing rows, including soft-deleted ones,
                    // keep their CUDCode, and new rows get no CUDCode here.
                    list.Add(new OperatorByLocationDO()
                    {
                        UserPKID = opr.ID,
                        FacilityLocPKID = locationid,
                        UpdateTime = DateTime.Now
                    });
                }
            }
            da.SaveChanges(list);

            {
                // The event carries the whole requested locIDs list, including IDs that already
                // had rows, and fires after the batch save.
                OperatorEventArgs o = new OperatorEventArgs(opr.ID, locIDs, OperatorEventChangeType.Facility);
                this.OperatorEvent += new OperatorEventHandler(OperatorDLDEventHandler.OnOperatorEventChange);
                this.RaiseOperatorEvent(o);
            }
        }

        /// <summary>
        /// all join , join at last
        /// </summary>
        /// <param name="WorkLocationIDs"></param>
        /// <param name="HomelocationID"></param>
        /// <param name="OpetratorID"></param>
        public void AssignHomeLocInWorkLocList(ref List<string> WorkLocationIDs, long HomelocationID, long OpetratorID)
        {
            // When HomelocationID is 2, the list is returned unchanged and no DataAccessor is
            // opened.
            if (HomelocationID.ToString() != "2")
            {
                //temply use DataAccessor here to set the time out
                DataAccessor da = new DataAccessor();

                long FacilityPKID = Cytebex.POC.DM.LocationManagement.LocationMgr.GetFacilityPKID(HomelocationID);
                // A facility ID of -1 leaves the list untouched, so a null list stays null.
                if (FacilityPKID != -1)
                {
                    // Because the list is passed by ref, a list created here replaces the caller's
                    // null reference.
                    if (WorkLocationIDs == null)
                        WorkLocationIDs = new List<string>();
                    int cnt = da.LoadQuery<OperatorByLocationDO>().Where(x => x.FacilityLocPKID == FacilityPKID && x.UserPKID == OpetratorID && x.CUDCode != (short)(CUDState.D)).Count();

                    string strHomelocationID = FacilityPKID.ToString();
                    // The facility ID is appended only when missing, so {"20"} with home facility
                    // 10 becomes {"20","10"}, and {"10"} stays as it is.
                    if (!WorkLocationIDs.Contains(strHomelocationID))
                        WorkLocationIDs.Add(strHomelocationID);
                }
                da.Dispose();
            }
        }



        #region private member func


        /// <summary>
        /// construct the OperatorByLocationDO object
        /// </summary>
        /// <param name="opr"></param>
        /// <param name="loc"></param>
        /// <returns></returns>
        private OperatorByLocationDO _CreateNewOperatorByLocation(OperatorDO opr, LocationDO loc)
        {
            OperatorByLocationDO newOperatorByLocation = new OperatorByLocationDO();
            // The row is marked New, so it is created as a new record when saved.
            newOperatorByLocation.SetState(DOState.New, true);
            newOperatorByLocation.Operator = opr;
            // The row records the parent of the given location, not the location itself, so a
            // child location maps its operator to its parent's ID.
            newOperatorByLocation.FacilityLocPKID = loc.LocationParent.ID;

            return newOperatorByLocation;
        }

        #endregion
    }
}
