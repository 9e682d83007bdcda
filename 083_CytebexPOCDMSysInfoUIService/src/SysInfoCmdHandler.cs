/*
 * Routes each system-information UI request to the handler registered for its command string and
 * returns that handler's response. The enum member names, via ToString, are the keys of a static
 * dictionary that every instance shares. The first Process call fills the dictionary once under a
 * lock, and later calls only look up and delegate. The lookup uses the default string comparer, so
 * request.Command must match a member name exactly, including case.
 */
using Cytebex.POC.DM.Framework;
using System.Collections.Generic;

namespace Cytebex.POC.DM.SysInfoUIService
{
	/// <summary>
	/// System information UI commands
	/// </summary>
	public enum SysInfoUICommand
	{
        /// <summary>
        /// Member names are used as request command strings, so renaming a member changes the key
        /// clients must send.
        /// </summary>
        LoadSWUpdateList,
        LoadSWUpdateDetail,
		DDMStatusesRetrieve,
        LoadRegistrationInfo,
        UpdateRegistrationInfo,
        UpdateSWUpdateDetail,
        LoadDataCodeInformation, //US833-AT3630
        UpdateDataCodeInformation, //US8333 AT3639
        LoadDeviceModelSpecimenType, //US1016 T3903
        SaveDeviceModelSpecimenType, //US1016 T3903
        Load4AddAnalyteLOINC, //US1017
        SaveAddAnalyteLOINC, //US1017
        Load4EditAnalyteLOINC, //US1017
        SaveEditAnalyteLOINC, //US1017
        LoadMeterCOMSvcStatus,
	}
	
	/// <summary>
	/// Dispatches system information UI commands to their handlers
	/// </summary>
	[System.Serializable]
	public class SysInfoCmdHandler : IClientCmdHandler
	{
		/// <summary>
		/// Read and written only inside the lock in Init, so the map is filled at most once per
		/// process.
		/// </summary>
		static bool _initialized = false;
		
		/// <summary>
		/// Create the request command->Handler mapping
		/// </summary>
		static Dictionary<string, IClientCmdHandler> _HandlerMap = new Dictionary<string, IClientCmdHandler>();
		
		public SysInfoCmdHandler() {  		
		}
			
		/// <summary>
		/// The handler instance is stateless here; all routing state lives in the static map.
		/// </summary>
		public ResponseDO Process(RequestDO request)
		{
			Init();  // Create the command->Handler mapping
			// The dictionary indexer throws KeyNotFoundException for an unknown command and
			// ArgumentNullException for a null one; there is no fallback handler.
			IClientCmdHandler handler = _HandlerMap[request.Command];			
			return handler.Process(request);
		}	
		/// <summary>
		/// Create mapping of command to handler
		/// </summary>
		private static void Init()
		{		  
		    // The flag is checked inside the lock so concurrent first requests cannot both run the
		    // Adds; a second run would throw ArgumentException on the first duplicate key.
		    lock (_HandlerMap) if (!_initialized)
		    {		    
                // Each handler is created once here and then reused for every later request on any
                // thread.
                _HandlerMap.Add(SysInfoUICommand.LoadSWUpdateList.ToString(), new LoadSWUpdateListHandler());	
                _HandlerMap.Add(SysInfoUICommand.LoadSWUpdateDetail.ToString(), new LoadSWUpdateDetailHandler());
                _HandlerMap.Add(SysInfoUICommand.DDMStatusesRetrieve.ToString(),new DDMStatusHandler());
                _HandlerMap.Add(SysInfoUICommand.LoadRegistrationInfo.ToString(),new LoadRegistrationInfoHandler());
                _HandlerMap.Add(SysInfoUICommand.UpdateRegistrationInfo.ToString(),new UpdateRegistrationInfoHandler());
                _HandlerMap.Add(SysInfoUICommand.UpdateSWUpdateDetail.ToString(),new UpdateSWUpdateDetailHandler());
                //US833 (AT3630):Data Code Display/Select Parameter Values
                _HandlerMap.Add(SysInfoUICommand.LoadDataCodeInformation.ToString(),new LoadDataCodeInformationHandler());
                //US833 AT3639:Save/Update Data code information.
                _HandlerMap.Add(SysInfoUICommand.UpdateDataCodeInformation.ToString(), new UpdateDataCodeInformationHandler());//US833 AT3639
                //US1016 T3903
                _HandlerMap.Add(SysInfoUICommand.LoadDeviceModelSpecimenType.ToString(), new LoadDeviceModelSpecimenTypeHandler());
                _HandlerMap.Add(SysInfoUICommand.SaveDeviceModelSpecimenType.ToString(), new SaveDeviceModelSpecimenTypeHandler());
                //US1017
                _HandlerMap.Add(SysInfoUICommand.Load4AddAnalyteLOINC.ToString(), new Load4AddAnalyteLOINCHandler());
                _HandlerMap.Add(SysInfoUICommand.SaveAddAnalyteLOINC.ToString(), new SaveAddAnalyteLOINCHandler());
                _HandlerMap.Add(SysInfoUICommand.Load4EditAnalyteLOINC.ToString(), new Load4EditAnalyteLOINCHandler());
                _HandlerMap.Add(SysInfoUICommand.SaveEditAnalyteLOINC.ToString(), new SaveEditAnalyteLOINCHandler());
                _HandlerMap.Add(SysInfoUICommand.LoadMeterCOMSvcStatus.ToString(), new LoadMeterCOMSvcStatusHandler()); 

                // Set only after the last Add, so any later call skips registration.
                _initialized = true;
            }
		}
	}
}
