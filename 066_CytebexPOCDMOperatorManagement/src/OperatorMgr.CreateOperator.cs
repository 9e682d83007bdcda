/*
 * Builds new operator records and saves them through SaveNewOperator. Add copies an input DTO onto
 * a fresh OperatorDO, looks up its home location and manager by ID, attaches one certification per
 * listed device model, saves it, optionally adds a note, and publishes a ChangeOperatorEvent.
 * CreateCertificate4DeviceCreatedOperator looks an operator up by code and creates one only when
 * none matches, giving it a fixed home location, the role with ID 1 and at most one certification
 * for the device's model. In both methods, res.ID is read only after SaveNewOperator has run.
 */
using System;
using System.Data.Objects;
using System.Linq;
using System.Xml.Serialization;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.NotificationMgr;
using Cytebex.POC.DM.UserServerUIService;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;
using System.Collections.Generic;
using Cytebex.POC.DM.AppCacheMgmt;

namespace Cytebex.POC.DM.OperatorManagement
{
    /// <summary>
    /// OperatorMgr in charge of operator related business logic
    /// </summary>
    public partial class OperatorMgr : IOperatorMgr
    {
        /// <summary>
        /// Add New Operator
        /// </summary>
        /// <param name="operatorInput">operator infor</param>
        /// <returns>result</returns>
        public OperatorDO Add(OperatorInformationDTO operatorInput, DataAccessor da, string userId=null)
        {
            OperatorDO res = new OperatorDO();
            // The object is put in the Created state before any field is filled in.
            res.SetState(DOState.Created, true);
            res.FirstName = operatorInput.FirstName;
            res.MiddleName = operatorInput.MiddleName;
            res.LastName = operatorInput.LastName;
            res.Email = operatorInput.Email;
            res.MobilePhone = operatorInput.CellPhone;
            res.WorkPhone = operatorInput.WorkPhone;
            res.HomePhone = operatorInput.HomePhone;
            res.Code = operatorInput.OperatorID;
            res.RFID = operatorInput.InterfaceID;
            res.Password = operatorInput.Password;
            // New operators start active and not locked out.
            res.CUDCode = 1;
            res.Active = "Y";
            res.Lockout = false;
            res.IsManager = operatorInput.IsManager;

            //get the home location
            LocationDO hoLocationDO = da.LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Where(c => c.ID == operatorInput.HomeLocationID).FirstOrDefault();

            // An OperatorManagerID of 0 means no manager, so Manager stays unset. An ID with no
            // matching operator makes FirstOrDefault return null, so Manager is set to null.
            if (operatorInput.OperatorManagerID != 0)
            {
                OperatorDO opMan = da.LoadQuery<OperatorDO>(MergeOption.OverwriteChanges).Where(c => c.ID == operatorInput.OperatorManagerID).FirstOrDefault();
                res.Manager = opMan;
            }

            // This list starts empty here. Work locations go to SaveNewOperator as IDs instead.
            res.OperatorByLocations = new List<OperatorByLocationDO>();
            res.HomeLocation = hoLocationDO;
            
            //Operator certifications;
            res.Certifications = new List<CertificationDO>();
            // Certifications are built only when there is at least one device model ID, a
            // non-empty expiration date and a non-empty operator ID. If any of these is missing,
            // the operator is saved with an empty certification list.
            if (operatorInput.DeviceModelIDs != null && operatorInput.DeviceModelIDs.Count() > 0 && !string.IsNullOrEmpty(operatorInput.ExpirationDate) && !string.IsNullOrEmpty(operatorInput.OperatorID))
            { 
                foreach( string deviceModelID in operatorInput.DeviceModelIDs)
                {
                    // A device model ID that is not numeric makes long.Parse throw, which ends Add
                    // before SaveNewOperator is reached.
                    long modelid = long.Parse(deviceModelID);
                    DeviceModelDO deviceModelThis = da.LoadQuery<DeviceModelDO>(MergeOption.OverwriteChanges).Where(c => c.ID == modelid).FirstOrDefault();

                    // Every certification gets the same expiration date, converted with a time of
                    // 00:00.
                    DateTime expirationDate = DateUtilities.ConvertToDateTime(operatorInput.ExpirationDate, "00:00");
                    // The start and original certification dates are both the current time, and
                    // the granted expiration equals the requested expiration.
                    res.Certifications.Add(new CertificationDO()
                    {
                        ExpirationDate = expirationDate,
                        DeviceModelPKID = modelid,
                        DeviceModel = deviceModelThis,
                        StartDate = DateTime.Now,
                        OriginalCertDate = DateTime.Now,
                        IsInitialCert = true,
                        Lockout = false,
                        Deleted = false,
                        GrantedExpirationDate = expirationDate,
                        RolePKID = 1, // 1=Lead user
                        Role = da.LoadQuery<RoleDO>(MergeOption.OverwriteChanges).Where(c => c.ID == 1).FirstOrDefault(),
                        Name = deviceModelThis.Name,
                    });
                }
            }
            
            // The save comes before the note and the event because both of them use res.ID.
            SaveNewOperator(res, da, operatorInput.RoleID, operatorInput.WorkLocationIDs, userId);

            // A note is added only for a non-empty comment. Its author is the given userId, or the
            // current login user when userId is null.
            if (!string.IsNullOrEmpty(operatorInput.Comment))
            {
                AddNote(res.ID, operatorInput.Comment, userId==null ? UserRoleMgr.GetCurrentLoginUserID(): userId);
            }

            // notify cache
            NotificationService.Instance.Publish(new ChangeOperatorEvent
            {
                OperatorPKID = res.ID
            });
            
            return res;
        }

