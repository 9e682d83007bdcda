/*
 * Keeps a filter's ReportTemplate, that template's ReportFilters collection and the
 * ReportTemplatePKID key in step, working from the filter's side.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.Framework
{
    public class ReportFilterDO : BaseDO
    {
        private long? _reportTemplatePKID;        
        private ReportTemplateDO _reportTemplate;
     
        /// <summary>
        /// This is true only while the key setter runs, so that FixupReportTemplate does not reset
        /// the key being assigned.
        /// </summary>
        private bool _settingFK = false;

        protected virtual long? ReportTemplatePKID
        {
            get { return _reportTemplatePKID; }
            set
            {
                try
                {
                    _settingFK = true;
                    if (_reportTemplatePKID != value)
                    {
                        // A held template whose ID differs from the new key is released. Its fixup
                        // removes this filter from that template's collection but does not null
                        // the key, because _settingFK is set.
                        if (ReportTemplate != null && ReportTemplate.ID != value)
                        {
                            ReportTemplate = null;
                        }
                        _reportTemplatePKID = value;
                    }
                }
                finally
                {
                    _settingFK = false;
                }
            }
        }

        public virtual DateTime? CreateTime { get; set; }

        public virtual ReportTemplateDO ReportTemplate
        {
            get { return _reportTemplate; }
            set
            {
                if (!ReferenceEquals(_reportTemplate, value))
                {
                    var previousValue = _reportTemplate;
                    _reportTemplate = value;
                    FixupReportTemplate(previousValue);
                }
            }
        }

        private void FixupReportTemplate(ReportTemplateDO previousValue)
        {
            if (previousValue != null && previousValue.ReportFilters.Contains(this))
            {
                previousValue.ReportFilters.Remove(this);
            }

            if (ReportTemplate != null)
            {
                if (!ReportTemplate.ReportFilters.Contains(this))
                {
                    ReportTemplate.ReportFilters.Add(this);
                }
                // Example: assigning template T with ID 5 adds this filter to T.ReportFilters. The
                // collection's handler sets ReportTemplate back to T, which is a no-op, and then
                // the key becomes 5 without releasing T, because the IDs match.
                if (ReportTemplatePKID != ReportTemplate.ID)
                {
                    ReportTemplatePKID = ReportTemplate.ID;
                }
            }
            else if (!_settingFK)
            {
                // Clearing the template directly also clears the key, but not when the clear came
                // from the key setter.
                ReportTemplatePKID = null;
            }
        }
    }
}
