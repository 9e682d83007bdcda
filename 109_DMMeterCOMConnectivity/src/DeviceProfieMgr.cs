/*
 * Builds the profile package sent to meters. The system default Pegasus and Gemini profiles come
 * first, followed by the profiles referenced in the device-to-profile map. Each ProfileDTO carries
 * the profile name and PKID, one name/InstCode attribute per ConfigProfileDDO row, the instrument
 * type and an update time cut to whole seconds. User-defined profiles come from
 * CommonServerDataMgr, whose construction triggers its static init. One Search with a "~"-joined
 * PKID filter then fetches their attribute rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Cytebex.POC.DM.QCTestResultsManagement;
using Cytebex.POC.DM.OperatorManagement;
using Cytebex.POC.DM.LocationManagement;
using Cytebex.POC.DM.DeviceManagement;
using Cytebex.POC.DM.PatientTestResultsManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.AppCacheMgmt;

using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.MeterCOM.Common;

namespace DM.MeterCOMConnectivity
{
  public class DeviceProfieMgr
  {
    /// <summary>
    /// The system default Pegasus and Gemini profiles (the ones InstMgr lists a meter without a
    /// profile of its own with) are always sent first; user-defined profiles follow, and the
    /// defaults are skipped among them so they are not sent twice.
    /// </summary>
    public InstrumentProfileWSDTO GetProfileWSDTO(string meterCOMID)
    {
      InstrumentProfileWSDTO _r = new InstrumentProfileWSDTO();
      _r.Profiles = new List<ProfileDTO>();

      long _defaultProfilePKID = CommonServerDataMgr.GetSystemDefaultProfilePKID(DeviceModelName.PEGASUS);
      _r.Profiles.Add(_BuildOneProfileData(_defaultProfilePKID, DeviceModelName.PEGASUS));
      long _geminiDefaultProfilePKID = CommonServerDataMgr.GetSystemDefaultProfilePKID(DeviceModelName.GEMINI);
      _r.Profiles.Add(_BuildOneProfileData(_geminiDefaultProfilePKID, DeviceModelName.GEMINI));

      // Every user-defined profile is tagged with PEGASUS as its instrument type.
      List<ProfileDTO> _configProfileList = _GetUserDefinedProfileDTOList(DeviceModelName.PEGASUS, meterCOMID);

      foreach (ProfileDTO _dto in _configProfileList)
      {
        // Profiles are matched to the defaults by PKID, so a default that is also mapped to a
        // device appears only once.
        if (_dto.InstrumentProfileRefID != _defaultProfilePKID && _dto.InstrumentProfileRefID != _geminiDefaultProfilePKID)
        {
          _r.Profiles.Add(_dto);
        }
      }
      return _r;
    }


    List<ProfileDTO> _GetUserDefinedProfileDTOList(string deviceModel, string meterCOMID)
    {
      CommonServerDataMgr _dataMgr = new CommonServerDataMgr();
      List<DeviceAndProfileMapDDO> _map4ProfileList = _dataMgr.SearchDeviceAndProfileMap(meterCOMID);
      // The SortedSet drops duplicate PKIDs and yields them in ascending order, which sets the
      // order of the output. Zero, meaning a map row with no profile, is left out.
      SortedSet<long/*profilePKID*/> _profilePKIDSet = new SortedSet<long>();
      foreach (DeviceAndProfileMapDDO _ddo in _map4ProfileList)
      {
        if (_ddo.ConfigProfilePKID != 0)
        {
          _profilePKIDSet.Add(_ddo.ConfigProfilePKID); 
        }
      }

      List<ProfileDTO> _profileList = new List<ProfileDTO>();
      string _profilePKIDStr = "";
      // The counter starts at -1 so that the first PKID gets no separator; the set {3, 7, 9} gives
      // "3~7~9".
      short _counter = -1;
      foreach (long _v in _profilePKIDSet)
      {
        _counter = (short)(_counter + 1);
        if (_counter > 0)
        {
          _profilePKIDStr += "~";
        }
        _profilePKIDStr = _profilePKIDStr + _v;
      }
      // When no profile is mapped, an empty list is returned without querying.
      if (string.IsNullOrEmpty(_profilePKIDStr))
      {
        return _profileList;
      }

      DataRequest<ConfigProfileDDO> _req = new DataRequest<ConfigProfileDDO>();
      ConfigProfile4ConnFilterDef _f = new ConfigProfile4ConnFilterDef();
      FilterDO _filter;
      _filter = _f.ConfigProfilePKID;
      _filter.ItemValues = _profilePKIDStr;
      _req.AddFilterValues(new List<BaseDO>() { _filter });


      DataAccessor _dal = new DataAccessor();
      // A single search fetches the rows for all listed profiles, and the loop below splits them
      // by PKID.
      List<ConfigProfileDDO> _ddotList = _dal.Search<ConfigProfileDDO>(_req);

      foreach (long _profilePKID in _profilePKIDSet)
      {
        // A profile with no matching rows is still listed, with an empty attribute list.
        List<ConfigProfileDDO> _nonemptyProfileDDOs = _ddotList.Where(c => c.ConfigProfilePKID == _profilePKID).ToList<ConfigProfileDDO>();
        // First() throws if a mapped PKID has no ConfigProfileDO row.
        string _profileName = _dal.LoadQuery<ConfigProfileDO>().Where(c => c.ID == _profilePKID).First().Name;
        ProfileDTO _dto = _BuildOneProfileData(_profilePKID, _profileName, deviceModel, _nonemptyProfileDDOs);
        _profileList.Add(_dto);
      }

      return _profileList;
    }

    private ProfileDTO _BuildOneProfileData(long profilePKID, string deviceModel)
    {
      DataAccessor _dal = new DataAccessor();

      string _profileName = _dal.LoadQuery<ConfigProfileDO>().Where(c => c.ID == profilePKID).First().Name;
      DataRequest<ConfigProfileDDO> _req = new DataRequest<ConfigProfileDDO>();
      ConfigProfile4ConnFilterDef _f = new ConfigProfile4ConnFilterDef();
      FilterDO _filter;
      _filter = _f.ConfigProfilePKID;
      // The filter carries the single PKID as text, in the same format as the "~"-joined list used
      // for user-defined profiles.
      _filter.ItemValues = string.Format("{0}",profilePKID);
      _req.AddFilterValues(new List<BaseDO>() { _filter });

      List<ConfigProfileDDO> _ddotList = _dal.Search<ConfigProfileDDO>(_req);

      ProfileDTO _dto = _BuildOneProfileData(profilePKID, _profileName, deviceModel, _ddotList);

      _dal.Dispose();
      return _dto;
    }

    /// <summary>
    /// Only turns the given rows into attributes, keeping their order; it does no database access
    /// of its own.
    /// </summary>
    private ProfileDTO _BuildOneProfileData(long profilePKID, string profileName, string deviceModelName, List<ConfigProfileDDO> ddolist)
    {
      
      ProfileDTO _dto = new ProfileDTO();

      _dto.ProfileName = profileName;
      _dto.InstrumentProfileRefID = profilePKID;
      _dto.ProfileAttributes = new List<ProfileAttributeDTO>();
      foreach (ConfigProfileDDO _ddo in ddolist)
      {
        _dto.ProfileAttributes.Add(new ProfileAttributeDTO{Name=_ddo.Name,Value=_ddo.InstCode});
      }
      _dto.InstrumentType = deviceModelName;
      DateTime _dtt=DateTime.Now;
      // Rebuilding the DateTime drops the sub-second part, so 10:15:42.718 becomes 10:15:42 local
      // time.
      _dto.UpdateDTT = new DateTime(_dtt.Year, _dtt.Month, _dtt.Day, _dtt.Hour, _dtt.Minute, _dtt.Second);    
      return _dto;
    }
  } 
}
