/*
 * Stores, looks up and removes panels through the base manager's query, add, update and delete
 * calls. Add and Update first look the panel up: Add by name, rejecting a duplicate, and Update by
 * ID, merging through _panelBO. Delete and UpdatePanelAnalytes remove a panel's analyte links
 * before the panel itself is deleted or saved. LoadAll goes from device model to its methods, then
 * through CartridgeTypeMgr to cartridge types, and finally to their panels. The other finders read
 * either link rows or a cartridge type's own panel collection.
 */
#region NameSpaces

using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Linq;

using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TestManagement;

#endregion

namespace Cytebex.POC.DM.TestSetupManagement
{
    /// <summary>
    /// Responsible for interaction with panels
    /// </summary>
    public class PanelMgr : BaseMgr, IPanelMgr
    {

        #region Properties
        /// <summary>
        /// Created once per manager and used only by Update, which relies on it to merge the
        /// incoming values onto the stored panel.
        /// </summary>
        PanelBO _panelBO;
        #endregion

        #region Constuctors

        /// <summary>
        /// Constructor
        /// </summary>
        public PanelMgr()
        {
            _panelBO = new PanelBO();
        }
        #endregion

        #region Public

        #region Implement IPanelMgr

        /// <summary>
        /// Add a panel into data base. Throw exception when failed.
        /// </summary>
        /// <param name="panel"></param>
        [OperationContract]
        public void Add(string deviceModelName, PanelDO panel)
        {
            // The lookup matches on the panel name alone, so a panel with the same name blocks the
            // add whatever device model name is passed.
            PanelDO existingPanel = LoadByName(deviceModelName, panel.Name);

            if (existingPanel == null)
            {
                // Incoming analytes and cartridge type are swapped for the copies loaded by name
                // through this manager's own context, so the new panel points at the stored rows
                // rather than at detached objects. A name with no match leaves that reference as
                // whatever the lookup returns.
                foreach (var abp in panel.AnalyteByPanels)
                {
                    var analyteName = abp.Analyte.Name;
                    abp.Analyte = LoadQuery<AnalyteDO>().Where(c => c.Name == analyteName).FirstOrDefault();
                }

                var cartridgeTypeName = panel.CartridgeType.Name;
                panel.CartridgeType = LoadQuery<CartridgeTypeDO>().Where(c => c.Name == cartridgeTypeName).FirstOrDefault();

                // Clearing the ID and marking the state New make the object a fresh record,
                // whatever ID and state the caller sent.
                panel.ID = 0;
                panel.CreateTime = DateTime.Now;
                panel.SetState(DOState.New);
                base.Add(panel);
            }
            else
            {
                var errMsg = string.Format("The panel {0} exists already. Please use a different name.", panel.Name);
                throw new Exception(errMsg);
            }
        }

        /// <summary>
        /// Delete a panel from database. Throw exception when failed.
        /// </summary>
        /// <param name="panelID"></param>
        [OperationContract]
        public void Delete(string deviceModelName, int panelID)
        {
            // The panel's analyte links are deleted before the panel, so no link row is left
            // pointing at a removed panel.
            PanelDO panel = LoadByID(deviceModelName, panelID);
            if (panel != null)
            {
                List<BaseDO> deleteList = new List<BaseDO>();
                foreach (var p in panel.AnalyteByPanels)
                {
                    deleteList.Add(p);
                }
                // An empty link list skips the batch delete call.
                if (deleteList.Count > 0)
                {
                    Delete(deleteList);
                }
                base.Delete(panel);
            }
            else
            {
                var errMsg = string.Format("Unable to find panel {0}", panelID);
                throw new Exception(errMsg);
            }
        }

        /// <summary>
        /// Update a panel in database. Throw exception when failed.
        /// </summary>
        /// <param name="panel"></param>
        [OperationContract]
        public void Update(string deviceModelName, PanelDO panel)
        {
            // The stored panel is found by the incoming ID, which is cast to int. When no panel
            // has that ID, the exception names the panel rather than the ID.
            PanelDO original = LoadByID(deviceModelName, (int)panel.ID);
            PanelDO updated;

            if (original != null)
            {
                // The merged object returned by _panelBO is what gets saved, not the caller's
                // instance.
                updated = _panelBO.Update(original, panel);
                base.Update(updated);
            }
            else
            {
                var errMsg = string.Format("Unable to find panel {0}", panel.Name);
                throw new Exception(errMsg);
            }
        }

        /// <summary>
        /// Load a panel by panel name.
        /// </summary>
        /// <param name="panelName"></param>
        /// <returns></returns>
        [OperationContract]
        public PanelDO LoadByName(string deviceModelName, string panelName)
        {
            PanelDO panel;

            // Returns the first panel with that name, or null when there is none.
            panel = (from c in LoadQuery<PanelDO>()
                     where c.Name == panelName
                     select c).FirstOrDefault();

            return panel;
        }

