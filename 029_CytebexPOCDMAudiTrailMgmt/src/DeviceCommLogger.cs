/*
 * Records one device message exchange in storage. Both public entry points pass fixed protocol and
 * model labels to a shared private routine. That routine builds a record from the caller's values,
 * marks it as a new row, saves it through its own data accessor and disposes the accessor.
 */
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.AudiTrailMgmt
{
    public class DeviceCommLogger
    {
        /// <summary>
        /// Labels the entry with protocol "POCT!" and model "DragonFly", and stores serialNum as
        /// the serial number.
        /// </summary>
        public static void DragonFlyDeviceLog(string serialNum, string msgType, short? eventNum, string sessionID, bool hasError, string msgDetail)
        {
            _CommonDeviceLog("POCT!", "DragonFly", serialNum, msgType, eventNum, sessionID, hasError, msgDetail);
        }

        /// <summary>
        /// Labels the entry with protocol "WS" and model "DDMMeterCOMM", and stores the meterCOMMID
        /// in the serial number field.
        /// </summary>
        public static void MeterCOMMDeviceLog(string meterCOMMID, string msgType, short? eventNum, string sessionID, bool hasError, string msgDetail)
        {
            _CommonDeviceLog("WS", "DDMMeterCOMM", meterCOMMID, msgType, eventNum, sessionID, hasError, msgDetail);
        }

        private static void _CommonDeviceLog(string protocolType, string modelName, string serialNum, string msgType, 
            short? eventNum, string sessionID, bool hasError, string msgDetail)
        {
            DataAccessor da = new DataAccessor();
            // The hasError flag is stored as the status text, "Error" when true and "Success" when
            // false.
            DeviceCommLoggerDO DO = new DeviceCommLoggerDO()
            {
                DeviceModel = modelName,
                ProtocolType = protocolType,
                SerialNum = serialNum,
                MsgType = msgType,
                EventNum = eventNum,
                SessionID = sessionID,
                MsgStatus = hasError ? "Error" : "Success",
                MsgDetail = msgDetail,
            };

            // The ADD state marks the record for insertion when SaveChanges runs on the next line.
            DO.SetState(DOState.ADD, true);
            da.SaveChanges(DO);
            da.Dispose();
        }
    }
}
