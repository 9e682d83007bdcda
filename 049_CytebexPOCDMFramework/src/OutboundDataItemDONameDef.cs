using System.ServiceModel;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;

namespace Cytebex.POC.DM.Framework
{
	#region OutboundDataItemDONameDef - predefined outbound data item names
	/// <summary>
	/// Names and numeric values both come from declaration order, so renaming or reordering changes
	/// them.
	/// </summary>
	public enum OutboundDataItemDONameDef
	{
		/// <summary>
		/// This member has value 0.
		/// </summary>
		DeviceModelDO,
		DeviceModelDO4DeviceUI,
		DeviceModelDO4DeviceUI4Reports,
		DeviceModelDO4ProfileUI,
		DeviceDO,
		DeviceActiveDO,
		CartridgeTypeDO,
		CartridgeTypeDOWithAll,
		OperatorDO,
		RoleDO,
		FlagDO,
		QCFlagDO,
		TestTypeDO,
		QCTestTypeDO,
		FunctionTypeDO,
		LoginUserDO,
		ReportViewNameDO,
		DeviceSerialNumDO,
		LabelUIDO,
		CartridgeLotDO,
		ControlLotDO,
		QualityCodeDO,
		WorkLocationDO,
		LISStatusDO,
		AuditTrailFuncTypeDO,
		PatientADT_FacilityLocationName,
		ConfigStatusDO,
		ConfigCategoryHeaderDO,
		ConfigCategoryItemDO,
		ConfigProfileDO,
		DeviceTypeConfigItemDO,
		OCMCriteriaCategoryDO,
		OCMCriteriaSubCategoryDO,
		OCMCriteriaDO,
		OCMProfileDO,
		OCMProfileName,
		DeviceModalDragonfly,
		CertificationPhase,
		CertificationInterval,
		CertificationMethod,
		OrganizationDefault,
		CompetencyStatus,
		InCriteriaWindow,
		RCMTrackingStatusDO,
		/// <summary>
		/// Used for binding drop-down controls.
		/// </summary>
		UserFacilitiesDO,		//used for drop down control data bind.
		/// <summary>
		/// Used for PT/QC events.
		/// </summary>
		EmptySelection,			//For PT/QC event
		DeviceModelDO4DeviceEvents,
		DeviceEventsDO,
		AnalytesDO,
        /// <summary>
        /// Members added after this point take the next values in order.
        /// </summary>
        DeviceModelDOFPP,
        CartridgeLotDOFPP,
        DeviceDOFPP,
        ControlLotDOFPP4LJ,
        ControlLotDOFPP4Linearity
	}
	#endregion OutboundDataItemDONameDef - predefined outbound data item names
}
