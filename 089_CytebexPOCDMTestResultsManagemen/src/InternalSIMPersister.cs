/*
 * Maps internal simulator inputs to data objects one by one, keeping their order. It copies the
 * channel, configuration, units, analyte, and each level's value and outcome, and stamps every
 * object with the current time.
 */
using System;
using System.Collections.Generic;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.TestResultsManagement
{
    public class InternalSIMPersister
    {
        /// <summary>
        /// A null input list yields an empty list, so the caller can assign the result directly to
        /// the record.
        /// </summary>
        public static List<InternalSim4DFDO> Save(List<InternalSIMInputDTO> internalSimulators)
        {
            List<InternalSim4DFDO> isims = new List<InternalSim4DFDO>();
            if (internalSimulators != null)
            {
                InternalSim4DFDO iDO;
                foreach (InternalSIMInputDTO iDTO in internalSimulators)
                {
                    iDO = new InternalSim4DFDO();
                    iDO.channel = iDTO.Channel;
                    iDO.Config = iDTO.Config;
                    iDO.chanOutcome = iDTO.ChanOutcome;
                    iDO.ChanUnit = iDTO.ChanUnits;
                    iDO.L1 = iDTO.ChanL1;
                    iDO.L1Outcome = iDTO.ChanL1OutCome;
                    iDO.L2 = iDTO.ChanL2;
                    iDO.L2Outcome = iDTO.ChhanL2OutCome;
                    iDO.L3 = iDTO.ChanL3;
                    iDO.L3Outcome = iDTO.ChanL3OutCome;
                    iDO.Analyte = iDTO.Analytes;
                    
                    // Creation time is the moment of mapping, not the test time, and each object
                    // reads the clock separately.
                    iDO.CreateTime = DateTimeOffset.Now;
                    isims.Add(iDO);
                }
            }

            return isims;
        }
    }
}
