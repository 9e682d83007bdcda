/*
 * Converts operation log records into UI DTOs and back. The forward path flattens the operator
 * into name parts and one display string and turns the record's time offset into a plain date and
 * time. The reverse path rebuilds only the time, the name parts and the text.
 */
using System;
using System.Collections.Generic;

using Cytebex.POC.Framework;
using Cytebex.POC.DM.Utilities;

namespace Cytebex.POC.DM.DeviceServerUIService
{
    internal class OperationLogDTOConverter
    {
        /// <summary>
        /// A null list gives an empty list.
        /// </summary>
        public static List<OperationLogDTO> DOstoDTOs(List<OperationLogDO> operationLogList)
        {
            List<OperationLogDTO> resultList = new List<OperationLogDTO>();
            if (operationLogList != null)
            {
                foreach (OperationLogDO log in operationLogList)
                {
                    OperationLogDTO dto = DOtoDTO(log);
                    resultList.Add(dto);
                }
            }
            return resultList;
        }

        /// <summary>
        /// Private, so only the list method reaches it.
        /// </summary>
        private static OperationLogDTO DOtoDTO(OperationLogDO operationLogDO)
        {
            if (operationLogDO == null)
            {
                return null;
            }

            OperationLogDTO operationLogDTO = new OperationLogDTO();

            DateTimeOffset createTime = operationLogDO.CreateTime;
            // DateTimeOffset.DateTime keeps the clock time and drops the offset.
            operationLogDTO.Time = createTime.DateTime;

            if (operationLogDO.Operator != null)
            {
                operationLogDTO.FirstName = operationLogDO.Operator.FirstName == null ? string.Empty : operationLogDO.Operator.FirstName;
                operationLogDTO.MiddleName = operationLogDO.Operator.MiddleName == null ? string.Empty : operationLogDO.Operator.MiddleName;
                operationLogDTO.LastName = operationLogDO.Operator.LastName == null ? string.Empty : operationLogDO.Operator.LastName;
            }

            // These cover the case with no operator, so each name part ends up as a string and
            // never null.
            if (operationLogDTO.FirstName == null) operationLogDTO.FirstName = string.Empty;
            if (operationLogDTO.MiddleName == null) operationLogDTO.MiddleName = string.Empty;
            if (operationLogDTO.LastName == null) operationLogDTO.LastName = string.Empty;

            // Empty parts keep their spaces: First "Ann", middle empty and last "Lee" give "Ann
            // Lee" with two spaces, and an entry with no operator gives two spaces alone.
            operationLogDTO.Operator = string.Format("{0} {1} {2}", operationLogDTO.FirstName, operationLogDTO.MiddleName, operationLogDTO.LastName);

            operationLogDTO.Log = operationLogDO.VerboseText;

            // Without a device, DeviceID stays at its default of 0.
            if (operationLogDO.Device != null)
                operationLogDTO.DeviceID = (Int32)operationLogDO.Device.ID;

            operationLogDTO.OperationLogID = (Int32)operationLogDO.ID;

            return operationLogDTO;
        }

        /// <summary>
        /// DeviceID, the joined Operator string and OperationLogID are not carried back.
        /// </summary>
        public static OperationLogDO DTOtoDO(OperationLogDTO operationLogDTO)
        {
            if (operationLogDTO == null)
                return null;

            OperationLogDO operationLogDO = new OperationLogDO
            {
                CreateTime = operationLogDTO.Time,
                Operator =
                {
                    FirstName = operationLogDTO.FirstName,
                    MiddleName = operationLogDTO.MiddleName,
                    LastName = operationLogDTO.LastName
                },
                VerboseText = operationLogDTO.Log
            };

            return operationLogDO;
        }
    }
}
