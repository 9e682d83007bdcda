/*
 * Holds three patient UI command handlers. One answers the search category command with no
 * response at all, one creates a manually entered patient, and one loads a user's patient grid
 * column configuration, creating and storing a default when none exists. Unlike the filter view
 * handlers, these do not wrap their work in DMExceptionMgr.Process, so any exception goes straight
 * to the caller.
 */
using System;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.PatientManagement;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.SystemConfigManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.CommonLogicMgmt;


namespace Cytebex.POC.DM.PatientServerUIService
{
    public class GetSearchCategory : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            // Returns no response object at all, and the dispatcher passes this null on to its
            // caller.
            return null;
        }
    }


    public class PatientADTAddHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = new ResponseDO();
            response.RequestType = request.RequestType;
            response.RequestGuid = request.RequestGuid;
            response.Command = request.Command;

            // Any command other than Add gets back the echoed response, with nothing done and no
            // data.
            if (request.Command == PatientUICommand.Add.ToString())
            {
                PatientDTO patient = new PatientDTO();
                // The form sends fifteen values in a fixed order, from first name at index 0 to
                // email at index 14, so any change to the client's order needs the same change to
                // these indices.
                patient.FirstName = (string)request.Parameters[0].Value;
                patient.MiddleName = (string)request.Parameters[1].Value;
                patient.LastName = (string)request.Parameters[2].Value;
                patient.MRN = (string)request.Parameters[3].Value;
                patient.Gender = (string)request.Parameters[4].Value;
                patient.BirthDate = (string)request.Parameters[5].Value;
                patient.HomePhone = (string)request.Parameters[6].Value;
                patient.CellPhone = (string)request.Parameters[7].Value;
                patient.WorkPhone = (string)request.Parameters[8].Value;
                patient.Street = (string)request.Parameters[9].Value;
                patient.City = (string)request.Parameters[10].Value;
                patient.StateProvince = (string)request.Parameters[11].Value;
                patient.Country = (string)request.Parameters[12].Value;
                patient.Zip = (string)request.Parameters[13].Value;
                patient.Email = (string)request.Parameters[14].Value;

                _AddPatient(patient);

                // The response carries no data; success is signalled only by Error being false.
                response.Error = false;
            }

            return response;
        }

        private void _AddPatient(PatientDTO patient)
        {
            PatientADTDO patientDO = new PatientADTDO();
            PatientMgr mgr = new PatientMgr();

            patientDO.MedicalRecordID = patient.MRN;
            // The MRN doubles as the patient ID, so a manual patient has both set to the same
            // value.
            patientDO.PatientID = patient.MRN;
            patientDO.FirstName = patient.FirstName;
            patientDO.LastName = patient.LastName;
            patientDO.MiddleName = patient.MiddleName;
            patientDO.Gender = patient.Gender;
            // A blank birth date becomes null. Any other text must parse with DateTime.Parse, or a
            // FormatException ends the add; a null birth date throws at Trim.
            patientDO.BirthDate = patient.BirthDate.Trim().Length > 0 ? DateTime.Parse(patient.BirthDate) : (DateTime?)null;
            patientDO.HomePhone = patient.HomePhone;
            patientDO.MobilePhone = patient.CellPhone;
            patientDO.WorkPhone = patient.WorkPhone;
            patientDO.DataSource = "MANUAL";
            // the form names no facility: the patient is kept under the Unassigned facility, as a
            // device that names none is, so that its updates (A08) find it there
            patientDO.FacilityLocationName = DMAppConstants.Location_Unassigned;

            AddressDO Address = new AddressDO();
            Address.Street = patient.Street;
            Address.City = patient.City;
            Address.StateProvince = patient.StateProvince;
            Address.Zip = patient.Zip;
            Address.Country = patient.Country;
            Address.Email = patient.Email;
            patientDO.Address = Address;

            patientDO.SetState(DOState.New, true);

            mgr.SaveADT(patientDO);
        }
    }


    public class PatientADTLoadControlConfigHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = new ResponseDO();
            response.RequestType = request.RequestType;
            response.RequestGuid = request.RequestGuid;
            response.Command = request.Command;

            if (request.Command == PatientUICommand.LoadControlConfig.ToString())
            {
                string controlType = "PatientADTControlConfig";
                // Unlike the filter view handlers, this handler reads the user ID from
                // Parameters[0].
                string userID = request.Parameters[0].Value;
                response.Data = _loadControlConfig(controlType, userID);
            }

            return response;
        }

        /// <summary>
        /// The config is stored per control type and user, and is always stored here under
        /// "PatientADTControlConfig".
        /// </summary>
        private UIControlDO _loadControlConfig(string controlType, string userID)
        {
            IUIConfigMgr uiConfigMgr = (IUIConfigMgr)CommonObjectFactory.CreateObject(ObjectNames.UIConfigMgr);

            UIControlDO controlDO = uiConfigMgr.LoadControlConfig<UIControlDO>(controlType, userID);
            // With no stored config, the default grid columns are built and saved at once, so
            // later loads for this user find a stored config instead of rebuilding it.
            if (controlDO == null)
            {
                controlDO = PatientADTColControlDef.CreateDefaultControlDO(null);
                uiConfigMgr.SaveControlConfig(controlType, userID, controlDO);
            }

            return controlDO;
        }
    }
}