        /// <summary>
        /// Load a panel by panel ID
        /// </summary>
        /// <param name="panelID"></param>
        /// <returns></returns>
        [OperationContract]
        public PanelDO LoadByID(string deviceModelName, int panelID)
        {
            PanelDO panel;

            panel = (from c in LoadQuery<PanelDO>()
                     where c.ID == panelID
                     select c).FirstOrDefault();

            return panel;
        }

        /// <summary>
        /// Load all panels.
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        public List<PanelDO> LoadAll(string deviceModelName)
        {
            List<PanelDO> panels = new List<PanelDO>();

            // When no device model has this name, the method returns an empty list.
            var deviceModels = from c in LoadQuery<DeviceModelDO>()
                              where c.Name == deviceModelName
                              select c;

            if (deviceModels.Count() > 0)
            {
                // If several device models share the name, only the first is used.
                var deviceModel = deviceModels.First();
                var testCartridgeTypes = new List<CartridgeTypeDO>();
                var cartridgeTypeMgr = new CartridgeTypeMgr();

                // Cartridge types are gathered per method name. A cartridge type reached through
                // two methods is added twice, so its panels are added twice.
                foreach (var mbd in deviceModel.MethodByDeviceModels)
                {
                    testCartridgeTypes.AddRange(cartridgeTypeMgr.LoadAll(mbd.Method.Name));
                }

                foreach (var cartridgeType in testCartridgeTypes)
                {
                    panels.AddRange(cartridgeType.Panels);
                }
            }

            // Distinct removes those repeats using PanelDO equality. For example, panel P under a
            // cartridge type shared by methods M1 and M2 is collected twice and returned once.
            return panels.Distinct().ToList();
        }

        /// <summary>
        /// Find all panels which contains the specified analyte.
        /// </summary>
        /// <param name="analyte"></param>
        /// <returns></returns>
        [OperationContract]
        public List<PanelDO> FindPanelsByAnalyte(AnalyteDO analyte)
        {
            List<PanelDO> panels = new List<PanelDO>();
            IQueryable<AnalyteByPanelDO> analyteByPanels;
            // A null analyte yields an empty list.
            if (analyte != null)
            {
                // Link rows are matched on the analyte ID. Each row's panel is added only if the
                // list does not already contain it, so a panel linked twice to the analyte appears
                // once.
                analyteByPanels = from c in LoadQuery<AnalyteByPanelDO>()
                                  where c.Analyte.ID == analyte.ID
                                  select c;
                if (analyteByPanels != null)
                {
                    foreach (var abp in analyteByPanels)
                    {
                        if (!panels.Contains(abp.Panel))
                        {
                            panels.Add(abp.Panel);
                        }
                    }
                }
            }
            return panels;
        }

        /// <summary>
        /// Find all panels which contains the specified cartridge
        /// </summary>
        /// <param name="cartridgeType"></param>
        /// <returns></returns>
        [OperationContract]
        public List<PanelDO> FindPanelsByCartridgeType(CartridgeTypeDO cartridgeType)
        {
            List<PanelDO> panels = new List<PanelDO>();
            // A null cartridge type yields an empty list. Otherwise the result is a new list built
            // from the cartridge type's Panels collection.
            if (cartridgeType != null)
            {
                panels = cartridgeType.Panels.ToList();
            }
            return panels;
        }

        [OperationContract]
        public PanelDO FindPanelByName(string panelName)
        {
            PanelDO panel = null;
            IQueryable<PanelDO> panels = from c in LoadQuery<PanelDO>()
                                         where c.Name == panelName
                                         select c;
            // Returns the first panel with the given name, or null when no panel matches.
            if (panels.Count() > 0)
            {
                panel = panels.First();
            }
            return panel;
        }

        [OperationContract]
        public void UpdatePanelAnalytes(PanelDO original, List<AnalyteDO> analytes)
        {
            // If either argument is null, the method does nothing and saves nothing.
            if (original != null && analytes != null)
            {
                List<BaseDO> deleteList = new List<BaseDO>();
                // Every existing link is marked Delete and removed in one batch, so the analyte
                // set is replaced rather than merged.
                foreach (var abp in original.AnalyteByPanels)
                {
                    abp.SetState(DOState.Delete);
                    deleteList.Add(abp);
                }

                if (deleteList.Count > 0)
                {
                    this.Delete(deleteList);
                }

                // Only analytes that the panel's cartridge type contains get a new link; the
                // others are dropped without an error. For example, for analytes A, B and C on a
                // cartridge holding A and C, two links are created.
                original.AnalyteByPanels = new List<AnalyteByPanelDO>();
                foreach (var analyte in analytes)
                {
                    if (new CartridgeTypeMgr().CartridgeContainsAnalyte(original.CartridgeType, analyte))
                    {
                        var analyteByPanel = new AnalyteByPanelDO();
                        analyteByPanel.Panel = original;
                        analyteByPanel.Analyte = analyte;
                        analyteByPanel.Active = true;
                        analyteByPanel.CreateTime = DateTime.Now;
                        original.AnalyteByPanels.Add(analyteByPanel);
                    }
                }

                // The panel is marked Update and saved together with its rebuilt link collection.
                original.SetState(DOState.Update);
                base.Update(original);
            }
        }
        #endregion
        #endregion

    }
}
