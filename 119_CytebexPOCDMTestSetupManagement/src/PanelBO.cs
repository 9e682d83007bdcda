/*
 * Merges an edited panel into a stored one and returns the stored object. Scalar fields are copied
 * only when the edit sets them. The analyte links are reconciled by analyte name: matching links
 * are kept and updated, missing ones dropped and new ones added. The list-based overload of
 * _UpdatePanelAnalytes reconciles by analyte ID instead.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TestManagement;

namespace Cytebex.POC.DM.TestSetupManagement
{
	class PanelBO : IPanelBO
	{
		public PanelDO Update(PanelDO originalDO, PanelDO updatePanelDO)
		{
		    // update DO
            if (updatePanelDO.Active.HasValue)
            {
                // A null Active or AccessMask, or an empty TestServiceCode, leaves the stored
                // value alone, so none of them can be cleared through this path.
                originalDO.Active = updatePanelDO.Active;
            }

            if (updatePanelDO.AccessMask.HasValue)
            {
                originalDO.AccessMask = updatePanelDO.AccessMask;
            }

            if (!String.IsNullOrEmpty(updatePanelDO.TestServiceCode))
            {
                originalDO.TestServiceCode = updatePanelDO.TestServiceCode;
            }

            // The cartridge type is replaced only when its name differs, and
            // originalDO.CartridgeType must be non-null whenever the edit carries one.
            if (updatePanelDO.CartridgeType != null && updatePanelDO.CartridgeType.Name != originalDO.CartridgeType.Name)
            {
                originalDO.CartridgeType = updatePanelDO.CartridgeType;
            }

            // Keys are analyte names, so two links with the same analyte name make Dictionary.Add
            // throw ArgumentException.
            Dictionary<string, AnalyteByPanelDO> analyteUpdateMap = new Dictionary<string, AnalyteByPanelDO>();
            foreach (AnalyteByPanelDO analyteByPanel in updatePanelDO.AnalyteByPanels)
            {
                analyteUpdateMap.Add(analyteByPanel.Analyte.Name, analyteByPanel);
            }

            this._UpdatePanelAnalytes(originalDO, analyteUpdateMap);

            return originalDO;
		}

        private void _UpdatePanelAnalytes(PanelDO original, Dictionary<string, AnalyteByPanelDO> analyteUpdateMap)
        {
            // ToList takes a snapshot so links can be removed from the collection during the loop.
            // Matched entries leave the map, so only new analytes remain afterwards. Stored {A,B}
            // with edit {B,C} keeps B with the edit's Active, removes A and adds the edit's C
            // link.
            foreach (AnalyteByPanelDO analyteByPanel in original.AnalyteByPanels.ToList())
            {
                if (analyteUpdateMap.ContainsKey(analyteByPanel.Analyte.Name))
                {
                    analyteByPanel.Active = analyteUpdateMap[analyteByPanel.Analyte.Name].Active;
                    analyteUpdateMap.Remove(analyteByPanel.Analyte.Name);
                }
                else
                {
                    original.AnalyteByPanels.Remove(analyteByPanel);
                }
            }

            foreach (AnalyteByPanelDO analyteByPanel in analyteUpdateMap.Values)
            {
                original.AnalyteByPanels.Add(analyteByPanel);
            }
        }

        private void _UpdatePanelAnalytes(PanelDO original, List<AnalyteDO> updateList)
        {
            if (original != null && updateList != null)
            {
                List<AnalyteByPanelDO> deleteLst = original.AnalyteByPanels.ToList();
                List<AnalyteByPanelDO> addLst = new List<AnalyteByPanelDO>();

                foreach (AnalyteDO a in updateList)
                {
                    // Matching here is by analyte ID. A stored link found in updateList survives
                    // with its Analyte reset, every other stored link is removed, and an analyte
                    // with no link gets a new one.
                    AnalyteByPanelDO o = original.AnalyteByPanels.Where(c => c.Analyte.ID == a.ID).FirstOrDefault();
                    if (o != null)
                    {
                        // update
                        this._UpdateAnalyteBy(o, a);
                        // remove from remove list
                        deleteLst.Remove(o);
                    }
                    else
                    {
                        // new analyte
                        AnalyteByPanelDO analyteBy = new AnalyteByPanelDO();
                        this._UpdateAnalyteBy(analyteBy, a);
                        addLst.Add(analyteBy);
                    }
                }

                // Removals and additions wait until matching ends, so every lookup above sees the
                // stored links unchanged.
                foreach (AnalyteByPanelDO o in deleteLst)
                {
                    original.AnalyteByPanels.Remove(o);
                }

                if (addLst.Count > 0)
                {
                    foreach (AnalyteByPanelDO o in addLst)
                    {
                        original.AnalyteByPanels.Add(o);
                    }
                }
            }
        }

        private void _UpdateAnalyteBy(AnalyteByPanelDO analyteBy, AnalyteDO updateAnalyte)
        {
            // Only the Analyte reference is set, so a new link gets nothing else here.
            analyteBy.Analyte = updateAnalyte;
        }
	}
}
