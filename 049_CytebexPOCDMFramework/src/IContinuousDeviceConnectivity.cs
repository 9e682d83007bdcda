/*
 * Extends a device connection with pushes to the device, each reporting success as a bool. It can
 * send full or incremental operator certificate lists, full or partial patient lists, cartridge
 * lots and operator competency items. It also raises an event carrying a list of cartridge lots
 * and sends a device command together with its data.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Cytebex.POC.Framework;
using DMLMessage = Cytebex.POC.Framework.DMLMessage;

namespace Cytebex.POC.DM.Framework
{
    public interface IContinuousDeviceConnectivity : IDeviceConnectivity
    {
        bool ContinuousModeStarted { get; }
        bool SendAllOperatorCertificates( List<CertificationDO> certificateList );
        bool SendIncrementalOperatorCertificates( List<CertificationDO> certificateList );
        bool SendAllPatients( List<PatientADTDO> patientList );
        bool SendPatients( List<PatientADTDO> patientList );
        bool SendAllCartridgeLots( List<RCMCartridgeLot> cartridgeLotList );
        bool SendOperatorCompetencyItemList( List<OperatorCompetencyItem> itemList );

        event Action<List<RCMCartridgeLot>> UpdateRCMCartridgeLotdEvent;

        bool SendDeviceDirective(DMLMessage.DeviceCommands deviceCommand, object commandData);
    }
}
