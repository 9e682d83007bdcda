/*
 * Holds one backing field per typed object set of the DMEntities context, covering report,
 * system-configuration, date-period, QC, patient, device-alert, cartridge and
 * operator-certification entities.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using System.Data.Objects;

namespace Cytebex.POC.DM.SQLDataEntity
{
    /// <summary>
    /// The other half of DMEntities: the fields that cache each ObjectSet once it is created.
    /// </summary>
    public partial class DMEntities
    {
        /// <summary>
        /// Every field starts null, since nothing in this half of the class assigns it;
        /// _cartridgeStatusDDOs holds the CartridgeLotStatusDDO set despite its shorter name.
        /// </summary>
        private ObjectSet<ReportFilterDO> _reportFilters;
        private ObjectSet<ReportTemplateDO> _reportTemplates;
        private ObjectSet<SysConfigValueDO> _sysConfigValues;
        private ObjectSet<SysConfigValueOptionDO> _sysConfigValueOptions;
        private ObjectSet<DatePeriodTypeDO> _datePeriodTypes;
        private ObjectSet<LJQCRangeDDO> _lJQCRangeDDOs;
        private ObjectSet<PatientDDO> _patientDDOs;
        private ObjectSet<DeviceAlertDDO> _deviceAlertDDOs;
        private ObjectSet<LJQCRecordDDO> _lJQCRecordDDOs;
        private ObjectSet<CartridgeLotStatusDDO> _cartridgeStatusDDOs;
        private ObjectSet<CartridgeTypeDDO> _cartridgeTypeDDOs;
        private ObjectSet<OperatorCertificationDDO> _operatorCertifications;
    }
}
