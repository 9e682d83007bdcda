/*
 * Applies an edit of a patient's demographics as an A08 ADT update. Process reads sixteen
 * positional parameters into a PatientDTO and calls _UpdatePatient. That method builds a
 * PatientADTDO marked MANUAL, keeps the location, discharge and race fields from the stored
 * record, and attaches a new address. PatientMgr.UpdatePatientADTInfo reports problems through a
 * ref message: an empty message means success, and any other text is returned as the error.
 */
using System;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.PatientManagement;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.SystemConfigManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.PatientServerUIService
{
    public class PatientADTUpdateHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = new ResponseDO();
            response.RequestType = request.RequestType;
            response.RequestGuid = request.RequestGuid;
            response.Command = request.Command;
            if (request.Command == PatientUICommand.Update.ToString())
            {
                // Parameter order is fixed: first, middle and last name, MRN, gender, birth date,
                // home, cell and work phone, street, city, state, country before zip, email, and
                // the patient ID last. Fewer than sixteen parameters throws.
                PatientDTO patient = new PatientDTO();
                patient.FirstName = request.Parameters[0].Value;
                patient.MiddleName = request.Parameters[1].Value;
                patient.LastName = request.Parameters[2].Value;
                patient.MRN = request.Parameters[3].Value;
                patient.Gender = request.Parameters[4].Value;
                patient.BirthDate = request.Parameters[5].Value;
                patient.HomePhone = request.Parameters[6].Value;
                patient.CellPhone = request.Parameters[7].Value;
                patient.WorkPhone = request.Parameters[8].Value;
                patient.Street = request.Parameters[9].Value;
                patient.City = request.Parameters[10].Value;
                patient.StateProvince = request.Parameters[11].Value;
                patient.Country = request.Parameters[12].Value;
                patient.Zip = request.Parameters[13].Value;
                patient.Email = request.Parameters[14].Value;
                patient.PatientID = request.Parameters[15].Value;

                string resultmsg = _UpdatePatient(patient);

                // Error is true whenever the manager left a message. The message becomes the data,
                // or an empty string on success.
                response.Error = !string.IsNullOrEmpty(resultmsg);
                response.Data = resultmsg;

            }
            return response;
        }


        string _UpdatePatient(PatientDTO patient)
        {
            PatientMgr mgr = new PatientMgr();
            PatientADTDO ddo = new PatientADTDO();
            // an update of the patient's demographics (A08); the facility the patient is kept under
            // and the stay's place and race, which the form does not carry, stay as stored
            PatientADTDO stored = mgr.FindPatientADT(patient.PatientID) ?? new PatientADTDO();
            // When no stored record is found, these copied fields take the defaults of a new
            // PatientADTDO.
            ddo.FacilityLocationName = stored.FacilityLocationName;
            ddo.DeptLocationName = stored.DeptLocationName;
            ddo.BuildingName = stored.BuildingName;
            ddo.Floor = stored.Floor;
            ddo.Room = stored.Room;
            ddo.Bed = stored.Bed;
            ddo.DischargeDate = stored.DischargeDate;
            ddo.Race = stored.Race;
            ddo.MsgType = ADTType.A08.ToString();
            ddo.MedicalRecordID = patient.MRN;
            ddo.FirstName = patient.FirstName;
            ddo.LastName = patient.LastName;
            ddo.MiddleName = patient.MiddleName;
            ddo.Gender = patient.Gender;
            // DateTime.Parse uses the current culture and throws on an empty or unparseable birth
            // date before anything is saved. For example, "1980-05-17" parses and "" throws. The
            // exception is not caught in this handler.
            ddo.BirthDate = DateTime.Parse(patient.BirthDate);
            ddo.HomePhone = patient.HomePhone;
            ddo.MobilePhone = patient.CellPhone;
            ddo.WorkPhone = patient.WorkPhone;
            // Every update through this handler gets MANUAL as its data source.
            ddo.DataSource = "MANUAL";
            ddo.PatientID = patient.PatientID;
            AddressDO adddo = new AddressDO();
            adddo.Street = patient.Street;
            adddo.City = patient.City;
            adddo.StateProvince = patient.StateProvince;
            adddo.Zip = patient.Zip;
            adddo.Country = patient.Country;
            adddo.Email = patient.Email;
            ddo.Address = adddo;
            // The address is flagged UPDATED as well as its parent record; each gets its own
            // SetState call.
            adddo.SetState(DOState.UPDATED,true);
            ddo.SetState(DOState.UPDATED, true);
            string resultmsg=string.Empty ;
            // resultmsg starts empty, so if the manager writes nothing the update counts as a
            // success.
            mgr.UpdatePatientADTInfo(ddo,ref resultmsg);
            return resultmsg;


        }

    }
}
