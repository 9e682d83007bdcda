/*
 * Stores and restores per-user grid settings as serialized strings in UIConfigDO rows keyed by
 * user and control type. Saving updates the row for that pair or creates it. Loading deserializes
 * the row; for control types with a built-in default column model, it returns that default with
 * only each matching column's hidden flag taken from the saved data. ResetColumnWidth separately
 * copies widths by name from a control's grid onto a given column array.
 */
using Cytebex.POC.DM.Framework;
using System;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.Utilities.Serialization;
using static Cytebex.POC.DM.Framework.GridControlDO;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.CommonLogicMgmt
{
    public class UIConfigMgr : IUIConfigMgr
    {
        /// <summary>
        /// Updates the passed array in place and returns it. For each column, the first same-named
        /// entry in the control's grid supplies the width, and unmatched columns keep theirs. For
        /// example, columns A and B with only A in the grid at width 120 leaves A at 120 and B
        /// unchanged.
        /// </summary>
        public ColumnDO[] ResetColumnWidth(UIControlDO controlDOList, ColumnDO[] columnModelDTOList)
        {
            foreach (ColumnDO tDTO in columnModelDTOList)
            {
                foreach (ColumnDO colDTO in controlDOList.gridControlDO.ColumnList)
                {
                    if (tDTO.name == colDTO.name)
                    {
                        tDTO.width = colDTO.width;
                        break;
                    }
                }
            }
            return columnModelDTOList;
        }

        public UIControlDO LoadControlConfig<T>(string controlType, string userID) where T : UIControlDO
        {
            DataAccessor dataAccessor = DataAccessor.GetInstance();

            // Takes the first row for this user and control type. If there is none, there are no
            // saved settings and the method returns null.
            var configDO = dataAccessor.
                LoadQuery<UIConfigDO>().
                Where(c => c.UserID == userID && c.Type == controlType).
                FirstOrDefault();

            if (configDO == null)
            {
                return null;
            }
            
            UIControlDO net = (UIControlDO)Serializer.SerializeFromString<T>(configDO.Data);
            // The processed config is the result whichever branch runs. For known control types it
            // is a freshly built default model, not the deserialized object.
            UIControlDO updatedConfig = net = _ProcessConfigData(controlType, net);
            if (updatedConfig != null)
            {
                return updatedConfig;
            }

            return net;
        }
        public void SaveControlConfig(string controlType, string userID, UIControlDO configDO)
        {
            DataAccessor dataAccessor = DataAccessor.GetInstance();

            // The same first-match lookup as loading, so with duplicate rows only the first one is
            // overwritten.
            var config = dataAccessor.
                LoadQuery<UIConfigDO>().
                Where(c => c.Type == controlType && c.UserID == userID).
                FirstOrDefault();

            string configString = "";

            configString = Serializer.SerializeToString(configDO);

            // An existing row gets its data replaced and is marked DIRTY. Otherwise a new row is
            // built for this user and type and marked NEW, before one SaveChanges call persists
            // it.
            if (config != null)
            {
                config.Data = configString;
                config.SetState(DOState.DIRTY);
            }
            else
            {
                config = new UIConfigDO()
                {
                    UserID = userID,
                    Type = controlType,
                    Data = configString
                };
                config.SetState(DOState.NEW);
            }

            dataAccessor.SaveChanges(config);
        }
        private UIControlDO _ProcessConfigData(string controlType, UIControlDO configData)
        {
            // Unknown control types have no default model, so the saved config is returned
            // untouched.
            var colModel = _GetColModelByFuncType(controlType);
            if (colModel == null)
            {
                return configData;
            }

            //match col name
            ColumnDO[] colModelDTOList = colModel.gridControlDO.ColumnList;
            ColumnDO[] configColList = configData.gridControlDO.ColumnList;

            // The default columns drive this loop, and only hidden is copied from the saved ones.
            // Saved widths, saved order and any saved column missing from the default are not
            // carried over.
            foreach (ColumnDO colModelDTO in colModelDTOList)
            {
                string colName = colModelDTO.name;
                ColumnDO configCol = configColList.Where(c => c.name == colName).FirstOrDefault();
                if (configCol != null)
                {
                    colModelDTO.hidden = configCol.hidden;
                }
            }
            return colModel;
        }

        /// <summary>
        /// Maps a control-type key to a freshly created default column model. The patient-result
        /// definition is used through an instance and the others through static calls. Unlisted
        /// keys fall through to null.
        /// </summary>
        private UIControlDO _GetColModelByFuncType(string funcType)
        {
            UIControlDO controlDO = null;
            switch (funcType)
            {
                case "PatientTestResultControlConfig":
                    var patientResultColControlDef = new PatientResultColumnControlDef();
                    return patientResultColControlDef.CreateDefaultControlDO();
                    
                case "QCTestResultControlConfig":
                    return QCColControlDef.CreateDefaultControlDO();

                case "DeviceControlConfig":
                    return DeviceColControlDef.CreateDefaultControlDO();

                case "PatientADTControlConfig":
                    return PatientADTColControlDef.CreateDefaultControlDO();    
                    
                case "QualityCheckControlConfig":
                    return QualityCheckColControlDef.CreateDefaultControlDO();
                    
                case "DataLogControlConfig":
                    return DataLogColControlDef.CreateDefaultControlDO();

                case "CompetencyTrackerControlConfig":
                    return CompetencyTrackerColControlDef.CreateDefaultControlDO();

                case "ProfileMgmtControlConfig":
                    return ProfileMgmtColControlDef.CreateDefaultControlDO();

                case "ProfileCategoryControlConfig":
                    return ProfileCategoryColControlDef.CreateDefaultControlDO();
            }
            return controlDO;
        }
    }        
}
