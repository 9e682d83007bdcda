/*
 * Serves server-side master data for meter connectivity: the facility IDs linked to a meter COM
 * server, system default profile IDs, device-to-profile map rows and certificate reference IDs.
 * Each instance constructor calls the static _Init. The first completed _Init caches the Pegasus
 * and Gemini device model PKIDs, a PKID-to-name map and the "Unassigned" location PKID; later
 * calls return at once. The properties and GetDeviceNameByPKID read those statics, so they hold
 * real values only after an instance has been constructed. Each query method opens its own
 * DataAccessor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Cytebex.POC.DM.QCTestResultsManagement;
using Cytebex.POC.DM.OperatorManagement;
using Cytebex.POC.DM.LocationManagement;
using Cytebex.POC.DM.DeviceManagement;
using Cytebex.POC.DM.PatientTestResultsManagement;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.MeterCOM.Common;

namespace DM.MeterCOMConnectivity
{
  public class CommonServerDataMgr
  {
    public CommonServerDataMgr()
    {
      _Init();
    }

    /// <summary>
    /// Maps a device model PKID to its name, with the two entries added by _Init.
    /// </summary>
    static IDictionary<long,string> _DeviceModelID2Name= new Dictionary<long,string>();
    public List<long> GetFacilityIDList(int meterCOMID)
    {
      List<long> _facIDs = new List<long>();

      DataAccessor _dal = new DataAccessor();
      // Takes the first server with a matching MeterCOMID; when none matches, an empty list is
      // returned.
      MeterCOMServerDO _server = _dal.LoadQuery<MeterCOMServerDO>().Where(c => c.MeterCOMID == meterCOMID).FirstOrDefault();
      if (_server == null)
      {
        return _facIDs;
      }
      // Adds one location ID per facility link, keeping any duplicates.
      foreach (MeterCOMServerByFacilityDO _link in _server.MeterCOMServerByFacilities)
      {
        _facIDs.Add(_link.Location.ID);
      }
      _dal.Dispose();
      return _facIDs;
    }

 //   internal_id   external_id  PegasusMeter_Model
//23	            Phoenix    	73 Phoenix
//44	             Pegasus   	74 Pegasus
//55	             Gemini	      75 Gemini
    static string _DeviceModel_Pegasus_Internal_ID = "44";
    static string _DeviceModel_Gemini_Internal_ID = "55";

//The certificate reference ID is a concatenation of Facility ID and Internal Device Model ID (from MasterData).
    public static long ComputeCertificateRefID(
      long facilityID,       
      string instType)
    { 
      long _certRefID = 0;

      // The digits are joined as text: facility 12 with PEGASUS gives "12" + "44", which parses to
      // 1244. Any other instType appends nothing, so the result is the facility ID itself.
      StringBuilder _sb = new StringBuilder();
      _sb.Append(facilityID);
      switch(instType)
      {
        case DeviceModelName.PEGASUS:
          _sb.Append(_DeviceModel_Pegasus_Internal_ID);
          break;
        case DeviceModelName.GEMINI:
          _sb.Append(_DeviceModel_Gemini_Internal_ID);
          break;        
      }
      // Int64.Parse throws OverflowException if the joined digits exceed the long range.
      _certRefID = Int64.Parse(_sb.ToString());
      
      return _certRefID;
    }

    public List<DeviceAndProfileMapDDO> SearchDeviceAndProfileMap(string meterCOMID)
    { 
      DataAccessor _dal= new DataAccessor();
      DataRequest<DeviceAndProfileMapDDO> _req = new DataRequest<DeviceAndProfileMapDDO>();
      
      List<DeviceAndProfileMapDDO> _ddotList=_dal.Search<DeviceAndProfileMapDDO>(_req);
      _dal.Dispose();
      return _ddotList;
    }

    public static long GetSystemDefaultProfilePKID(string deviceModel)
    {
      DataAccessor _dal = new DataAccessor();

      // The organization default is preferred; the factory default for the same model is used only
      // when no organization default exists.
      ConfigProfileDO _profileDO = _dal.LoadQuery<ConfigProfileDO>().Where(c => c.DeviceModel.Name == deviceModel && c.IsOrganizationDefault == true ).FirstOrDefault();
      if (_profileDO == null)
      {
        _profileDO = _dal.LoadQuery<ConfigProfileDO>().Where(c => c.DeviceModel.Name == deviceModel && c.IsFactoryDefault == true).FirstOrDefault();
      }

      return _profileDO.ID;
    }


    static long _DeviceModelPKID4Pegasus;
    static long _DeviceModelPKID4Gemini;
    static long _UnassignedLocationPKID;
    static bool _INITED = false;
    static void _Init()
    {
      // Repeated constructions skip the database work once the statics are loaded.
      if (_INITED == true)
      {
        return;
      }     

      DataAccessor _dal = new DataAccessor();
      // First() throws when no device model has this name, so construction fails without this
      // master data.
      _DeviceModelPKID4Pegasus = _dal.LoadQuery<DeviceModelDO>().Where(c => c.Name == DeviceModelName.PEGASUS).First().ID;
      _DeviceModelID2Name.Add(_DeviceModelPKID4Pegasus, DeviceModelName.PEGASUS);

      _DeviceModelPKID4Gemini = _dal.LoadQuery<DeviceModelDO>().Where(c => c.Name == DeviceModelName.GEMINI).First().ID;
      _DeviceModelID2Name.Add(_DeviceModelPKID4Gemini, DeviceModelName.GEMINI);
     
      // The location is matched by the exact name "Unassigned".
      _UnassignedLocationPKID = _dal.LoadQuery<LocationDO>().Where(c => c.Name == "Unassigned").First().ID;
      
      _dal.Dispose();
      // The flag is set only after every lookup has succeeded.
      _INITED = true;
    }

    #region  properties
    public long PegasusModelPKID { get { return _DeviceModelPKID4Pegasus; } }
    public long GeminiModelPKID { get { return _DeviceModelPKID4Gemini; } }
    /// <summary>
    /// Because this is static, it reads 0 until some instance has run _Init.
    /// </summary>
    public static long LocationPKID4Unassigned { get { return  _UnassignedLocationPKID; } }
    #endregion

    
    #region static data cached
    public static string GetDeviceNameByPKID(long pkid)
    {
      // A PKID other than the two cached model IDs throws KeyNotFoundException.
      return _DeviceModelID2Name[pkid];
    }
    #endregion
  }
}
