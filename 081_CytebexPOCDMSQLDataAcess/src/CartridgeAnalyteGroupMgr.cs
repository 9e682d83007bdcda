/*
 * Loads every row of the cartridge-analyte group view into an in-memory list once, when the single
 * shared instance is first built, and uses it to copy group and ordering details onto test items.
 * Reading Instance runs the constructor, which calls _Init and then _LoadData, so the list is
 * filled before SetAnalyteGroupInfo can run. The two temperature methods do not use the list. Each
 * one copies a temperature value from a test record's annotations or extra items into that record,
 * with the unit fixed to "C".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.SQLDataEntity;
using System.Data;
using System.Data.SqlClient;
using Cytebex.POC.DM.GlobalServerManagement;
using Cytebex.POC.DM.Utilities;

namespace Cytebex.POC.DM.SQLDataAcess
{
   public class CartridgeAnalyteGroupMgr
    {
       private static CartridgeAnalyteGroupMgr _Instance;
       /// <summary>
       /// Creates the manager on the first read only, so that first read also waits for the
       /// database query.
       /// </summary>
       public static CartridgeAnalyteGroupMgr Instance
       {
           get
           {
               if (_Instance == null)
                   _Instance = new CartridgeAnalyteGroupMgr();
               return _Instance;
           }
       }
       /// <summary>
       /// Passed to LoadData as the target list, and read by SetAnalyteGroupInfo for lookups.
       /// </summary>
       private List<CartridgeAnalyteGroupDDO> _CartridgeAnalyteGroups = new List<CartridgeAnalyteGroupDDO>();
       private CartridgeAnalyteGroupMgr()
       {
           _Init();
       }
       public void SetAnalyteGroupInfo(List<TestItemDDO> testItems, long cartridgeTypePKID)
       {
           // Narrowed once per call, so each per-item lookup scans only the rows for this
           // cartridge type.
           List<CartridgeAnalyteGroupDDO> cartridgeAnalyteGroups = _CartridgeAnalyteGroups.Where(c => c.CartridgeTypePKID == cartridgeTypePKID).ToList();
           foreach (var item in testItems)
           {
               // If several rows share the analyte, the first in load order wins. Items with no
               // matching row keep their current values.
               CartridgeAnalyteGroupDDO analyteGroupDDO = cartridgeAnalyteGroups.Where(c => c.AnalytePKID == item.AnalytePKID).FirstOrDefault();
               if (analyteGroupDDO != null)
               {
                   item.GroupName = analyteGroupDDO.GroupName;
                   item.GroupDescription = analyteGroupDDO.GroupLabel;
                   item.GroupOrder = analyteGroupDDO.GroupOrder;
                   item.AnalyteOrder= analyteGroupDDO.AnalyteOrder;
                   item.IsMeasured = analyteGroupDDO.IsMeasured;
                   item.AnalyteName = analyteGroupDDO.AnalyteName;
               }
           }
       }
       private void _LoadData()
       {
           SqlConnection conn = ADOUtil.GetSQLConnection();
           SelectCmd[] cmds = new SelectCmd[]
            {
                 new SelectCmd{ColName = "CartridgeTypePKID", ColType = ColTypeDef.BIGINT},
                 new SelectCmd{ColName = "CartridgeTypeName", ColType = ColTypeDef.ST},
                new SelectCmd{ColName = "AnalyteOrder", ColType = ColTypeDef.INT},
                  new SelectCmd{ColName = "IsMeasured", ColType = ColTypeDef.BL},
                new SelectCmd{ColName = "GroupOrder", ColType = ColTypeDef.INT},
                new SelectCmd{ColName = "GroupName", ColType = ColTypeDef.ST},
                new SelectCmd{ColName = "GroupLabel", ColType = ColTypeDef.ST},

                new SelectCmd{ColName = "AnalytePKID", ColType = ColTypeDef.BIGINT},
                new SelectCmd{ColName = "AnalyteName", ColType = ColTypeDef.ST}
            };
           string table = "DM_V_CartridgeAnalyteGroup";
           CommonQueryMachine CommonQM = new CommonQueryMachine();
           // The same cmds array builds the select list and is passed to LoadData. The appended
           // FROM has no WHERE clause, so every row of the view is read.
           string strSQL = CommonQM.GetSelectCmd(cmds, ADOCommonSearch.SQLSelectRecordType.DataRow);
           strSQL += " from " + table;
           CommonQueryMachine qm = new CommonQueryMachine();
           qm.LoadData<CartridgeAnalyteGroupDDO>(conn, strSQL, cmds, this._CartridgeAnalyteGroups);
       }
       public void HandleDynamicGroupWithTemperature(TestRecordDDO recordDDO)
       {
           // With neither extra items nor annotations nothing is set.
           if ((recordDDO.ExtraItems == null || recordDDO.ExtraItems.Count == 0) && (recordDDO.TestAnnotations == null || recordDDO.TestAnnotations.Count == 0))
               return;
           TestAnnotationDDO temperature = recordDDO.TestAnnotations == null ? null : recordDDO.TestAnnotations.Where(c => c.Description == "CpPtTemp").FirstOrDefault();
           ExtraItemDDO temperature2 = recordDDO.ExtraItems == null ? null : recordDDO.ExtraItems.Where(c => c.Name == "PatientTemp").FirstOrDefault();
           if (temperature == null && temperature2 == null)
               return;

           // The CpPtTemp annotation takes precedence over the PatientTemp extra item. For
           // example, with values "37.2" and "36.8" the record gets "37.2".
           string temperatureWithUnit = temperature!=null ? temperature.Value : temperature2!=null? temperature2.Value:"";
           // The unit is set to "C" whatever the value text contains.
           string unit = "C";
           recordDDO.Temperature = temperatureWithUnit;
           recordDDO.TemperatureUnit = unit;
       }
       public void HandleDynamicGroupWithTemperature4Dragonfly(TestRecordDDO recordDDO)
       {
           if (recordDDO.TestAnnotations == null || recordDDO.TestAnnotations.Count == 0)
               return;
           // Requiring a non-null Code lets the ToUpper call below run without a null check.
           List<TestAnnotationDDO> annotations = recordDDO.TestAnnotations.Where(c => c.Type == "ResultNote" && c.Code != null).ToList();
           if (annotations == null || annotations.Count == 0)
               return;
           TestAnnotationDDO temperature = annotations.Where(c => c.Code.ToUpper() == "PTM").FirstOrDefault();
           // If ResultNote annotations exist but none has the code PTM, Temperature is overwritten
           // with an empty string. The match ignores case, so "ptm" also counts.
           string temperatureWithUnit = temperature != null ? temperature.Value : "";
           string unit = "C";
           recordDDO.Temperature = temperatureWithUnit;
           recordDDO.TemperatureUnit = unit;
       }
       private bool IsCelcius(string temperatureWithUnit)
       {
           // Returns true for a C in either case anywhere in the text, for example "37.5c". A null
           // argument throws.
           return temperatureWithUnit.ToUpper().Contains("C");
       }
       private bool _INITED = false;
       private void _Init()
       {
           if (!_INITED)
           {
               _LoadData();
           }
           // The flag is set only after _LoadData returns. If the load throws, the flag stays
           // false.
           _INITED = true;
       }
    }
}
