/*
 * Declares a data service operation: a descriptive Info string plus two calls that each return a
 * MeterCOM response DTO for a given MeterCOM ID.
 */
using System;

//POC
using MCOM = Cytebex.POC.DM.MeterCOM;
using MeterCommon = Cytebex.POC.DM.MeterCOM.Common;

using Cytebex.POC.DM.MeterCOM.Common;

namespace Cytebex.POC.DM.ZendaTia
{
    public interface IDataServiceOperation
    {
        string Info { get; }
        MeterCommon.WSResponseDTO GetData(long meterCOMID, DateTime lastUpdateDTT);
        
        MeterCommon.WSResponseDTO ProcessData(long meterCOMID, WSRequestDTO requestDTO);



    }
}
