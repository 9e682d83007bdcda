/*
 * Converts between the framework's intermediate-system message objects and the DML message objects
 * exchanged with a POCT1 device. The two Wrap builders turn operator certifications and patient
 * records into list-update messages, each holding update groups tagged with a ListUpdateAction.
 * WrapISMessageDO and UnwrapISMessageDO dispatch on the runtime type's simple name. Some types
 * pass through unchanged, a single test record is repackaged into a records collection, and an
 * acknowledgement becomes a status message. Any other type yields null. The class keeps no state,
 * so its methods can be called in any order.
 */
using System;
using System.Collections.Generic;

namespace Cytebex.POC.DM.POCT1Device
{
    using Cytebex.POC.Framework;
    using Cytebex.POC.Framework.DMLMessage;

    public class ISAndDMLMapper
    {
        /// <summary>
        /// Builds one operator list message with exactly two update groups. The first carries the
        /// caller's action and the non-deleted certifications; the second always carries a clear
        /// action and the deleted ones. For example, three certifications with one marked Deleted
        /// give an update group of two operators and a clear group of one. An empty input list
        /// still yields both groups, each empty.
        /// </summary>
        public BaseISMessageDO WrapOperatorMessage(List<CertificationDO> certificateList, ListUpdateAction action)
        {
            OperatorsDMLDO operatorsMessage = new OperatorsDMLDO();

            operatorsMessage.UpdateList = new List<OperatorUpdateDMLDO>();
            OperatorUpdateDMLDO updateMessage = new OperatorUpdateDMLDO();
            updateMessage.UpdateAction = action;
            updateMessage.OperatorList = new List<OperatorDMLDO>();

            OperatorUpdateDMLDO delMessage = new OperatorUpdateDMLDO();
            delMessage.UpdateAction = ListUpdateAction.clear;
            delMessage.OperatorList = new List<OperatorDMLDO>();
            foreach (CertificationDO certificate in certificateList)
            {
                OperatorDMLDO operatorMessage = new OperatorDMLDO();

                operatorMessage.OperatorId = certificate.Operator.Code;
                operatorMessage.FirstName = certificate.Operator.FirstName;
                operatorMessage.MiddleName = certificate.Operator.MiddleName;
                operatorMessage.LastName = certificate.Operator.LastName;
                operatorMessage.Password = certificate.Operator.Password;
                // Each certification yields its own entry, so an operator certified for two device
                // models appears twice, once per model name.
                operatorMessage.Method = certificate.DeviceModel.Name;
                // Dates are copied only when present; an absent start or expiration leaves the DML
                // field at its default value.
                if (certificate.StartDate != null)
                    operatorMessage.ActiveDate = certificate.StartDate.Value.DateTime;
                if (certificate.ExpirationDate != null)
                    operatorMessage.ExpirationDate = certificate.ExpirationDate.Value.DateTime;

                if (certificate.Deleted)
                {
                    delMessage.OperatorList.Add(operatorMessage);
                }
                else
                {
                    updateMessage.OperatorList.Add(operatorMessage);
                }
            }

            // The update group is added before the clear group, so the list always holds them in
            // that order.
            operatorsMessage.UpdateList.Add(updateMessage);
            operatorsMessage.UpdateList.Add(delMessage);
            return operatorsMessage;
        }

        /// <summary>
        /// Unlike the operator builder, this makes a single update group with the caller's action
        /// for every patient, with no split for deletions; an empty list yields one empty group.
        /// </summary>
        public BaseISMessageDO WrapPatientMessage(List<PatientADTDO> patientList, ListUpdateAction action)
        {
            PatientsDMLDO patientsDMLMessage = new PatientsDMLDO();

            patientsDMLMessage.PatientList = new List<PatientUpdateDMLDO>();
            PatientUpdateDMLDO updateMessage = new PatientUpdateDMLDO();
            updateMessage.UpdateAction = action;
            updateMessage.PatientList = new List<PatientDMLDO>();

            foreach (PatientADTDO patient in patientList)
            {
                PatientDMLDO patientMessage = new PatientDMLDO();

                patientMessage.PatientId = patient.PatientID;
                patientMessage.LastName = patient.LastName;
                patientMessage.MiddleName = patient.MiddleName;
                patientMessage.FirstName = patient.FirstName;
                // Optional birth date, gender, height and weight are set only when the source has
                // a value, otherwise the DML defaults remain.
                if (patient.BirthDate != null)
                    patientMessage.BirthDate = patient.BirthDate.Value;
                if (patient.Gender != null)
                    patientMessage.Gender = patient.Gender;
                if (patient.Height != null)
                    patientMessage.Height = patient.Height.Value;
                if (patient.Weight != null)
                    patientMessage.Weight = patient.Weight.Value;

                updateMessage.PatientList.Add(patientMessage);
            }

            patientsDMLMessage.PatientList.Add(updateMessage);
            return patientsDMLMessage;
        }

