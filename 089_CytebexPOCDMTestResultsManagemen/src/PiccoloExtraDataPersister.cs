using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.TestResultsManagement
{
    /// <summary>
    /// Handle Extra Data saving for Piccolo post-processed test result
    /// </summary>
    public class PiccoloExtraDataPersister
    {
        /// <summary>
        /// To promote Property and Value element to the .Net object, in order to make it be persisited with EF
        /// </summary>
        /// <param name="ExtraItems">List of extra items from Piccolo test result</param>
        /// <returns>The transfered extra items list</returns>
        public static List<ExtraItemDO> Save(List<ExtraItemInputDTO> ExtraItems)
        {
            List<ExtraItemDO> extraResult = new List<ExtraItemDO>();
            ExtraItemDO tempItem = null;

            foreach (ExtraItemInputDTO item in ExtraItems)
            {
                tempItem = new ExtraItemDO();
                tempItem.Name = item.Name;
                tempItem.DisplayName = LabelMgr.GetRuntimeLabel(item.Name);
                tempItem.Value = item.Value;
                tempItem.CreateTime = DateTimeOffset.Now;
                extraResult.Add(tempItem);
            }
            return extraResult;
        }
    }
}
