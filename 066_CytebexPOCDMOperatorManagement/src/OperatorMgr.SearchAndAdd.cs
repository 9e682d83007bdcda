  /*
   * Finds operators, creates them, and resolves work locations for the operator screens.
   * IsValidOperator and Search only read. AddOperators saves a batch of operators, then writes one
   * audit entry for each, then creates their competencies, and finally refreshes the operator
   * cache. AddNewOperator builds one operator from the create form, with its manager, home
   * location, certifications and work locations. It passes the operator to SaveNewOperator and
   * then publishes a ChangeOperatorEvent with the new ID. OperatorEvent keeps each handler
   * attached at most once.
   */
  using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.AudiTrailMgmt;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.LocationManagement;
using Cytebex.POC.DM.NotificationMgr;
using Cytebex.POC.DM.OCMManagement;
using Cytebex.POC.DM.UserServerUIService;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.Framework;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cytebex.POC.DM.OperatorManagement
{
    public partial class OperatorMgr : IOperatorMgr
    {

        /// <summary>
        /// Backing delegate for OperatorEvent; only the custom accessors below change it.
        /// </summary>
        private OperatorEventHandler _operatorEvent;
        /// <summary>
        /// A handler added again while attached stays attached once, so the callers that add it
        /// before each raise run it once per event.
        /// </summary>
        public event OperatorEventHandler OperatorEvent
        {
            add { _operatorEvent -= value; _operatorEvent += value; }
            remove { _operatorEvent -= value; }
        }

        public bool IsValidOperator(string operatorID)
        {

            var da = new DataAccessor();
            // True exactly when at least one stored operator has a Code equal to operatorID; the
            // comparison is the query provider's equality on Code.
            var operatorDO = da.LoadQuery<OperatorDO>().Where(c => c.Code == operatorID)
                                            .FirstOrDefault();
            if (operatorDO != null)
            {
                return true;
            }
            return false;
        }

         public List<OperatorDO> Search(SearchCriteria searchCriteria)
        {
            var dataRequest = new DataRequest<OperatorDO>();
            dataRequest.SelectedType = new OperatorDO();
            var roleDO = DataAccessor.GetInstance().Find<RoleDO>(new RoleDO(), "Operator");
            dataRequest.AddFilterValues(new List<BaseDO> { roleDO });
            // Keeps only users with at least one role link whose role is named "Operator"; users
            // with other roles only are dropped.
            var result = DataAccessor.GetInstance().Load(new OperatorDO())
                                   .Select(user =>
                                           new
                                            {
                                                user,
                                                isOperator = user.RoleByOperators.Any(roleByUser => roleByUser.Role.Name == "Operator" )
                                            })
                                   .Where(c => c.isOperator)
                                   .Select(c => c.user)
                                   .ToList();

            // The name filter runs only when at least one name is given. A missing name becomes
            // the empty string, which every name starts with. For example, FirstName "jo" and
            // LastName null keep every operator whose first name starts with "jo" in any case,
            // such as "John" or "JOANNE".
            if (!string.IsNullOrEmpty(searchCriteria.FirstName) || !string.IsNullOrEmpty(searchCriteria.LastName))
                result = result.Where(rec => rec.LastName.StartsWith(searchCriteria.LastName ?? string.Empty, StringComparison.OrdinalIgnoreCase) &&
                                              rec.FirstName.StartsWith(searchCriteria.FirstName ?? string.Empty, StringComparison.OrdinalIgnoreCase)).ToList<OperatorDO>();

            return result;
        }

        public List<string> getWorkLocationsOnHomeSelection(RequestDO request)
        {
            var parameters = request.Parameters;
            // FirstOrDefault yields null when the request lacks the parameter, so both names must
            // be present.
            var prevVal = parameters.Where(x => x.Name == "prevHomeLocSelId").FirstOrDefault();
            var currVal = parameters.Where(x => x.Name == "currHomeLocSelId").FirstOrDefault();
            // Stays 0 when the previous selection is not a number, so the first entry of the
            // result is then "0".
            long homeFacilityId = 0;
           long prevLocID;
           if (long.TryParse(prevVal.Value, out prevLocID))
            {
                // The previous home location is turned into the primary key of its facility.
                homeFacilityId = LocationMgr.GetFacilityPKID(prevLocID);                        
            }
           LocationMgr location = new LocationMgr();
           // Int64.Parse throws when the current selection is not a number, so a valid current
           // location ID is required.
           var loction = location.FindFacilitybyid(Int64.Parse(currVal.Value));
            // Always three strings in this order: the previous home's facility ID, the current
            // location's ID and the current location's name, for example ["0", "42", "Ward B"].
            var workLocations = new List<string> {homeFacilityId.ToString() ,loction.ID.ToString() , loction.Name};
            return workLocations;

        
        }

        public void AddOperators(List<BaseDO> operatorDos, DataAccessor da, string userId=null)
        {
            // Saved first so the audit entries, competencies and cache refresh below all see the
            // stored operators.
            da.SaveChanges(operatorDos);
            AuditTrailMgr audit = new AuditTrailMgr();
            foreach (var item in operatorDos)
            {
                // Every item must be an OperatorDO; any other BaseDO makes the cast throw.
                OperatorDO opd = (OperatorDO)item;
                // Joined with single spaces, so a missing middle name leaves a double space. For
                // example "Ann", null, "Lee" with code "A12" gives "Ann  Lee: A12".
                string OperatorName = opd.FirstName + " " + opd.MiddleName + " " + opd.LastName;
                string strval = string.Format("{0}: {1}", OperatorName, opd.Code);
                audit.SaveAuditTrail(AuditTrailFunctionType.AdministrationOperatorMgmt, AuditTrailEventName.ImportOperators, false, userId, item.ID.ToString(),
                     strval, strval, null);
            }

            CreateOperatorCompetencyForImportedOprs(userId, operatorDos);
            // Refreshed last, after the competencies, so cached operator data includes this batch.
            Cytebex.POC.DM.AppCacheMgmt.AppCacheMgr.GetInstance().RefreshOperatorCache();
        } 

        /// <summary>
        /// This method adds a new operator.
        /// </summary>
        /// <param name="operatorInput"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public OperatorDO AddNewOperator(OperatorInformationDTO operatorInput, string userId = null)
        {
            var da = new DataAccessor();
            OperatorDO newOp = new OperatorDO();
            // The New state and the insert CUDCode mark the object for insertion; the operator
            // also starts active and not locked out.
            newOp.SetState(DOState.New);
            newOp.FirstName = operatorInput.FirstName;
            newOp.MiddleName = operatorInput.MiddleName;
            newOp.LastName = operatorInput.LastName;
            newOp.Email = operatorInput.Email;
            newOp.MobilePhone = operatorInput.CellPhone;
            newOp.WorkPhone = operatorInput.WorkPhone;
            newOp.HomePhone = operatorInput.HomePhone;
            newOp.Code = (string)operatorInput.OperatorID;
            newOp.RFID = (string)operatorInput.InterfaceID;
            newOp.Password = (string)operatorInput.Password;
            newOp.CUDCode = (short)Action.InsertMode;
            newOp.Active = "Y";
            newOp.Lockout = false;
            newOp.IsManager = operatorInput.IsManager;
            LocationDO homeLocation = da.LoadQuery<LocationDO>().Where(c => c.ID == operatorInput.HomeLocationID).FirstOrDefault();
            // A manager ID of 0 means none; a nonzero ID not found in the store leaves Manager
            // null.
            if (operatorInput.OperatorManagerID != 0)
            {
                var manager = da.LoadQuery<OperatorDO>().Where(c => c.ID == operatorInput.OperatorManagerID).FirstOrDefault();
                newOp.Manager = manager;
            }
            newOp.OperatorByLocations = new List<OperatorByLocationDO>();

            newOp.HomeLocation = homeLocation;
            newOp.Certifications = new List<CertificationDO>();

            if (operatorInput.CertificateInfo != null && operatorInput.CertificateInfo.Count() != 0)
            {
                foreach (var certInfo in operatorInput.CertificateInfo)
                {
                    long modelid;
                    // Certificate rows whose DeviceModelID is not a number are skipped without
                    // error.
                    if (long.TryParse(certInfo.DeviceModelID, out modelid))
                    {
                        var deviceModelDO = da.LoadQuery<DeviceModelDO>().Where(c => c.ID == modelid).FirstOrDefault();
                        // The expiration date gets the time "00:00", and the granted expiration
                        // starts equal to it.
                        var ExpirationDate = DateUtilities.ConvertToDateTime(certInfo.ExpirationDate,
                                                                    "00:00");
                        var newCertification = new CertificationDO()
                        {
                            ExpirationDate = ExpirationDate,
                            DeviceModelPKID = modelid,
                            DeviceModel = deviceModelDO,
                            StartDate = DateTime.Now,
                            OriginalCertDate = DateTime.Now,
                            IsInitialCert = true,
                            Lockout = false,
                            Deleted = false,
                            GrantedExpirationDate = ExpirationDate,
                            RolePKID = operatorInput.RoleID,
                            Role = da.LoadQuery<RoleDO>().Where(c => c.ID == operatorInput.RoleID).FirstOrDefault(),
                            Name = deviceModelDO.Name,
                            CertificateNotes = string.IsNullOrEmpty(certInfo.Comment)?new List<CertificateNoteDO>():new List<CertificateNoteDO>()
                            {
                                new CertificateNoteDO() 
                                { 
                                    // A note is attached only when the comment is non-empty. Its
                                    // login name falls back to the current login user when no
                                    // userId was passed.
                                    Description= certInfo.Comment,
                                    Name = certInfo.Comment, 
                                    CreateTime = DateTimeOffset.Now,
                                    LoginName = userId == null ? UserRoleMgr.GetCurrentLoginUserID() : userId 
                                } 
                            }
                        };
                        newOp.Certifications.Add(newCertification);
                    }
                }
            }
            if (operatorInput.WorkLocationIDs != null && operatorInput.WorkLocationIDs.Count > 0)
            {
                foreach (var item in operatorInput.WorkLocationIDs)
                {
                    // long.Parse throws on a non-numeric ID, so every work location ID must be
                    // numeric.
                    long locationID = long.Parse(item);
                    var locationPKId = da.LoadQuery<LocationDO>().Where(c => c.ID == locationID).
                                                                FirstOrDefault();
                    var operByLocTable = new OperatorByLocationDO()
                    {
                        StartDate = DateTimeOffset.Now,
                        LocationPKID = locationPKId.ID,
                        Location = locationPKId
                    };
                    newOp.OperatorByLocations.Add(operByLocTable);
                }
            }
            // The role and the raw work location IDs go to SaveNewOperator along with the built
            // operator.
            SaveNewOperator(newOp, da, operatorInput.RoleID, operatorInput.WorkLocationIDs, userId);
            
            // Published after the save so that newOp.ID is the stored key.
            NotificationService.Instance.Publish(new ChangeOperatorEvent()
            {
                OperatorPKID = newOp.ID
            });

            da.Dispose();

            return newOp;
        }
     }
    }
