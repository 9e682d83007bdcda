/*
 * Reports one device's condition, connection state, current work detail, model, serial number,
 * location and test count. Every property is a DataMember, so DataContractSerializer writes all
 * seven, and NumofTests reads as 0 when its element is absent.
 */
using Cytebex.POC.Framework;
using System.Runtime.Serialization;

namespace Cytebex.POC.DM.Framework
{
    [DataContract()]
    public class DeviceStatusDO : BaseDO
    {
        [DataMember()]
        public DeviceCondition  DeviceStatus { get; set; }
        [DataMember()]
        public ConnectionStatus ConnectionStatus { get; set; }
        [DataMember()]
        public string  RealTimeWorkDetail { get; set; }
        [DataMember()]
        public string Model { get; set; }
        [DataMember()]
        public string SerialNumber { get; set; }
        [DataMember()]
        public string Location { get; set; }
        [DataMember()]
        public int NumofTests { get; set; }
    }
}