        /// <summary>
        /// Prepares an outgoing message for the device. Matching uses the type's simple name, so an
        /// unlisted type returns null, including a subclass with a different name. The two query
        /// types also return null, since their cases set nothing.
        /// </summary>
        public BaseISMessageDO WrapISMessageDO(BaseISMessageDO isMessageDO)
        {
            BaseISMessageDO poct1Message = null;
            if (isMessageDO != null)
            {
                switch (isMessageDO.GetType().Name)
                {
                    // A lone test record is repackaged into a records message, so the device side
                    // receives the collection form.
                    case "TestRecordISMessageDO":
                        poct1Message = _WrapTestRecordISMessageDO(isMessageDO);
                        break;
                    case "TestRecordsISMessageDO":
                        poct1Message = isMessageDO;
                        break;
                    case "QueryISMessageDO":
                        break;
                    case "QueryResponseISMessageDO":
                        break;
                    case "PatientsDMLDO":
                        poct1Message = isMessageDO;
                        break;
                    case "PatientUpdateDMLDO":
                        poct1Message = isMessageDO;
                        break;
                    case "OperatorsDMLDO":
                        poct1Message = isMessageDO;
                        break;
                    case "OperatorUpdateDMLDO":
                        poct1Message = isMessageDO;
                        break;
                }
            }

            return poct1Message;
        }

        /// <summary>
        /// Maps an incoming device message back to the framework form. Acknowledgements are
        /// translated; the listed operator, patient, record, hello, status and event types pass
        /// through as the same object. Control messages such as request, ping, terminate or time
        /// sync yield null, as does any unlisted type.
        /// </summary>
        public BaseISMessageDO UnwrapISMessageDO(BaseISMessageDO poct1Message)
        {
            BaseISMessageDO isMessageDO = null;
            if (poct1Message != null)
            {
                switch (poct1Message.GetType().Name)
                {
                    case "AckDMLDO":
                        var ack = poct1Message as AckDMLDO;
                        // Any type code other than ACK becomes NACK; the status is fixed as
                        // recoverable with IS type DM, and MessageId carries the acknowledged
                        // control ID.
                        isMessageDO = new StatusISMessageDO
                        {
                            ErrorType = (ack.TypeCode == AckTypeCode.ACK) ? ErrorTypeCode.ACK : ErrorTypeCode.NACK,
                            StatusType = StatusTypeCode.Recoverable,
                            Description = ack.ErrorDescription,
                            ISType = "DM",
                            MessageId = ack.AckControlID
                        };
                        break;
                    case "RequestDMLDO":
                        break;
                    case "DeviceCommandDMLDO":
                        break;
                    case "TimeSyncDMLDO":
                        break;
                    case "OperatorsDMLDO":
                        isMessageDO = poct1Message;
                        break;
                    case "PatientsDMLDO":
                        isMessageDO = poct1Message;
                        break;
                    case "PingDMLDO":
                        break;
                    case "TerminateDMLDO":
                        break;
                    case "TopicEndDMLDO":
                        break;
                    case "TopicEscapeDMLDO":
                        break;
                    case "TestRecordISMessageDO":
                        isMessageDO = poct1Message;
                        break;
                    case "TestRecordsISMessageDO":
                        isMessageDO = poct1Message;
                        break;
                    case "HelloDMLDO":
                        isMessageDO = poct1Message;
                        break;
                    case "DeviceStatusDMLDO":
                        isMessageDO = poct1Message;
                        break;
                    case "EventsISMessageDO":
                        isMessageDO = poct1Message;
                        break;
                }
            }

            return isMessageDO;

        }

        /// <summary>
        /// Returns null when the input is not a TestRecordISMessageDO; otherwise returns a new
        /// records message holding that record's single result.
        /// </summary>
        private BaseISMessageDO _WrapTestRecordISMessageDO(BaseISMessageDO isMessage)
        {
            TestRecordsISMessageDO poct1Message = null;
            TestRecordISMessageDO testRecord = isMessage as TestRecordISMessageDO;
            if (testRecord != null)
            {
                poct1Message = new TestRecordsISMessageDO();
                poct1Message.TestResults.Add(testRecord.TestResult);
            }
            return poct1Message;
        }

    }
}
