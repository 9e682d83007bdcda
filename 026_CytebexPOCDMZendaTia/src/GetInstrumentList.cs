/*
 * Serves the instrument-list read. GetData fetches one meter's instruments changed since
 * lastUpdateDTT from InstMgr and stamps them with the server time. It then publishes a heartbeat
 * through a static EVVETIAServiceHeartBeatSender guarded by a lock.
 */
using Cytebex.POC.DM.MeterCOM.Common;

using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using DM.MeterCOMConnectivity;
using System;

namespace Cytebex.POC.DM.ZendaTia
{
    public class GetInstrumentList : IDataServiceOperation
    {
        public string Info
        {
            get { return Constants.DataOperations.GetInstrumentList; }
        }

        public WSResponseDTO GetData(Int64 meterCOMID, DateTime lastUpdateDTT)
        {
            WSResponseDTO responseDTO = new WSResponseDTO();
            InstMgr instKitMgr = new InstMgr();
            // The 64-bit meter id is narrowed to 32 bits for InstMgr.
            responseDTO.Instruments = instKitMgr.GetDTO((Int32)meterCOMID, lastUpdateDTT);
            responseDTO.Instruments.UpdateDTT = System.DateTime.Now;
            // One heartbeat sender is shared across calls, so it connects and subscribes only once
            // before it publishes.
            _SendEVVETIAServiceHeartBeatEvent();
            return responseDTO;
        }

        public WSResponseDTO ProcessData(long meterCOMID, MeterCOM.Common.WSRequestDTO requestDTO)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Guards both the creation of _sender and each publish, so concurrent requests send their
        /// heartbeats one at a time.
        /// </summary>
        private static readonly object _senderLock = new object();
        private static EVVETIAServiceHeartBeatSender _sender;

        private static void _SendEVVETIAServiceHeartBeatEvent()
        {
            lock (_senderLock)
            {
                if (_sender == null)
                {
                    // Created on the first call only; that call also waits for the sender's
                    // synchronous subscribe.
                    _sender = new EVVETIAServiceHeartBeatSender();
                }

                EVVETIAServiceHeartBeatEvent evt = new EVVETIAServiceHeartBeatEvent();
                evt.HeatBeatTime = DateTime.Now;

                _sender._SendEVVETIAServiceHeartBeatEvent(evt);
            }
        }
    }
}
