/*
 * Answers an operator-detail request by loading one operator record and flattening it into a page
 * DTO. GetData takes the operator key from the first request parameter and hands it to
 * GetOperatorDetailData, which copies contact fields, home location, first role, manager,
 * first-certification status and location lists. Assigned locations are the operator's location
 * links not in the D state. Unassigned locations are all operator home locations whose IDs are not
 * among those. The home location's facility is found by climbing the location parent chain.
 * SetData returns null.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.OperatorManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.CommonLogicMgmt;

namespace Cytebex.POC.DM.OperatorServerUIService
{
    public class OperatorDetailDataSource : IOperatorDataSource
    {
        #region IOperatorDataSource Members

        /// <summary>
        /// Type, guid and command are echoed so the caller can match the response to its request.
        /// With no parameters the key stays -1 and is still passed on to the lookup.
        /// </summary>
        public ResponseDO GetData(RequestDO request)
        {
            ResponseDO response = new ResponseDO();

            //Populate response
            response.RequestType = request.RequestType;
            response.RequestGuid = request.RequestGuid;
            response.Command = request.Command;

            //Get Operator ID from RequestDO
            List<CommandParameterDO> commands = request.Parameters;
            long operatorPKID = -1;
            if (commands.Count > 0)
            {
                // The Count check guarantees a first parameter, and only its value is read: "42"
                // becomes key 42. long.Parse throws on non-numeric text.
                string value = commands.FirstOrDefault().Value;
                operatorPKID = long.Parse(value);
            }

            //Fill data
            response.Data = GetOperatorDetailData(operatorPKID);

            return response;
        }
        public ResponseDO SetData(RequestDO request)
        {
            return null;
        }

        #endregion

        public OperatorDetailDTO GetOperatorDetailData(long operatorPKID)
        {
            // OverwriteChanges makes the query refresh any cached entity with store values. First
            // throws if no operator has this key, including the -1 default.
            OperatorDO opt = DataAccessor.GetInstance().LoadQuery<OperatorDO>(MergeOption.OverwriteChanges)
                .Where(c => c.ID == operatorPKID).First();

            var certifications = opt.Certifications;
            CertificationDO temp = null;
            // Only the first certification drives Certified, ExpirationDate and StartDate. The
            // full certification list is fetched separately further down.
            if (certifications != null && certifications.Count != 0)
            {
                temp = opt.Certifications.First();
            }
            
            OperatorDetailDTO dto = new OperatorDetailDTO();
            dto.id = opt.ID.ToString();
            // A null IsManager counts as not a manager.
            if (opt.IsManager.HasValue && opt.IsManager.Value == true)
            {
                dto.IsManager = true;
            }
            else 
            {
                dto.IsManager = false;
            }
            
            dto.FirstName = opt.FirstName;
            dto.MiddleName = opt.MiddleName;
            dto.LastName = opt.LastName;
            dto.WorkPhone = opt.WorkPhone;
            dto.HomePhone = opt.HomePhone;
            dto.CellPhone = opt.MobilePhone;
            dto.Email = opt.Email;
            
            // A stored name of "Unassigned" is swapped for the shared label constant, and any
            // other name is shown as is.
            dto.HomeLocation = (opt.HomeLocation == null)?null:new BaseDTO()
            {
                ID=(int)opt.HomeLocation.ID,
                Label = (opt.HomeLocation.Name == "Unassigned")?CommonLabelConstants.Unassigned:opt.HomeLocation.Name
            };

            // Only the first role link is shown. Its description is used as the key for the
            // runtime label.
            RoleByOperatorDO ror = opt.RoleByOperators.FirstOrDefault();
            if (ror != null)
            {
                dto.Role = new BaseDTO()
                {
                    ID = (int) ror.Role.ID,
                    Label = LabelMgr.GetRuntimeLabel(ror.Role.Description)
                };
            }
            if (opt.Manager != null)
            {
                dto.Manager = new OperatorManagerDetailDTO()
                {
                    ID = (int) opt.Manager.ID,
                    Label = opt.Manager.FirstName + " " + opt.Manager.LastName,
                    email = opt.Manager.Email
                };
            }
            
            // The raw code is kept alongside the HTML-encoded copy, so both forms reach the page.
            dto.OperatorIDWithNoSpecialHtmlTagEncoding = opt.Code;
            dto.OperatorID = HTMLTagEncoder.Encode(opt.Code);
            dto.InterfaceID = opt.RFID;
            // a stored password goes to the page only as the mask, which an edit sent back keeps
            dto.Password = string.IsNullOrEmpty(opt.Password) ? opt.Password : CommonLabelConstants.PasswordMaskString;
            if (temp != null)
            {
                // With no expiration date the comparison is false, so Certified is "false" and
                // ExpirationDate is "-". A date in the future gives "true".
                dto.Certified = (((temp.ExpirationDate > System.DateTime.Now))) ? "true" : "false";
                dto.ExpirationDate = !temp.ExpirationDate.HasValue ? "-" : temp.ExpirationDate.Value.DateTime.ToString();
                dto.StartDate = !temp.StartDate.HasValue ? "-" : temp.StartDate.Value.DateTime.ToString();
            }
            else
            {
                // Without any certification all four fields are empty strings, unlike the "-" used
                // when a certification lacks a date.
                dto.CartridgeType = string.Empty;
                dto.Certified = string.Empty;
                dto.ExpirationDate = string.Empty;
                dto.StartDate = string.Empty;
            }

            dto.Lockout = opt.Lockout.ToString();
            dto.Active = opt.Active;
            dto.assignedLocations = GetAssignedLocations(opt);
            dto.unassignedLocations = GetUnAssignedLocations(dto.assignedLocations);
            
            dto.WorkLocation = new List<LocationNodeDTO>();
            // Uses the same filter as GetAssignedLocations, so WorkLocation and assignedLocations
            // list the same location links.
            foreach (OperatorByLocationDO oldo in opt.OperatorByLocations.Where(x => x.CUDCode != (short)CUDState.D || x.CUDCode == null))
            {
                LocationNodeDTO ldto = new LocationNodeDTO();
                ldto.ID = oldo.FacilityLocPKID.ToString();
                ldto.Name = oldo.FacilityLocation.Name;
                dto.WorkLocation.Add(ldto);
            }


            // HomefacilityLocID stays unset when there is no home location. It becomes "-1" when
            // no facility ancestor is found.
            if (opt.HomeLocation != null)
                dto.HomefacilityLocID = this.GetFacilityPKID(opt.HomeLocation.ID).ToString();

            CertificateReadDataSource dataSource = new CertificateReadDataSource();
            // Certifications are read by the requested key rather than opt.ID; the two are equal
            // once the lookup above succeeds.
            dto.Certifications = dataSource.Read(operatorPKID);
                
            return dto;

        }

        private OperationLocationDTO[] GetAssignedLocations(OperatorDO op)
        {
            List<OperationLocationDTO> _assignedLocations = new List<OperationLocationDTO>();
            var operatorByLocations = op.OperatorByLocations;
            if (operatorByLocations != null && operatorByLocations.Count > 0)
            {
                foreach (OperatorByLocationDO oplocDO in operatorByLocations.Where(x => x.CUDCode != (short)CUDState.D || x.CUDCode == null))
                {
                    _assignedLocations.Add(new OperationLocationDTO()
                    {
                        id = oplocDO.FacilityLocPKID + "",
                        name = oplocDO.FacilityLocation.Name
                    });
                }
            }
            return _assignedLocations.ToArray();
        }

        /// <summary>
        /// Builds the complement of the assigned list. It scans the assigned array once for each
        /// home location, so the cost grows with both counts.
        /// </summary>
        private OperationLocationDTO[] GetUnAssignedLocations(OperationLocationDTO[] assignedLocs)
        {
            List<OperationLocationDTO> unassignedLocs = new List<OperationLocationDTO>();
            IOperatorMgr operatorMgr = new OperatorMgr();
            List<LocationDO> ops = operatorMgr.LoadAllOperatorHomeLocations();
            foreach (LocationDO loc in ops)
            {
                if (!_Contains(assignedLocs, loc.ID))
                {
                    unassignedLocs.Add(new OperationLocationDTO()
                    {
                        id = loc.ID + "",
                        name = loc.Name
                    });
                }
            }
            return unassignedLocs.ToArray(); 
        }

        private bool _Contains(OperationLocationDTO[] searchingLocs, long searchedID)
        {
            bool contains = false;
            foreach (OperationLocationDTO dto in searchingLocs)
            {
                // Assigned IDs were stored as strings (FacilityLocPKID + ""), so each is parsed
                // back for comparison with LocationDO.ID.
                if (searchedID == long.Parse(dto.id))
                {
                    contains = true;
                    break;
                }
            }
            return contains;
        }



        /// <summary>
        /// Walks upward from the given location and returns the ID of the first ancestor whose type
        /// name is "Facility". The starting location itself is never tested. For a chain room →
        /// floor → building (Facility), a room yields the building's ID. Reaching a location with
        /// no parent yields -1.
        /// </summary>
        private long GetFacilityPKID(long locationPKID)
        {
            long pkID = -1;

            // Uses its own DataAccessor, unlike the shared GetInstance above, and disposes it
            // after the walk.
            DataAccessor dataAccessor = new DataAccessor();

            LocationDO facilityLocationObj = dataAccessor.LoadQuery<LocationDO>(MergeOption.OverwriteChanges)
                .Where(c => c.ID == locationPKID)
                .FirstOrDefault();

            if (facilityLocationObj == null)
            {
                return pkID;
            }
            

            LocationDO parentLocation = null;

            while((parentLocation = facilityLocationObj.LocationParent)!=null)
            {
                facilityLocationObj = parentLocation;
                if(facilityLocationObj.LocationType.Name.Equals("Facility"))
                {
                    pkID = facilityLocationObj.ID;
                    break;
                }
            }

            dataAccessor.Dispose();  

            return pkID;
        }
    }
}
