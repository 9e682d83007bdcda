/*
 * Holds the patient, operator, cartridge, physician and panel details of one work item, plus a
 * creation time. Every property is virtual, so a subclass can override any of them.
 */
using System;
using System.Xml.Serialization;

namespace Cytebex.POC.Framework
{
    public class WorkItemDO : BaseDO
    {
        public virtual string PatientID { get; set; }

        public virtual string PatientFirstName { get; set; }

        public virtual string PatientLastName { get; set; }

        public virtual string PatientMiddleName { get; set; }

        public virtual string PatientGender { get; set; }

        public virtual string OperatorID { get; set; }

        public virtual string CatridgeSerialNum { get; set; }

        public virtual string CartridgeLotNum { get; set; }

        public virtual string CartridgeType { get; set; }

        public virtual string PhysicianFirstName { get; set; }

        public virtual string PhysicianLastName { get; set; }

        public virtual string PhysicianMiddleName { get; set; }

        public virtual string PanelName { get; set; }

        /// <summary>
        /// A nullable DateTimeOffset, so the creation time can be empty and keeps the UTC offset it
        /// was stored with.
        /// </summary>
        public virtual Nullable<DateTimeOffset> CreateTime { get; set; }
    }
}
