/*
 * Turns one meter result (ResultDTO) into a TestRecordDO. Concrete subclasses implement Translate,
 * and _TranslateCommonAttr fills the attributes that all results share. The assay type is
 * converted to a cartridge type name, which also looks up the panel code in the app cache. The
 * record gets a device, an operator, a cartridge lot and a single test item. The range flag is
 * then added to that item, and FlagMaskConvertor applies the flag masks. The incoming dto is also
 * changed: a null ReagentLotID becomes empty, and a zero RangeQualification becomes NORMAL.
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
using Cytebex.POC.DM.MeterCOM.Common;
using Cytebex.POC.DM.TemplateService;

namespace DM.MeterCOMConnectivity
{
  public abstract class CommonResultTranslator
  {
    public abstract TestRecordDO Translate(ResultDTO dto);
    
    protected TestRecordDO _TranslateCommonAttr(ResultDTO dto)
    {
      TestRecordDO _record = new TestRecordDO();
      // The device model is set to PEGASUS whatever InstrumentType the dto carries.
      DeviceModelDO _device = new DeviceModelDO() { Name = DeviceModelName.PEGASUS };
      _record.RecordKey = dto.ResultID;
      _record.CartridgeType = new CartridgeTypeDO { Name = MeterCOMConstants.ConvertAssayType( dto.AssayType) };
      // The cache is queried only for a non-empty converted name; when nothing is cached,
      // CartridgeType.Code stays unset.
      CachedCartridgeTypeDTO cartridgeCache = (String.IsNullOrEmpty(_record.CartridgeType.Name) ? null : AppCacheMgr.GetInstance().GetCachedCartridgeTypeByName(_record.CartridgeType.Name));
      if (cartridgeCache != null)
      {
        _record.CartridgeType.Code = cartridgeCache.PanelCode;
      }
      _record.Device = new DeviceDO {Name = dto.InstrumentType, SerialID = dto.SerialNumber, DeviceModel = _device};

      // Only the ERROR test type sets Failed; every other type leaves it at its default.
      if (dto.TestType == TestTypeCode.ERROR) 
      {
        _record.Failed = true;
      }
      _record.TestType = new TestTypeDO { Name = MeterCOMConstants.ConvertTestType(dto.TestType) };
      _record.OriginalOperatorID = dto.OperatorID;
      // SpecifyKind relabels the meter time as Local without shifting it, so 10:00 Unspecified
      // stays 10:00 Local.
      DateTime dtt = DateTime.SpecifyKind(dto.TestDTT, DateTimeKind.Local);
      _record.MeasureEndTime = dtt;
      _record.Operator = new OperatorDO { Code = dto.OperatorID };
      // This writes back into the dto, so both the dto and the CartridgeLot below see an empty
      // string instead of null.
      dto.ReagentLotID = dto.ReagentLotID ?? string.Empty;
      if (_record.CartridgeType != null)
      {
        _record.CartridgeLot = new CartridgeLotDO { LotNum = dto.ReagentLotID, CartridgeType = _record.CartridgeType };
      }
      //change to use analyte name instead of test code
      string analyteName = MeterCOMConstants.ConvertAssayType2AnalyteName(dto.AssayType);
      TestItemDO testItem= new TestItemDO 
      {
        Name = analyteName,
        Analyte = new AnalyteDO { Name = analyteName },
        DisplayName = analyteName,
        QualityValue = dto.Result,
        ReportedQualityValue = dto.Result,
        UnitLabel = dto.UnitofMM,
        ReportedUnitLabel = dto.UnitofMM,
        RefLow = dto.LowerLimit,
        RefHigh = dto.UpperLimit,
      };
      // The record ends up with exactly one item, which _ProcessTestTypeRangeFlags reads with
      // First().
      _record.TestItems = new List<TestItemDO>();
      // the meter sends no annotations: an empty list, which a resend's update reads
      _record.TestAnnotations = new List<TestAnnotationDO>();
      _record.TestItems.Add(testItem);
      _record.Comment = dto.CommentCode;
     
      // This call must come after the item is added, because it reads record.TestItems.First().
      _ProcessTestTypeRangeFlags(dto, _record);
      FlagMaskConvertor vFlagMaskConvertor = new FlagMaskConvertor();
      vFlagMaskConvertor.Convert(_record, dto.CommonFlags, dto.TestFlags);
      return _record;
    }

    /// <summary>
    /// This is virtual so that a subclass can change how the range qualification becomes a flag.
    /// </summary>
    protected virtual void _ProcessTestTypeRangeFlags(ResultDTO dto, TestRecordDO record)
    {
      // First() throws on an empty list; _TranslateCommonAttr always adds one item before calling
      // this.
      TestItemDO _item = record.TestItems.First();
      // A zero code is treated as NORMAL and stored back into the dto.
      if (dto.RangeQualification == 0)
      {
        dto.RangeQualification = MacRangeQualificationCode.NORMAL;
      }
      switch (dto.RangeQualification)
      {
        case MacRangeQualificationCode.NORMAL:// no flag
          return;
        default:
          // Any other code is looked up in FlagMap by its value; the item's flag list is replaced
          // by a list holding only this flag.
          TestItemFlagDO _rangeFlag = new TestItemFlagDO{TestItem= _item,Flag=new FlagDO{Name=MeterCOMConstants.FlagMap[dto.RangeQualification]}}; 
          _item.TestItemFlags = new List<TestItemFlagDO>();
          _item.TestItemFlags.Add(_rangeFlag);
          break;
      }
    }
   
  }
}
