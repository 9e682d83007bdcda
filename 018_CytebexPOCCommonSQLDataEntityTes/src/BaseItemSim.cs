/*
 * Base for item simulators. It supplies default behaviour that subclasses override: no analyte
 * type, no-op item filling, and the analyte list of the assigned panel.
 */
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cytebex.POC.Common.SQLDataEntity.Test
{
    public abstract class BaseItemSim : IItemSim
    {
        public DataAccessor _DataAccessor { get; set; }

        public virtual string GetAnalyteType()
        {
            return null;
        }

        /// <summary>
        /// _DataAccessor and Panel must be set first. The method keeps the analyte–panel links
        /// whose panel ID matches this Panel and returns the analyte of each link.
        /// </summary>
        public virtual List<AnalyteDO> GetAnalytes()
        {
            return _DataAccessor.LoadQuery<AnalyteByPanelDO>().Where(c => c.Panel.ID.Equals(this.Panel.ID)).Select(value => value.Analyte).ToList();
        }

        public virtual PanelDO Panel
        {
            get;
            set;
        }

        public virtual void FillItems(TestRecordDO record)
        {
        }

        public virtual void FillItems(TestRecordDO record, TestRecordSimDTO recordSimDTO)
        {
        }
    }
}
