/*
 * Builds a shared list of UI setting types once per process from data read through DataAccessor.
 * The private constructor runs from the static field initializer and loads every active
 * ConnSettingTypeDO. It turns each one into a ConnSettingTypeDTO with its name, description and
 * converted options. Callers read the list through Instance.Widgets.
 */
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cytebex.POC.DM.ConnectivityServerUIService
{
  public class InfoSysConfigUIFactory
  {

    /// <summary>
    /// Static initializers run in textual order, so this list must stay above _isConfigUIFactory:
    /// the constructor it triggers adds to this list, which must already exist.
    /// </summary>
    private static List<ConnSettingTypeDTO> _widgets = new List<ConnSettingTypeDTO>();
    private static InfoSysConfigUIFactory _isConfigUIFactory = new InfoSysConfigUIFactory();
    public static InfoSysConfigUIFactory Instance
    {
      get
      {
        return _isConfigUIFactory;
      }
    }

    public List<ConnSettingTypeDTO> Widgets { get { return _widgets; } }

    #region Initialization...
    /// <summary>
    /// Initialize the object by loading all active setting types
    /// together with their options.
    /// </summary>
    private InfoSysConfigUIFactory()
    {
      _Init();
    }

    private void _Init()
    {
      DataAccessor accessor = DataAccessor.GetInstance();
      var allSettingTypes = accessor.LoadQuery<ConnSettingTypeDO>(System.Data.Objects.MergeOption.OverwriteChanges);
      List<ConnSettingTypeDO> settingTypes = allSettingTypes.Where(c => c.Active == true).ToList();

      List<ConnSettingOptionDTO> options;
      ConnSettingTypeDTO dto;
      foreach (ConnSettingTypeDO settingType in settingTypes)
      {
        // Reset for each type, so a type without an options collection gets null Options rather
        // than the previous type's list.
        options = null;

        if (settingType.ConSettingOptions != null)
        {
          options = _ConvertRecsToDTO(settingType.ConSettingOptions);
        }

        dto = new ConnSettingTypeDTO()
        {
          Name = settingType.Name,
          Description = settingType.Description,
          Options = options
        };

        _widgets.Add(dto);
      }
    }
    #endregion

    private List<ConnSettingOptionDTO> _ConvertRecsToDTO(ICollection<ConSettingOptionDO> iCollection)
    {
      List<ConnSettingOptionDTO> result = new List<ConnSettingOptionDTO>();
      foreach (var c in iCollection)
      {
        result.Add(Converter.DOToDTO(c));
      }
      return result;
    }
  }
}