       /// <summary>
        /// Create certificates for operator which is created by Access Device
        /// </summary>
        /// <param name="operatorID">operator id</param>
        /// <param name="device">device</param>
        /// <returns>the operator, or null if no operator id is given</returns>
        public OperatorDO CreateCertificate4DeviceCreatedOperator(IDataAccessSearch da, string fName, string mName, string lName, string operatorID, DeviceDO device, out bool isNewOp)
        { 
            // isNewOp stays false on every path except the one that creates an operator.
            isNewOp = false;
            // A null or empty operator ID returns null without querying.
            if(string.IsNullOrEmpty(operatorID))
            {
                return null;
            }

            // The match is on the operator's Code, not its numeric ID.
            OperatorDO res = da.LoadQuery<OperatorDO>(MergeOption.OverwriteChanges).Where(c => c.Code == operatorID).FirstOrDefault();
            if (res == null)
            {
                res = new OperatorDO();
                res.SetState(DOState.Created, true);
                res.FirstName = fName;
                res.MiddleName = mName;
                res.LastName = lName;
                res.Code = operatorID;

                //get the home location
                res.HomeLocation = da.LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Where(c => c.ID == 2).FirstOrDefault();
                res.Active = "Y";
                res.Lockout = false;
                res.IsManager = false;

                // First throws if there is no role with ID 1, unlike the FirstOrDefault lookups
                // elsewhere.
                RoleDO leadUser = da.LoadQuery<RoleDO>(MergeOption.OverwriteChanges).Where(c => c.ID == 1).First();
                // RoleByOperators may be null on a freshly built object, so the list is created
                // before adding to it.
                if (res.RoleByOperators == null)
                {
                    res.RoleByOperators = new List<RoleByOperatorDO>();
                }
                res.RoleByOperators.Add(new RoleByOperatorDO { Operator = res, Role = leadUser });

                //create certificates for the device model repairer
                if (device != null && device.DeviceModel != null && !string.IsNullOrEmpty(device.DeviceModel.Name))
                {
                    string deviceModelName = device.DeviceModel.Name;

                    // The model is found again by name rather than taken from device.DeviceModel.
                    // If no model has that name, the operator is saved without a certification.
                    DeviceModelDO deviceModelThis = da.LoadQuery<DeviceModelDO>(MergeOption.OverwriteChanges).Where(c => c.Name == deviceModelName).FirstOrDefault();
                    if (deviceModelThis != null)
                    {
                        //Operator certifications;
                        res.Certifications = new List<CertificationDO>();
                        // All four dates are set to one day before now, so the certification is
                        // already expired when it is created.
                        res.Certifications.Add(new CertificationDO()
                        {
                            Name = deviceModelName,
                            Operator = res,
                            DeviceModel = deviceModelThis,
                            StartDate = DateTime.Now.AddDays(-1),
                            ExpirationDate = DateTime.Now.AddDays(-1),
                            GrantedExpirationDate = DateTime.Now.AddDays(-1),
                            Lockout = false,
                            OriginalCertDate = DateTime.Now.AddDays(-1),
                            Role = da.LoadQuery<RoleDO>(MergeOption.OverwriteChanges).Where(c => c.ID == 1).FirstOrDefault(),// 1=Lead user
                            IsInitialCert = true,
                        });
                    }
                }

                // SaveNewOperator takes a DataAccessor, so da must really be one or the cast
                // throws. Role, work locations and user are all passed as null.
                SaveNewOperator(res, (DataAccessor)da, null, null, null);
                isNewOp = true;
                return res;
            }
            
            // An existing operator is returned unchanged, with no certification added for the
            // device.
            return res;
        }
    }
}
