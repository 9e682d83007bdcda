/*
 * Stores, changes and looks up analytes. Add, Delete and Update check the stored analyte through
 * LoadQuery and then hand it to the inherited BaseMgr methods. The search methods either query by
 * name, ID or device model, or walk the link collections of a method, cartridge type or panel
 * passed in. FindAnalytesByMethod relies on FindAnalyteByCartridgeType, and AddAnalyte builds a
 * new analyte and saves it through Add, so it gets the same duplicate-name check.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TestManagement;
using Cytebex.POC.Framework;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Data.Entity;

namespace Cytebex.POC.DM.TestSetupManagement
{
    public class AnalyteMgr : BaseMgr, Framework.IAnalyteMgr
    {
        #region Basic search functions
        [OperationContract]
        public void Add(AnalyteDO analyte)
        {
            // The name works as a unique key here: if any stored analyte already has this name,
            // nothing is saved and an exception is thrown.
            AnalyteDO c = LoadQuery<AnalyteDO>().Where(a => a.Name == analyte.Name).FirstOrDefault();
            if (c == null)
            {
                // A group with ID 0 is swapped for the stored group of the same name. If no stored
                // group has that name, FirstOrDefault returns null and the analyte is saved
                // without a group. A group with a nonzero ID is kept as given.
                if (analyte.AnalyteGroup != null
                    && analyte.AnalyteGroup.ID == 0)
                {
                    string groupName = analyte.AnalyteGroup.Name;
                    analyte.AnalyteGroup = LoadQuery<AnalyteGroupDO>().Where(g => g.Name == groupName).FirstOrDefault();
                }
                base.Add(analyte);
            }
            else
            {
                string message = string.Format("The analyte {0} exists already. Please use a different name.", analyte.Name);
                throw new Exception(message);
            }
        }

        [OperationContract]
        public void Delete(int analyteID)
        {
            AnalyteDO c = LoadQuery<AnalyteDO>().Where(a => a.ID == analyteID).FirstOrDefault();
            // Deleting is only allowed when the analyte has no cartridge-type links and no panel
            // links left. An analyte that exists but is still linked throws the same "not found"
            // message as a missing ID.
            if ((c != null)
                && (c.AnalyteByCartridgeTypes.Count==0) && (c.AnalyteByPanels.Count==0))
            {
                base.Delete(c);

            }
            else
            {
                string message = string.Format("Analyte {0} not found, unable to delete.", analyteID.ToString());
                throw new Exception(message);
            }
        }

        [OperationContract]
        public void Update(AnalyteDO analyte)
        {
            // The match is by Name, not ID, so this method cannot rename an analyte. Only the four
            // fields below and the group are copied, and a null group on the input leaves the
            // stored group as it is.
            AnalyteDO c = LoadQuery<AnalyteDO>().Where(a => a.Name == analyte.Name).FirstOrDefault();
            if (c != null)
            {
                c.NickName = analyte.NickName;
                c.Description = analyte.Description;
                c.ReportName = analyte.ReportName;
                c.ValueType = analyte.ValueType;
                if (analyte.AnalyteGroup!=null)
                    c.AnalyteGroup = analyte.AnalyteGroup;
                base.Update(c);
            }
            else
            {
                string message = string.Format("Analyte {0} not found, unable to update.", analyte.Name);
                throw new Exception(message);
            }
        }

        [OperationContract]
        public AnalyteDO LoadByID(int analyteID)
        {
            // Returns null when no analyte has this ID, and LoadByName does the same for names.
            AnalyteDO analyte = LoadQuery<AnalyteDO>().Where(c => c.ID == analyteID).FirstOrDefault();
            return analyte;

        }

        public AnalyteDO LoadByName(string analyteName)
        {
            AnalyteDO analyte = LoadQuery<AnalyteDO>().Where(c => c.Name == analyteName).FirstOrDefault();
            return analyte;
        }

        [OperationContract]
        public List<AnalyteDO> LoadAll()
        {
            return LoadQuery<AnalyteDO>().ToList();
        }
        #endregion

        #region Other functions
        [OperationContract]
        public List<AnalyteDO> FindAnalytesByMethod(MethodDO method)
        {
            // A null method gives an empty list. Concat only chains the lists, and Distinct then
            // drops analytes that show up under more than one cartridge type.
            IEnumerable<AnalyteDO> analytes = new List<AnalyteDO>();
            if (method != null)
            {
                foreach (CartridgeTypeDO cartridgeType in method.CartridgeTypes)
                {
                    List<AnalyteDO> analytesinDevice = FindAnalyteByCartridgeType(cartridgeType);
                    analytes = analytes.Concat(analytesinDevice);
                }
            }
            return analytes.Distinct().ToList();
        }

        [OperationContract]
        public List<AnalyteDO> FindAnalytesByDeviceModel(string deviceModel)
        {
            List<AnalyteDO> analytes = new List<AnalyteDO>();
            // Link rows with no device model are skipped. The results are not de-duplicated, so an
            // analyte linked to the model twice is returned twice.
            IEnumerable<AnalyteByDeviceModelDO> analytesinDevice = LoadQuery<AnalyteByDeviceModelDO>().Where(
                c => c.DeviceModel != null && c.DeviceModel.Name == deviceModel);
            foreach (var a in analytesinDevice)
            {
                analytes.Add(a.Analyte);
            }
            return analytes;
        }

        [OperationContract]
        public List<AnalyteGroupDO> FindAnalyteGroupsByDeviceModel(string deviceModel)
        {

            return LoadQuery<AnalyteGroupDO>().ToList();

        }

        [OperationContract]
        public List<AnalyteDO> FindAnalyteByCartridgeType(CartridgeTypeDO cartridgeType)
        {
            List<AnalyteDO> analytes = new List<AnalyteDO>();
            if (cartridgeType != null)
            {
                foreach (AnalyteByCartridgeTypeDO analyteByCartridgeType in cartridgeType.AnalyteByCartridgeTypes)
                {
                    // Null links are skipped and repeats are dropped, so the result keeps the
                    // order in which each analyte first appears.
                    if ((analyteByCartridgeType.Analyte != null) && (!analytes.Contains(analyteByCartridgeType.Analyte)))
                    {
                        analytes.Add(analyteByCartridgeType.Analyte);
                    }
                }
            }
            return analytes;
        }

        [OperationContract]
        public AnalyteDO FindAnalyteByName(string analyteName)
        {
            AnalyteDO analyte = null;
            var analyteQuery = LoadQuery<AnalyteDO>().Where(c => c.Name == analyteName);
            // Count and First each run the query. The result is the same as LoadByName: the first
            // match, or null.
            if (analyteQuery.Count() > 0)
                analyte = analyteQuery.First();
            return analyte;
        }

        [OperationContract]
        public List<AnalyteDO> FindAnalytesByPanel(PanelDO panel)
        {
            List<AnalyteDO> analytes = new List<AnalyteDO>();
            if (panel != null)
            {
                foreach (AnalyteByPanelDO analyteByPanel in panel.AnalyteByPanels)
                {
                    // Works the same way as the cartridge-type lookup: null links are skipped and
                    // each analyte appears only once, in first-seen order.
                    if (analyteByPanel.Analyte != null && !analytes.Contains(analyteByPanel.Analyte))
                    {
                        analytes.Add(analyteByPanel.Analyte);
                    }
                }
            }
            return analytes;
        }

        [OperationContract]
        public void AddAnalyte(string analyteName, string groupName, string valueType="N")
        {

            AnalyteDO c = new AnalyteDO();
            c.Name = analyteName;
            c.NickName = analyteName;
            c.Description = analyteName;
            c.ReportName = analyteName;
            c.ValueType = valueType;
            // If the group name is unknown, the analyte gets a null group. Add then throws if the
            // analyte name is already taken.
            c.AnalyteGroup = LoadQuery<AnalyteGroupDO>().Where(g => g.Name == groupName).FirstOrDefault();
            Add(c);
        }

        #endregion
    }
}
